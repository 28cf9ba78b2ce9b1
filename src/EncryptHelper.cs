using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The encoding of the backend's replies: AES (CBC, PKCS7) with a key that is the SHA-256 of the
/// key string, a random IV written in front of the cipher text, and the whole in Base64.
/// </summary>
public static class EncryptHelper
{
    public static string EncryptString(string plainText, string key)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
            aes.GenerateIV();
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText ?? string.Empty), aes.IV);
            byte[] result = new byte[aes.IV.Length + cipher.Length];
            aes.IV.CopyTo(result, 0);
            cipher.CopyTo(result, aes.IV.Length);
            return Convert.ToBase64String(result);
        }
    }

    /// <summary>
    /// Text that is not a valid cipher for this key gives an empty string, so the caller's parse
    /// fails and the request is handled as a failed answer.
    /// </summary>
    public static string DecryptString(string cipherText, string key)
    {
        try
        {
            byte[] data = Convert.FromBase64String(cipherText.Trim());
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(data, 16, data.Length - 16), iv));
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
