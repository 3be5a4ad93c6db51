/*
 * Describes a device or contact by id, name, number, portrait url, type and password. Equals
 * compares all of these plus NeedPassword, and GetHashCode XORs the same fields, so equal
 * instances hash alike. Clone goes through the normalising constructor, which turns null strings
 * into empty ones.
 */
using System;

namespace FenmeVex.ViewModel
{
    public class DeviceInfo
    {
        public String Id { get; set; }
        public String DisplayName { get; set; }
        public String Number { get; set; }
        public String PortrailUrl { get; set; }
        public bool NeedPassword { get; set; }
        public String Password { get; set; }
        public EDeviceType Type { get; set; }

        /// <summary>
        /// Unlike the other constructor, this one keeps null id, name, number and url, so
        /// GetHashCode can throw on such an instance.
        /// </summary>
        public DeviceInfo(string id, string displayName, string number, string url, EDeviceType type, string password = null)
        {
            Id = id;
            DisplayName = displayName;
            Number = number;
            PortrailUrl = url;
            Type = type;

            // Only the password is normalised here, and this constructor always leaves
            // NeedPassword false.
            Password = password == null ? string.Empty : password;
            NeedPassword = false;
        }

        public DeviceInfo(string id, string displayName, string number, string url, EDeviceType type, 
            string password, bool needPassword)
        {
            // Turning every null into an empty string lets GetHashCode call methods on each string
            // field.
            Id = id == null ? string.Empty : id;
            DisplayName = displayName == null ? string.Empty : displayName;
            Number = number == null ? string.Empty : number;
            PortrailUrl = url == null ? string.Empty : url;
            Type = type;

            Password = password == null ? string.Empty : password;
            NeedPassword = needPassword;
        }


        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            DeviceInfo info = obj as DeviceInfo;
            if (info == null)
            {
                return false;
            }
            // A null field equals only another null. An instance from the first constructor with a
            // null id therefore differs from its own clone, whose id is empty.
            return String.Equals(Id, info.Id) && String.Equals(DisplayName, info.DisplayName) && 
                String.Equals(Number, info.Number) && String.Equals(PortrailUrl, info.PortrailUrl) &&  
                Type.Equals(info.Type) && String.Equals(Password, info.Password) && NeedPassword == info.NeedPassword;
        }

        public DeviceInfo Clone()
        {
            DeviceInfo newDevInfo = new DeviceInfo(Id, DisplayName, Number, PortrailUrl, Type, Password, NeedPassword);
            return newDevInfo;
        }

        public override int GetHashCode()
        {
            // XOR ignores field order, so swapping the values of two string fields gives the same
            // hash and only Equals tells the instances apart. The enum adds its int value, and
            // NeedPassword flips the lowest bit.
            return Id.GetHashCode() ^ DisplayName.GetHashCode() ^
                Number.GetHashCode() ^ PortrailUrl.GetHashCode() ^
                ((int)Type) ^ Password.GetHashCode() ^ (NeedPassword ? 1 : 0);
        }
    }
}
