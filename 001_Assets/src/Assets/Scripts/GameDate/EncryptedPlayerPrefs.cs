/*
 * Each value is saved under its own key as the Base64 of its UTF-8 text, then a colon, then an MD5
 * hex checksum of key, value and a fixed string. The private read method reverses this and returns
 * null when the key is missing, the form is wrong or the checksum does not match. The Get methods
 * then fall back to their defaults. Ints are saved as invariant-culture strings.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

/*PlayerPrefs 的加密版本：值以 Base64 加校验码保存在同名 key 下，被改动过的值视为不存在*/
public static class EncryptedPlayerPrefs {

	/// <summary>
	/// This string is part of every checksum, so changing it makes all saved values read as
	/// missing.
	/// </summary>
	private const string privateKey = "xyy2_dk_prefs";
	private const char separator = ':';

	public static void SetInt (string key, int value) {
		SetString(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt (string key) {
		return GetInt(key, 0);
	}

	public static int GetInt (string key, int defaultValue) {
		string text = read(key);
		int value;
		// A saved non-integer gives the default. For example, SetString("a","x") then GetInt("a")
		// returns 0.
		if (text != null && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return defaultValue;
	}

	public static void SetString (string key, string value) {
		// A null value is saved as "", so GetString later returns "" and not the default.
		if (value == null) {
			value = string.Empty;
		}
		string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
		PlayerPrefs.SetString(key, encoded + separator + checkSum(key, value));
	}

	public static string GetString (string key) {
		return GetString(key, string.Empty);
	}

	public static string GetString (string key, string defaultValue) {
		return read(key) ?? defaultValue;
	}

	/*返回保存的明文；没有保存过或校验失败时返回 null*/
	private static string read (string key) {
		if (!PlayerPrefs.HasKey(key)) {
			return null;
		}
		string stored = PlayerPrefs.GetString(key);
		int index = stored == null ? -1 : stored.LastIndexOf(separator);
		if (index < 0) {
			return null;
		}
		try {
			string value = Encoding.UTF8.GetString(Convert.FromBase64String(stored.Substring(0, index)));
			// The key is inside the checksum, so a stored string copied to another key fails here.
			if (stored.Substring(index + 1) != checkSum(key, value)) {
				return null;
			}
			return value;
		} catch (FormatException) {
			return null;
		}
	}

	private static string checkSum (string key, string value) {
		using (MD5 md5 = MD5.Create()) {
			// The hash input is "key:value:privateKey", written as 32 lowercase hex characters.
			byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key + separator + value + separator + privateKey));
			StringBuilder sb = new StringBuilder(hash.Length * 2);
			foreach (byte b in hash) {
				sb.Append(b.ToString("x2"));
			}
			return sb.ToString();
		}
	}
}
