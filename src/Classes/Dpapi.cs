using System.Security.Cryptography;
using System.Text;

namespace WebApi_Cfg.Classes
{
    /// <summary>
    /// Provides cryptographic helpers that protect sensitive data using the
    /// Windows Data Protection API (DPAPI). Data protected with these methods
    /// can only be decrypted by the same Windows user account on the same machine.
    /// </summary>
    public static class Dpapi
    {
        // Optional entropy (extra secret mixed into the encryption).
        private static readonly byte[] Entropy = Encoding.UTF8.GetBytes("WebApi_Cfg|UserAuthentication|v1");

        /// <summary>
        /// Encrypts a plain text string and returns it as a Base64 encoded string.
        /// </summary>
        /// <param name="plainText">The plain text to encrypt.</param>
        /// <returns>A Base64 encoded encrypted string.</returns>
        public static string ProtectToBase64(string plainText)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(ProtectedData.Protect(bytes, Entropy, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Decrypts a previously created DPAPI string.
        /// Returns an empty string if the input is empty.
        /// </summary>
        /// <param name="base64">Protected string in Base64 form.</param>
        /// <returns>Plain text value or an empty string.</returns>
        public static string UnprotectFromBase64(string base64)
        {
            // Empty or whitespace input returns an empty string; invalid Base64 throws
            // FormatException.
            if (string.IsNullOrWhiteSpace(base64))
                return string.Empty;

            byte[] cipher = Convert.FromBase64String(base64);
            // Scope and entropy must match Protect exactly, so changing either makes stored values
            // unreadable.
            byte[] plain = ProtectedData.Unprotect(cipher, Entropy, DataProtectionScope.CurrentUser);

            return Encoding.UTF8.GetString(plain);
        }
    }
}
