/*
 * Reads or writes a single Json.NET-serialized value as a UTF-8 file. Each method closes the JSON
 * reader or writer and then the underlying stream in a finally block, whether or not serialization
 * succeeds.
 */
using System.Text;
using System.IO;
using Newtonsoft.Json;

namespace LocalStorage
{
    class JsonFile
    {
        private const string TAG = "JasonUtil";
        public JsonFile() { }

        /// <summary>
        /// The StreamReader is opened before the try, so a missing file throws straight to the
        /// caller. An IOException inside is rethrown as a new IOException that keeps only the
        /// message.
        /// </summary>
        public static T ReadJson<T>(string path)
        {
            StreamReader aStreamReader = new StreamReader(path, Encoding.UTF8);
            JsonReader js = null;
            try
            {
                js = new JsonTextReader(aStreamReader);
                JsonSerializer jsSer = new JsonSerializer();
                return jsSer.Deserialize<T>(js);
            }
            catch (IOException e)
            {
                throw new IOException(e.Message);
            }
            finally
            {
                if (js != null)
                {
                    js.Close();
                }
                if (aStreamReader != null)
                {
                    aStreamReader.Close();
                }
            }
        }

        /// <summary>
        /// Opening with append set to false truncates any existing file first, so a serialization
        /// failure can leave a partially written file behind.
        /// </summary>
        public static void WriteJson(object value, string path)
        {
            StreamWriter aWriter = new StreamWriter(path, false, Encoding.UTF8);
            JsonWriter js = null;
            try
            {
                js = new JsonTextWriter(aWriter);
                JsonSerializer jsSer = new JsonSerializer();
                jsSer.Serialize(js, value);
            }
            catch (IOException e)
            {
                throw new IOException(e.Message);
            }
            finally
            {
                if (js != null)
                {
                    js.Close();
                }
                if (aWriter != null)
                {
                    aWriter.Close();
                }
            }
        }
    }
}
