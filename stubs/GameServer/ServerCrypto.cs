// Stand-in for the game's HTTP server: the DES scheme the client's EncryptUtil uses for form fields and answers.
// DES, CBC, PKCS7; key = first 8 bytes of the UTF-8 key string (right-padded with '0'); IV = the key; UTF-8 text; Base64.
using System;
using System.Security.Cryptography;
using System.Text;

internal static class ServerCrypto
{
    private static byte[] keyBytes(string key)
    {
        byte[] raw = Encoding.UTF8.GetBytes(key ?? string.Empty);
        byte[] k = new byte[8];
        for (int i = 0; i < 8; i++)
        {
            k[i] = i < raw.Length ? raw[i] : (byte)'0';
        }
        return k;
    }

    public static string Encrypt(string text, string key)
    {
        using (DES des = DES.Create())
        {
            byte[] k = keyBytes(key);
            des.Key = k;
            des.IV = k;
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
            using (ICryptoTransform t = des.CreateEncryptor())
            {
                return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
            }
        }
    }

    /// <summary>Returns null when the text is not something encrypted with this key.</summary>
    public static string Decrypt(string base64, string key)
    {
        if (base64 == null)
        {
            return null;
        }
        try
        {
            // a '+' that reached us unescaped in a form body arrives as a space
            byte[] cipher = Convert.FromBase64String(base64.Trim().Replace(' ', '+'));
            using (DES des = DES.Create())
            {
                byte[] k = keyBytes(key);
                des.Key = k;
                des.IV = k;
                des.Mode = CipherMode.CBC;
                des.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = des.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(cipher, 0, cipher.Length));
                }
            }
        }
        catch (FormatException)
        {
            return null;
        }
        catch (CryptographicException)
        {
            return null;
        }
    }
}
