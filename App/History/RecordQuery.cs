/*
 * Wraps common record queries for any ISyncService and supplies the factory, id and
 * result-collecting helpers that HistoryManager uses. Each RecordQuery method chains QueryBuilder
 * entries into an IConfigMap and sets limit, ordering and grouping on it through ISettingsValues.
 * It then hands the query to GetPaths, which applies the limit and uses ResultCollector to group
 * and order matches. HistoryFactory forwards to the internal DefaultHistoryFactory, which returns
 * a HistoryManager or a FileStore. RecordStats holds two counters serialized with Newtonsoft.Json.
 */
using App.History;
using App.Records;
using System;
using System.Collections.Generic;


namespace App.History {
   /// 
   ///<exclude/>
   /// 
   public class RecordQuery {
      /// <summary>
      /// Zero marks the value as not yet computed; the first call fills it and later calls return
      /// the cached ticks.
      /// </summary>
      private static long sentinelTicks = 0;

      public static long GetSentinelTicks () {
         if (0 == sentinelTicks) {
            DateTime date = new DateTime (2046, 10, 1);
            sentinelTicks = date.Ticks;
         }
         return sentinelTicks;
      }

      /// <summary>
      /// A limit of 0 returns every match, because GetPaths treats zero as no cap. IsVerbose(false)
      /// makes grouped results come back reversed, with the highest key first.
      /// </summary>
      public static String[] QueryRecordsSince (ISyncService service, long since, int condition, int limit) {
         IConfigMap query = QueryBuilder.a ().SetEntry (Messages.b (), QueryBuilder.A (condition, (Object) since)).SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         ((ISettingsValues) query).Limit (limit);
         ((ISettingsValues) query).IsVerbose (false);
         ((ISettingsValues) query).DeviceName (Messages.b ());
         return service.GetPaths (query);
      }

      public static String[] QueryTopRecords (ISyncService service, int limit) {
         IConfigMap query = QueryBuilder.a ().SetEntry (Messages.c (), QueryBuilder.A (1, (Object) true)).SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         ((ISettingsValues) query).Limit (limit);
         ((ISettingsValues) query).IsVerbose (false);
         ((ISettingsValues) query).DeviceName (Messages.b ());
         return service.GetPaths (query);
      }

      /// <summary>
      /// Counts by running the query and taking the array length; this query sets no limit.
      /// </summary>
      public static int CountRecords (ISyncService service, bool markedOnly) {
         IConfigMap query = null;
         if (markedOnly) {
            query = QueryBuilder.a ().SetEntry (Messages.c (), QueryBuilder.A (1, (Object) true)).SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         } else {
            query = QueryBuilder.a ().SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         }
         if (query != null) {
            return service.GetPaths (query).Length;
         }
         return 0;
      }

      /// <summary>
      /// With markedOnly set, one extra entry is added ahead of the name condition. Both forms end
      /// with the same entry as the other queries.
      /// </summary>
      public static String[] QueryRecordsByName (ISyncService service, String name, int limit, bool markedOnly) {
         IConfigMap query = null;
         if (markedOnly) {
            query = QueryBuilder.a ().SetEntry (Messages.c (), QueryBuilder.A (1, (Object) true)).SetEntry (Messages.D (), QueryBuilder.A (11, (Object) name)).SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         } else {
            query = QueryBuilder.a ().SetEntry (Messages.D (), QueryBuilder.A (11, (Object) name)).SetEntry (Messages.C (), QueryBuilder.A (1, (Object) false));
         }
         ((ISettingsValues) query).Limit (limit);
         ((ISettingsValues) query).IsVerbose (false);
         ((ISettingsValues) query).DeviceName (Messages.b ());
         return service.GetPaths (query);
      }
   }

   /// 
   ///<exclude/>
   /// 
   public class HistoryFactory {
      /// 
      ///<exclude/>
      /// 
      public static ISyncService CreateHistoryManager (CachePolicy config, HistorySource source, IPathResolver pathResolver) {
         return DefaultHistoryFactory.NewHistoryManager (config, source, pathResolver);
      }

      /// 
      ///<exclude/>
      /// 
      public static IFileStorage CreateRecordReader () {
         return DefaultHistoryFactory.NewRecordReader ();
      }
   }

   internal class DefaultHistoryFactory {
      public static ISyncService NewHistoryManager (CachePolicy config, HistorySource source, IPathResolver pathResolver) {
         return new HistoryManager (config, source, pathResolver);
      }

      /// 
      ///<exclude/>
      /// 
      public static IFileStorage NewRecordReader () {
         return new FileStore ();
      }
   }

   internal class IdGenerator {
      /// 
      ///<exclude/>
      /// 
      public static String NewId () {
         // Returns the hyphenated 36-character GUID form produced by Guid.ToString().
         return Guid.NewGuid ().ToString ();
      }
   }
}

namespace App.Records {
   using App.History;
   using Newtonsoft.Json;

   /// 
   ///<exclude/>
   /// 
   
   internal class ResultCollector<T0> {
      private ISettingsValues settings;
      private String groupKey;
      private bool keepOrder;
      private List<T0> items = new List<T0> ();
      private GroupedBuffer<Object, T0> buffer = new GroupedBuffer<Object, T0> ();

      /// <summary>
      /// Grouping is on whenever the settings' DeviceName is non-null. IsVerbose keeps ascending
      /// key order; otherwise GetItems reverses it.
      /// </summary>
      public ResultCollector (ISettingsValues settings) {
         this.settings = settings;
         this.groupKey = settings.DeviceName ();
         this.keepOrder = settings.IsVerbose ();
      }

      /// <summary>
      /// In grouping mode the item goes under its key, and a null key or item throws. Otherwise the
      /// key is ignored.
      /// </summary>
      public void Add (T0 item, Object key) {
         if (this.groupKey != null) {
            this.buffer.Add (key, item);
            return;
         }
         items.Add (item);
      }

      public int Count () {
         if (this.groupKey != null) {
            return buffer.Count ();
         }
         return items.Count;
      }

      /// <summary>
      /// For example, items a, b and c added under keys 2, 1 and 2 flatten to b, a, c, and without
      /// keepOrder they come back as c, a, b.
      /// </summary>
      public List<T0> GetItems () {
         if (this.groupKey != null) {
            List<T0> result = this.buffer.Flatten ();
            if (!keepOrder) {
               result = Reversed (result);
            }
            return result;
         }
         return items;
      }

      private static List<T0> Reversed (List<T0> list) {
         // Reverses a copy, leaving the flattened list as it was.
         List<T0> copy = new List<T0> (list.ToArray ());
         copy.Reverse ();
         return copy;
      }


      /// <summary>
      /// Keys must be comparable for SortedDictionary. The separate counter tracks items across all
      /// groups and sizes the flattened list.
      /// </summary>
      private class GroupedBuffer<T1, T2> {
         private int count;
         private SortedDictionary<T1, List<T2>> groups = new SortedDictionary<T1, List<T2>> ();

         public void Add (T1 key, T2 value) {
            if ((null == value) || (null == key)) {
               throw new Exception (Messages.ak ());
            }
            List<T2> group;
            if (this.groups.ContainsKey (key)) {
               group = this.groups[key];
            } else {
               group = new List<T2> ();
               this.groups.Add (key, group);
            }
            group.Add (value);
            this.count++;
         }

         public int Count () {
            return this.count;
         }

         public List<T2> Flatten () {
            List<T2> result = new List<T2> (this.Count ());
            foreach (List<T2> group in this.groups.Values) {
               result.AddRange (group);
            }
            return result;
         }
      }
   }

   /// 
   ///<exclude/>
   /// 
   public class RecordStats {
      /// <summary>
      /// JsonProperty lets Newtonsoft.Json read and write these private fields under the given
      /// names. The parameterless constructor serves deserialization.
      /// </summary>
      [JsonProperty (PropertyName = "recordCount")]
      private int recordCount = 0;
      [JsonProperty (PropertyName = "starCount")]
      private int starCount = 0;

      public RecordStats () { }
      public RecordStats (int recordCount, int starCount) {
         this.recordCount = recordCount;
         this.starCount = starCount;
      }

      /// <exclude/>
      public int GetRecordCount () {
         return this.recordCount;
      }
      public void SetRecordCount (int value) {
         this.recordCount = value;
      }

      /// <exclude/>
      public int GetStarCount () {
         return this.starCount;
      }
      public void SetStarCount (int value) {
         this.starCount = value;
      }
   }

   public class DefaultValues {
      /// 取所有范围内的数据。
      public const int None = 0x0;
   }

   public class StatusCodes {
      /// 
      ///<exclude/>
      /// 
      public const int Retrying = 0xB;

      /// 
      ///<exclude/>
      /// 
      public const int Created = 0x1;

      /// 
      ///<exclude/>
      /// 
      public const int Updated = 0x2;

      /// 
      ///<exclude/>
      /// 
      public const int Syncing = 0x6;

      /// 
      ///<exclude/>
      /// 
      public const int Pending = 0x5;

      /// 
      ///<exclude/>
      /// 
      public const int Failed = 0x8;

      /// 
      ///<exclude/>
      /// 
      public const int Synced = 0x7;

      /// 
      ///<exclude/>
      /// 
      public const int Queued = 0x9;

      /// 
      ///<exclude/>
      /// 
      public const int Cancelled = 0xD;

      /// 
      ///<exclude/>
      /// 
      public const int Paused = 0xA;

      /// 
      ///<exclude/>
      /// 
      public const int Deleted = 0x4;

      /// 
      ///<exclude/>
      /// 
      public const int Expired = 0xC;

   }
}
