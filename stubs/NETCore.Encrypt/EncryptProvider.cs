// Replacement for the NETCore.Encrypt package, which the registry does not serve: only the MD5
// helper that BaseParam calls.
using System.Security.Cryptography;
using System.Text;

namespace NETCore.Encrypt
{
    public static class EncryptProvider
    {
        /// <summary>
        /// The MD5 of the text's UTF-8 bytes as hex digits.
        /// </summary>
        public static string Md5(string srcString)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(srcString)));
        }
    }
}
