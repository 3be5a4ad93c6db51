/*
 * Credential fields handed to the engine inside StartAsrArgument; toJson and jsonToAuthor both use
 * the camel-case resolver, so output from one reads back with the other.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Runtime.Serialization;

namespace AsrProvider.Model
{
    [DataContract]
    public class Author
    {
        [DataMember(Name = "app_id")]
        public string AppId { get; set; }
        [DataMember(Name = "pub_key")]
        public string PubKey { get; set; }
        [DataMember(Name = "pri_key")]
        public string PriKey { get; set; }
        [DataMember(Name = "license_id")]
        public string LicenseId { get; set; }
        [DataMember(Name = "hardwareinfo")]
        public string HardwareInfo { get; set; }
        [DataMember(Name = "remark")]
        public string Remark { get; set; }
        /// <summary>
        /// Remark is not set by the constructor and stays null until it is assigned.
        /// </summary>
        public Author(string appId, string pubKey, string prikey, string licenseId, string hardwareInfo)
        {
            AppId = appId;
            PubKey = pubKey;
            PriKey = prikey;
            LicenseId = licenseId;
            HardwareInfo = hardwareInfo;
        }
        public string toJson()
        {
            // The resolver used here is the same one StartAsrArgument uses, so the Author embedded
            // in the engine's start-up JSON is written with the same naming.
            var setting = new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            var json = JsonConvert.SerializeObject(this,Formatting.None, setting);
            return json;
        }
        public static Author jsonToAuthor(string json)
        {
            var setting = new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            var author = JsonConvert.DeserializeObject<Author>(json,setting);
            return author;
        }
    }
}
