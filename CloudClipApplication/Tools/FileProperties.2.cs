/*
 * Reads a key=value properties file into a Hashtable and records keys in the order they were
 * added, so save writes them back in that order. load parses each line; save deletes the target
 * file and rewrites every recorded key. Blank lines and lines starting with # are dropped on load
 * and never written back.
 */
using System;
using System.Collections;
using System.IO;


namespace CloudClipApplication.Tools
{
    public class FileProperties : Hashtable
    {
        private String fileName = String.Empty;
        /// <summary>
        /// Insertion-ordered key list that Add appends to and that Keys returns in place of the
        /// hashtable's unordered key set.
        /// </summary>
        private ArrayList keys = new ArrayList();

        public FileProperties(string fileName)
        {
            setFileName(fileName);
            load(fileName);
        }

        private void setFileName(string filePath)
        {
            this.fileName = filePath;
        }

        #region Overide override methods

        public override void Add(object key, object value)
        {
            // base.Add runs first, so a duplicate key throws before it is recorded a second time.
            base.Add(key, value);
            keys.Add(key);
        }


        public override System.Collections.ICollection Keys
        {
            get
            {
                return keys;
            }
        }
        #endregion


        //----------------------------------------------------------------------
        public void load(String filePath)
        {
            using (StreamReader input = new StreamReader(filePath))
            {
                while (input.Peek() >= 0)
                {
                    String line = input.ReadLine();
                    line = line.Trim();

                    if (line.Length == 0 || line.StartsWith("#"))
                        continue;

                    // The key ends at the first = or : not preceded by a backslash; with no
                    // separator, index reaches the line length and the whole line becomes the key
                    // with an empty value.
                    int index = 0;
                    while (index < line.Length)
                    {
                        char c = line[index];
                        if ((c == '=' || c == ':') && !is_backslash(line, index - 1))
                            break;
                        index++;
                    }

                    // Spaces and tabs after the separator are skipped: for name = value the
                    // separator is at 5, index2 moves from 6 to 7, and value is value.
                    int index2 = Math.Min(index + 1, line.Length);

                    while (index2 < line.Length)
                    {
                        char c = line[index2];
                        if (!is_space(c))
                            break;
                        index2++;
                    }

                    String key = line.Substring(0, index).Trim();
                    String value = line.Substring(index2, line.Length - index2);

                    // A line starting with a separator gets the key #, and each further such key
                    // gets another #, so =a then =b store # and ##.
                    if (key == "")
                        key = "#";

                    while (key.StartsWith("#") && Contains(key))
                        key += "#";

                    Add(key, value);
                }
            }
        }
        //----------------------------------------------------------------------
        private bool is_backslash(String s, int index)
        {
            if (index < 0)
                return false;
            return s[index] == '\\';
        }
        //----------------------------------------------------------------------
        private bool is_space(char c)
        {
            return c == ' ' || c == '\t';
        }

        public void save(String filePath)
        {
            if (System.IO.File.Exists(filePath))
            {

                System.IO.File.Delete(filePath);
            }
            FileStream outPut = System.IO.File.Create(filePath);
            StreamWriter writer = new StreamWriter(outPut);
            foreach (object key in keys)
            {
                String skey = (String)(key);
                String sValue = (String)this[skey];
                // Keys starting with # are written as their value alone, or as the key itself when
                // the value is empty.
                if (skey.StartsWith("#"))
                {

                    if (sValue == "")
                        writer.WriteLine(skey);
                    else
                        writer.WriteLine(sValue);

                }
                else
                    writer.WriteLine(skey + "=" + sValue);
            }

            writer.Close();

            outPut.Close();
        }



    }
}
