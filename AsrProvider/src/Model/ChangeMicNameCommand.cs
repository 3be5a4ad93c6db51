/*
 * Payload of the changeMicName command, sent as the data of an AsrCommand; micType values start at
 * 1 and are serialized as numbers, so single is 1 and asio is 4.
 */
using System.Runtime.Serialization;

namespace AsrProvider.Model
{
    [DataContract]
    public class ChangeMicNameCommand
    {
        [DataMember(Name = "deviceName")]
        public string DeviceName { get; set; }
        [DataMember(Name = "newMicName")]
        public string NewMicName { get; set; }
        [DataMember(Name = "micType")]
        public micType MicType { get; set; }
        public ChangeMicNameCommand(string deviceName, string newMicName, micType micType)
        {
            DeviceName = deviceName;
            NewMicName = newMicName;
            MicType = micType;
        }

        public enum micType
        {
            single = 1,
            left = 2,
            right = 3,
            asio = 4,
        }
    }
}
