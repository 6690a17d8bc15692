/*
 * Encryption101 encrypts strings with AES and returns Base64 text, and DecryptString reverses it.
 * Both methods build the key from the same field and the IV from the same 16-byte buffer, so only
 * text produced by EncryptString with this key decrypts. The library's default AES mode and
 * padding apply, since neither method sets them.
 */
using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Security.Cryptography;

namespace Si2
{
    public class Encryption101
    {
        /// <summary>
        /// The key's UTF-8 length sets the AES key size: 32 ASCII characters give 32 bytes, a
        /// 256-bit key, and a length other than 16, 24 or 32 bytes makes the Key setter throw.
        /// </summary>
        private string key = "YOUR-32-CHARACTER-AES-KEY-HERE!!";

        public Encryption101()
        {

        }
        public string EncryptString(string plainText)
        {
            byte[] buffer = new byte[16];
            byte[] src;
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = buffer;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(cryptoStream))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // The bytes are read after the writer is disposed, because disposing it
                        // flushes the CryptoStream's final padded block; MemoryStream.ToArray
                        // still works once the stream is closed.
                        src = ms.ToArray();
                    }
                }
            }

            // Base64 lets the cipher bytes be stored and passed as text.
            return Convert.ToBase64String(src);
        }


        public string DecryptString(string cipherText)
        {
            byte[] buffer = new byte[16];
            // Input that is not valid Base64 throws a FormatException here.
            byte[] src = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = buffer;

                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream ms = new MemoryStream(src))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Reads the whole decrypted stream back as text, reversing the
                            // StreamWriter used in EncryptString.
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
