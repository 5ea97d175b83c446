using Newtonsoft.Json;

namespace CloudClipApplication
{
    /// <summary>
    /// JSON text of a [DataContract] type: only its [DataMember] fields, private ones included,
    /// each under the Name its attribute gives.
    /// </summary>
    public class JSONSerializer<T>
    {
        public static string ToJson(T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
