/*
 * Wraps one hot word's name, set through the constructor, in an object.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MyLog.Log4;

namespace CommonTools
{
    public class HotWordModel
    {
        public string cName { get; set; }

        public HotWordModel(string cName) {
            this.cName = cName;
        }
    }
}
