using System;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    /// <summary>
    /// Scrambles "&key=value" text with AES under the key held here, so that it can go into a URL
    /// as it is, and reads it back into its pairs.
    /// </summary>
    public class QueryString
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Peduncle.Quotation.Query.Key.256");

        /// <summary>
        /// The random IV leads the cipher text; '+' and '/' of the Base64 text become '-' and '_'.
        /// </summary>
        public string Scramble(string text)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                byte[] all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all).Replace('+', '-').Replace('/', '_');
            }
        }

        /// <summary>
        /// Throws on a missing value or one that this class did not scramble.
        /// </summary>
        public NameValueCollection DescrambleQueryString(string query)
        {
            byte[] all = Convert.FromBase64String(query.Replace('-', '+').Replace('_', '/'));
            NameValueCollection pairs = new NameValueCollection();
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[aes.IV.Length];
                Array.Copy(all, iv, iv.Length);
                aes.Key = Key;
                aes.IV = iv;
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(all, iv.Length, all.Length - iv.Length);
                foreach (string pair in Encoding.UTF8.GetString(plain).Split('&'))
                {
                    int equals = pair.IndexOf('=');
                    if (equals > 0)
                        pairs.Add(pair.Substring(0, equals), pair.Substring(equals + 1));
                }
            }
            return pairs;
        }
    }
}
