using System;
using Newtonsoft.Json;

namespace VellaLix.Utils.Common
{
    public class JsonUtil
    {
        public static string toJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// The text may end in zero bytes (a MemoryStream's whole buffer): they are not JSON.
        /// </summary>
        public static object toObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json.TrimEnd('\0'), type);
        }
    }
}
