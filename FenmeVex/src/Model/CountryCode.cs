/*
 * Holds a dialing code and country name; the constructor adds a leading plus, so "86" becomes
 * "+86".
 */
namespace FenmeVex.Model
{
    class CountryCode
    {
        public string Code { get; set; }
        public string CountryName { get; set; }

        public string defaultCode = "+86";
        public CountryCode(string code, string name)
        {
            Code = "+" + code;
            CountryName = name;
        }
    }
}
