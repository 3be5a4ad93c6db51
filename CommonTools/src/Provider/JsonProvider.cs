/*
 * Serializes any object to a JSON string with default Newtonsoft.Json settings.
 */
using Newtonsoft.Json;

namespace CommonTools.Provider
{
    public class JsonProvider
    {
        public string CreateJson(object person)
        {
            return JsonConvert.SerializeObject(person);
        }
    }
}
