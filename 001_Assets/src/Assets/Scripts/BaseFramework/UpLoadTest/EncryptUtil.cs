using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption of the fields sent to the game server and of its answers:
/// CBC, PKCS7, key and IV = the first 8 bytes (UTF-8) of the key string, padded with '0'; UTF-8 text; Base64.
/// </summary>
public static class EncryptUtil
{
    public static string EncryptDES(string value, string key)
    {
        bool isSuccess;
        return EncryptDES(value, key, out isSuccess);
    }

    /// <summary>Returns the Base64 cipher text; when encryption fails, the value unchanged and isSuccess false.</summary>
    public static string EncryptDES(string value, string key, out bool isSuccess)
    {
        try
        {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            using (DES des = createDES(key))
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                string result = Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                isSuccess = true;
                return result;
            }
        }
        catch (Exception)
        {
            isSuccess = false;
            return value;
        }
    }

    public static string DecrptDES(string value, string key)
    {
        bool isSuccess;
        return DecrptDES(value, key, out isSuccess);
    }

    /// <summary>Returns the plain text; when the value is not cipher text of this key, the value unchanged and isSuccess false.</summary>
    public static string DecrptDES(string value, string key, out bool isSuccess)
    {
        try
        {
            byte[] cipher = Convert.FromBase64String(value);
            using (DES des = createDES(key))
            using (ICryptoTransform decryptor = des.CreateDecryptor())
            {
                string result = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
                isSuccess = true;
                return result;
            }
        }
        catch (Exception)
        {
            isSuccess = false;
            return value;
        }
    }

    private static DES createDES(string key)
    {
        byte[] keyBytes = new byte[8];
        byte[] raw = Encoding.UTF8.GetBytes(key ?? string.Empty);
        for (int i = 0; i < keyBytes.Length; i++)
        {
            keyBytes[i] = i < raw.Length ? raw[i] : (byte)'0';
        }
        DES des = DES.Create();
        des.Mode = CipherMode.CBC;
        des.Padding = PaddingMode.PKCS7;
        des.Key = keyBytes;
        des.IV = keyBytes;
        return des;
    }
}
