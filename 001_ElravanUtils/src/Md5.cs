/*
 * Hashes a string's UTF-8 bytes with MD5 into lowercase hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace Elravan.Utils
{
    public static class Md5
    {
        private static MD5 _md5;

        public static string GetHash(string input)
        {
            // Created on first call, then reused.
            if (_md5 == null)
            {
                _md5 = MD5.Create();
            }

            var data = _md5.ComputeHash(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder();
            foreach (var b in data)
            {
                // Two hex digits per byte: 16 bytes give 32 characters.
                sb.Append(b.ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
