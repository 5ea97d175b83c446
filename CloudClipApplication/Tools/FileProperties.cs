/*
 * Reads and writes a key/value text file and remembers the order in which keys were added, so save
 * writes them back in that order. The constructor loads the file at once. load splits each line at
 * the first unescaped '=' or ':' and stores the pair through Add, which also appends the key to
 * the ordered list that Keys returns.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using CloudClipSDK;

namespace CloudClipApplication.Tools
{
    public class FileProperties : Hashtable
    {
        private ArrayList keys = new ArrayList();
        private string fileName = String.Empty;

        public FileProperties(String fileName)
        {
            setFileName(fileName);
            this.load(fileName);
        }

        private void setFileName(String filePath)
        {
            this.fileName = filePath;
        }

        // 由Hashtable继承，重写下面2个成员实现写的顺序

        public override void Add(Object key, Object value)
        {
            base.Add(key, value);
            this.keys.Add(key);
        }

        public override ICollection Keys
        {
            get { return (keys); }
        }

        public void load(String filePath)
        {
            using (StreamReader stream = new StreamReader(filePath))
            {
                while (stream.Peek() >= 0)
                {
                    String readLine = stream.ReadLine();
                    readLine = readLine.Trim();
                    // Blank lines and lines starting with # are dropped, so save does not write
                    // them back.
                    if (readLine.Length == 0 || readLine.StartsWith("#"))
                    {
                        continue;
                    }
                    int n = 0;
                    for (; n < readLine.Length; n++)
                    {
                        char c = readLine[n];
                        // A separator preceded by a backslash stays part of the key, and the
                        // backslash is kept. For example, "a\=b=c" gives key "a\=b" and value "c".
                        // If no separator is found, n equals the line length, and the whole line
                        // becomes the key with an empty value.
                        if ((c == '=' || c == ':') && !is_backslash(readLine, n - 1))
                        {
                            break;
                        }
                    }
                    int valueStart = n + 1;
                    // Leading spaces and tabs of the value are skipped; trailing ones were already
                    // trimmed with the line.
                    for (; valueStart < readLine.Length && is_space(readLine[valueStart]); valueStart++) ;


                    String key = readLine.Substring(0, n).Trim();
                    String value = valueStart < readLine.Length ? readLine.Substring(valueStart) : "";
                    if (key == "")
                    {
                        // A line such as "=x" has an empty key, stored as "#", then "##" and so
                        // on, because Hashtable.Add throws on a key already present. Duplicate
                        // keys not starting with # still throw.
                        key = "#";
                    }
                    while (key.StartsWith("#") && Contains(key))
                    {
                        key += "#";
                    }

                    Add(key, value);
                }
            }
        }

        private bool is_backslash(String s, int index)
        {
            if (index < 0) return false;
            return ((s)[index] == '\\');
        }


        private bool is_space(char c)
        {
            return (c == ' ' || c == '\x0009');
        }

        public void save(String filePath)
        {
            //write into file
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            FileStream f = File.Create(filePath);
            StreamWriter writer = new StreamWriter(f);
            foreach (Object o in keys)
            {
                String key = (String)o;
                String value = (String)this[key];
                // Keys starting with # are written without "=": the value alone if it is set,
                // otherwise the key itself.
                if (key.StartsWith("#"))
                {
                    if (value == "")
                    {
                        writer.WriteLine(key);
                    }
                    else
                    {
                        writer.WriteLine(value);
                    }
                    continue;
                }
                writer.WriteLine(key + "=" + value);
            }
            writer.Close();
            f.Close();
        }

    }

}
