/*
 * String helpers. EncryptAes and DecryptAes use AES keyed from the passphrase: Base64 of a random
 * IV followed by the cipher text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin
{
    /// <summary>
    /// String extensions: a Split that takes one string separator, and a reversible AES pair that
    /// the plug-in uses to keep the account password in its settings. Both AES methods build their
    /// cipher through Cipher, so a given passphrase always yields the same key, while each
    /// encryption gets a new random IV that is stored in front of the cipher text.
    /// </summary>
    public static class Extensions
    {
        public static string[] Split(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        public static string EncryptAes(this string text, string key)
        {
            using (Aes aes = Cipher(key))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                byte[] sealedData = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                // The 16-byte IV goes first so DecryptAes can take it back with Take(16); for
                // example, 5 bytes of text pad to one 16-byte block, giving 32 bytes before
                // Base64.
                return Convert.ToBase64String(aes.IV.Concat(sealedData).ToArray());
            }
        }

        public static string DecryptAes(this string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Cipher(key))
            {
                aes.IV = data.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        private static Aes Cipher(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 turns a passphrase of any length into the 32 bytes that a 256-bit AES
                // key needs.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            return aes;
        }
    }
}
