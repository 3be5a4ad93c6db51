/*
 * Holds one user's login choices: name, password, whether to remember the password, whether to log
 * in automatically, the dialing country code and a login timestamp. The class is
 * binary-serializable, but its password field is left out of serialization. Three constructors
 * cover the cases: all defaults, a given country code, or every value supplied, and the last one
 * switches password storage on whenever auto-login is requested.
 */
using System;

namespace FenmeVex.Model
{
    [Serializable]
    class UserLoginInfo
    {
        private string name;
        /// <summary>
        /// With the formatters that honor [Serializable], the password is not written, and since
        /// those formatters run no constructor it reads back as null, not string.Empty.
        /// </summary>
        [NonSerialized]
        private string password;
        private bool storePassword;
        private bool autoLogin;
        /// <summary>
        /// 用户登录界面选择的国家码
        /// </summary>
        private string countryCode;
        /// <summary>
        /// DateTime.Now.Ticks, which counts local time in 100-nanosecond units; it is stamped at
        /// construction unless the full constructor supplies it.
        /// </summary>
        private long loginDate;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public bool StorePassword
        {
            get { return storePassword; }
            set { storePassword = value; }
        }

        public bool AutoLogin
        {
            get { return autoLogin; }
            set { autoLogin = value; }
        }

        public string CountryCode
        {
            get { return countryCode; }
            set { countryCode = value; }
        }


        public long LoginDate
        {
            get { return loginDate; }
            set { loginDate = value; }
        }

        public UserLoginInfo()
        {
            name = string.Empty;
            password = string.Empty;
            storePassword = false;
            autoLogin = false;
            countryCode = "+86";//默认中国
            loginDate = System.DateTime.Now.Ticks;
        }

        public UserLoginInfo(string code)
        {
            name = string.Empty;
            password = string.Empty;
            storePassword = false;
            autoLogin = false;
            countryCode = code;
            loginDate = System.DateTime.Now.Ticks;
        }

        public UserLoginInfo(string name, string password, bool storePassword, bool autoLogin, string countryCode, long date)
        {
            this.name = name;
            this.password = password;
            this.storePassword = storePassword;
            this.autoLogin = autoLogin;
            // Auto-login implies storing the password, so autoLogin true with storePassword false
            // ends with storePassword true.
            if (autoLogin)
            {
                this.storePassword = true;
            }
            this.countryCode = countryCode;
            loginDate = date;
        }
    }
}
