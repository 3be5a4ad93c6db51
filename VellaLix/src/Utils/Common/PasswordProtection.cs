using System;
using System.Security.Cryptography;
using System.Text;

namespace VellaLix.Utils.Common
{
    /// <summary>
    /// Passwords kept on disk are encrypted for the current user (DPAPI) and stored as Base64.
    /// </summary>
    public class PasswordProtection
    {
        private static readonly byte[] entropy = Encoding.UTF8.GetBytes("VellaLix.PasswordProtection");

        public static string protect(string password)
        {
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password ?? ""), entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        public static string unprotect(string protectedPassword)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(protectedPassword), entropy, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
