/*
 * Encrypts strings with DES, using one fixed 8-byte value as both key and IV, and writes the
 * ciphertext as uppercase hex. Decrypt reverses exactly that hex encoding and that key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EvneTro.Common
{
    /// <summary>
    /// DES 加解密（固定密钥），密文为大写十六进制，可直接放入 Cookie 和网址
    /// </summary>
    public static class DESEncrypt
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("q7Lw2#Zk");

        public static string Encrypt(string text)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform enc = des.CreateEncryptor(Key, Key))
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                // With the default PKCS7 padding the output is whole 8-byte blocks: "abc" pads to
                // 8 bytes and becomes 16 hex characters.
                byte[] cipher = enc.TransformFinalBlock(data, 0, data.Length);
                StringBuilder sb = new StringBuilder(cipher.Length * 2);
                foreach (byte b in cipher)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 解密；空值、非法密文返回 ""
        /// </summary>
        public static string Decrypt(string cipher)
        {
            // Each 8-byte block is 16 hex characters, so a string of any other length cannot be
            // valid ciphertext.
            if (string.IsNullOrEmpty(cipher) || cipher.Length % 16 != 0)
                return "";
            try
            {
                byte[] data = new byte[cipher.Length / 2];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(cipher.Substring(i * 2, 2), 16);
                using (DES des = DES.Create())
                using (ICryptoTransform dec = des.CreateDecryptor(Key, Key))
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                // Invalid hex digits and bad padding both throw above and end up here as "".
                return "";
            }
        }
    }
}
