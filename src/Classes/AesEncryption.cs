/*
 * Turns text into a salted AES string and back. The passphrase comes from
 * VarGlobals.GlobalEncryptionKey2. Encrypt draws a fresh random salt and runs PBKDF2-SHA256 over
 * the passphrase and salt, taking both the key and the IV from that one derived stream. Decrypt
 * repeats the derivation using the salt stored in front of the ciphertext, so both methods must
 * keep the same sizes, iteration count and call order.
 */
using System.Security.Cryptography;

namespace WebApi_Cfg.Classes
{
    public static class AesEncryption
    {
        private const int SaltSize = 16; // 128 bits
        private const int KeySize = 32;  // 256 bits
        private const int Iterations = 10000; // PBKDF2 iterations

        /// <summary>
        /// Read on every call; if the key is still null, Encrypt and Decrypt throw before doing any
        /// work.
        /// </summary>
        private static string Password => VarGlobals.GlobalEncryptionKey2 ?? throw new InvalidOperationException("Encryption key not initialized.");

        public static string Encrypt(string plainText)
        {
            byte[] salt = new byte[SaltSize];
            RandomNumberGenerator.Fill(salt);

            using var aes = Aes.Create();
            using var keyGenerator = new Rfc2898DeriveBytes(Password, salt, Iterations, HashAlgorithmName.SHA256);

            // The key takes the first 32 derived bytes and the IV the next 16 (BlockSize 128 / 8);
            // swapping these calls here or in Decrypt breaks decryption.
            aes.Key = keyGenerator.GetBytes(KeySize);
            aes.IV = keyGenerator.GetBytes(aes.BlockSize / 8);

            byte[] plainBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            using var encryptor = aes.CreateEncryptor();
            byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

            // Return Base64(salt):Base64(cipherBytes)
            return $"{Convert.ToBase64String(salt)}:{Convert.ToBase64String(cipherBytes)}";
        }

        public static string Decrypt(string cipherText)
        {
            if (string.IsNullOrWhiteSpace(cipherText))
                return string.Empty;

            string[] parts = cipherText.Split(':');
            // Input that is not exactly salt:cipher yields an empty string, but bad Base64 in
            // either part still throws FormatException.
            if (parts.Length != 2)
                return string.Empty;

            byte[] salt = Convert.FromBase64String(parts[0]);
            byte[] cipherBytes = Convert.FromBase64String(parts[1]);

            if (salt.Length != SaltSize)
                return string.Empty;

            using var aes = Aes.Create();
            using var keyGenerator = new Rfc2898DeriveBytes(Password, salt, Iterations, HashAlgorithmName.SHA256);
            aes.Key = keyGenerator.GetBytes(KeySize);
            aes.IV = keyGenerator.GetBytes(aes.BlockSize / 8);

            using var decryptor = aes.CreateDecryptor();
            byte[] plainBytes = decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length);

            return System.Text.Encoding.UTF8.GetString(plainBytes);
        }
    }
}
