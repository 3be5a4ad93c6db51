/*
 * Hashes a string with MD5 and returns the digest as 32 lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using Log4 = MyLog.Log4;

namespace CommonTools.Provider
{
    public class EncrptionAlgorithm
    {
        public string MdFiveEncrypt(string key)
        {
            try
            {
                // Bytes come from the system's default code page, so text outside ASCII can hash
                // differently on machines with different code pages. On any exception the input is
                // returned unhashed.
                byte[] data = System.Text.Encoding.Default.GetBytes(key);
                MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] OutBytes = md5.ComputeHash(data);

                string OutString = "";
                for (int i = 0; i < OutBytes.Length; i++)
                {
                    OutString += OutBytes[i].ToString("x2");
                }
                return OutString;
            }
            catch (Exception ex)
            { LogError(ex); return key; }
        }


        private void LogError(Exception ex)
        {
            Log4.Log.Error(typeof(EncrptionAlgorithm), ex.ToString());
        }
    }
}
