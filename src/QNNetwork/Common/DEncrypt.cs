/*
 * Holds two text helpers. One gives an unsalted MD5 hex digest used for stored passwords; the
 * other turns a hex string back into UTF-8 text with DES, using one fixed key as both key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QNNetwork.Common
{
    public class DEncrypt
    {
        public class TextEncrypt
        {
            /// <summary>
            /// 密码MD5，32位十六进制大写
            /// </summary>
            public static string MD5EncryptPassword(string text)
            {
                using (MD5 md5 = MD5.Create())
                {
                    // BitConverter gives uppercase pairs like "0A-1F-..."; removing the dashes
                    // leaves 32 hex characters for the 16-byte hash.
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
                }
            }
        }

        public class DESEncrypt
        {
            /// <summary>
            /// DES 密钥，同时作为向量；代理商平台用它加密推广链接中的代理商ID
            /// </summary>
            private const string Key = "QNWap#18";

            /// <summary>
            /// 解密十六进制密文
            /// </summary>
            public static string Decrypt(string text)
            {
                // Two hex characters make one byte, so an odd trailing character is dropped, and a
                // non-hex pair such as "zz" throws FormatException.
                byte[] data = new byte[text.Length / 2];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = Convert.ToByte(text.Substring(i * 2, 2), 16);
                }
                // The 8 ASCII characters of the key give the 8 bytes DES needs. With the default
                // CBC mode and PKCS7 padding, input that is not whole 8-byte blocks throws
                // CryptographicException.
                using (DES des = DES.Create())
                using (ICryptoTransform decryptor = des.CreateDecryptor(Encoding.ASCII.GetBytes(Key), Encoding.ASCII.GetBytes(Key)))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
    }
}
