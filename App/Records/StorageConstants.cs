/*
 * Holds fixed folder and record names and one count for the history storage layout. As const
 * fields, their values are compiled into every assembly that references them.
 */
using System;

using Newtonsoft.Json;

namespace App.Records {
   /// <summary>
   ///<exclude/>
   /// </summary>
   /// 
   public class StorageConstants {
      /// 根目录下的名字
      public const String HistoryRecordName = "HistoryRecord";

      /// 历史记录的第二层目录名字
      public const String AppFolder = "/Braririx Office/";

      /// 存放记录的目录
      public const String RecordsFolder = "records";

      /// 存放文件的目录
      public const String FilesFolder = "files";

      public const String PersistenceFolder = "persistence";


      /// 最近使用的文件的最大个数。
      public const int RetryCount = 5;
   }
}
