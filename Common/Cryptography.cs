/*
 * Encrypts and decrypts strings with AES-CBC and PKCS7 padding, deriving both key and IV from the
 * key string in Create, so equal text and key always give equal output. Decrypt undoes the
 * character swaps and padding changes that Encrypt makes, and null or empty text maps to an empty
 * string in both directions.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// Deterministic string encryption (AES, key and IV derived from a key string). The same text gives the
    /// same output every time, so encrypted columns can be searched; output is URL-safe base64.
    /// </summary>
    public static class Cryptography
    {
        const string DefaultKey = "Common.Cryptography default key";

        public static string Encrypt(string text) { return Encrypt(DefaultKey, text); }

        public static string Encrypt(string key, string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            using (Aes aes = Create(key))
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // Example: "hello" is 5 bytes and pads to 16, which gives 24 base64 characters
                // ending in "=="; the trim and the '+'/'/' swaps leave 22 URL-safe characters.
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

        public static string Decrypt(string text) { return Decrypt(DefaultKey, text); }

        static string Decrypt(string key, string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            string b64 = text.Replace('-', '+').Replace('_', '/');
            // Restores '=' padding to a multiple of four, so 22 characters get 2 and 24 get none;
            // malformed input makes FromBase64String throw to the caller.
            b64 = b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=');
            byte[] data = Convert.FromBase64String(b64);
            using (Aes aes = Create(key))
            using (ICryptoTransform t = aes.CreateDecryptor())
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
        }

        static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
            {
                // SHA-256 yields 32 bytes, so the cipher is AES-256; the IV is the first 16 bytes
                // of a second hash, taken over "IV:" plus the key.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
                byte[] iv = new byte[16];
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes("IV:" + key)), iv, 16);
                aes.IV = iv;
            }
            return aes;
        }
    }
}
