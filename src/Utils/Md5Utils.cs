/*
 * Computes MD5 digests of streams or UTF-8 text as BitConverter's hyphenated uppercase hex, and
 * compares two streams by digest.
 */
using System.Text;
using System.Security.Cryptography;

namespace RALNOZA.Utils.Utils
{
    /// <summary>
    /// Md5工具类
    /// </summary>
    public class Md5Utils
    {

        /// <summary>
        /// 获取文件MD5
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <returns></returns>
        public static string GetHash(Stream stream)
        {
            using HashAlgorithm hashAlg = MD5.Create();
            // The result is 16 bytes shown as 47 characters, such as "XX-XX-…", not plain hex. The
            // stream is read from its current position to the end.
            return BitConverter.ToString(hashAlg.ComputeHash(stream));
        }

        /// <summary>
        /// 获取文字MD5
        /// </summary>
        /// <param name="convertString">文字</param>
        /// <returns></returns>
        public static string GetHash(string convertString)
        {
            using HashAlgorithm hashAlg = MD5.Create();
            return BitConverter.ToString(hashAlg.ComputeHash(Encoding.UTF8.GetBytes(convertString)));
        }

        /// <summary>
        /// 判断两个文件MD5是否相同
        /// </summary>
        /// <param name="stream1">用做对比的文件</param>
        /// <param name="stream2">另一个文件</param>
        /// <returns>相同返回true，不同返回false</returns>
        public static bool isValidFileContent(Stream stream1, Stream stream2)
        {
            using HashAlgorithm hashAlg = MD5.Create();
            // One MD5 instance hashes both streams in turn. ComputeHash resets it after each call,
            // so the second digest does not depend on the first. Both streams are read to the end.
            byte[] hashBytes1 = hashAlg.ComputeHash(stream1);
            byte[] hashBytes2 = hashAlg.ComputeHash(stream2);
            string hash1 = BitConverter.ToString(hashBytes1);
            string hash2 = BitConverter.ToString(hashBytes2);
            return hash1 == hash2;
        }
    }
}
