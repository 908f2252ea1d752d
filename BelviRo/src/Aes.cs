/*
 * Encrypts and decrypts strings with AES-128 in CBC mode, using a key and IV fixed at compile
 * time. Decrypt therefore reverses only what Encrypt produced with the same constants. Text is
 * handled as UTF-16 bytes and ciphertext as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BelviRo
{
    /// <summary>
    /// Шифровальщик по алгоритму AES
    /// </summary>
    public class Aes
    {
        // Ini vector, exactly 16 characters
        private const string AesIV = @"AES_IV__16_CHARS";
        // Encryption key, exactly 16 characters
        private const string AesKey = @"AES_KEY_16_CHARS";

        /// <summary>
        /// Выполняет шифрование строки
        /// </summary>
        /// <param name="text">Исходная строка</param>
        /// <returns>Зашифрованная строка</returns>
        public static string Encrypt(string text)
        {
            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();
            aesProvider.BlockSize = 128;
            aesProvider.KeySize = 128;
            // The IV must encode to 16 bytes to match the 128-bit block, and the key constant
            // gives a 128-bit key only at 16 bytes.
            aesProvider.IV = Encoding.UTF8.GetBytes(AesIV);
            aesProvider.Key = Encoding.UTF8.GetBytes(AesKey);
            aesProvider.Mode = CipherMode.CBC;
            aesProvider.Padding = PaddingMode.PKCS7;

            // Encoding.Unicode is UTF-16, two bytes per character. A 3-character string gives 6
            // bytes, PKCS7 pads them to one 16-byte block, and Base64 turns that block into 24
            // characters.
            byte[] bText = Encoding.Unicode.GetBytes(text);

            using (ICryptoTransform crypto = aesProvider.CreateEncryptor())
            {
                byte[] cipherBytes = crypto.TransformFinalBlock(bText, 0, bText.Length);
                return Convert.ToBase64String(cipherBytes);
            }
        }

        /// <summary>
        /// Выполняет расшифровку строки
        /// </summary>
        /// <param name="text">Зашифрованная строка</param>
        /// <returns>Исходная строка</returns>
        public static string Decrypt(string text)
        {
            AesCryptoServiceProvider aesProvider = new AesCryptoServiceProvider();
            aesProvider.BlockSize = 128;
            aesProvider.KeySize = 128;
            aesProvider.IV = Encoding.UTF8.GetBytes(AesIV);
            aesProvider.Key = Encoding.UTF8.GetBytes(AesKey);
            aesProvider.Mode = CipherMode.CBC;
            aesProvider.Padding = PaddingMode.PKCS7;

            // Input that is not valid Base64 throws FormatException here. A wrong key, a wrong IV
            // or damaged data usually fails the padding check in TransformFinalBlock with a
            // CryptographicException.
            byte[] bText = Convert.FromBase64String(text);

            using (ICryptoTransform crypto = aesProvider.CreateDecryptor())
            {
                byte[] plainBytes = crypto.TransformFinalBlock(bText, 0, bText.Length);
                return Encoding.Unicode.GetString(plainBytes);
            }
        }
    }
}
