using System.Collections.Generic;
using System.IO;
using DKPro;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Reads the protobuf data tables under Resources (Data/*.bytes) and writes them when they are made from the XML config.
/// </summary>
public static class SerializeUtil
{
	/// <summary>A table written as a protobuf List&lt;T&gt; (Resources path without ".bytes").</summary>
	public static List<T> DeSerializeList<T>(string resourcesPath)
	{
		byte[] bytes = loadBytes(resourcesPath);
		if (bytes == null)
		{
			// A missing table is logged and gives an empty list, so callers never get null.
			return new List<T>();
		}
		using (MemoryStream stream = new MemoryStream(bytes))
		{
			// The ?? keeps the never-null result when the stream holds no list.
			return Serializer.Deserialize<List<T>>(stream) ?? new List<T>();
		}
	}

	/// <summary>A table written as a DKList (rows of several DKObject kinds): its rows of type T.</summary>
	public static List<T> HDeSerializeList<T>(string resourcesPath)
	{
		List<T> result = new List<T>();
		byte[] bytes = loadBytes(resourcesPath);
		if (bytes == null)
		{
			return result;
		}
		using (MemoryStream stream = new MemoryStream(bytes))
		{
			DKList list = Serializer.Deserialize<DKList>(stream);
			if (list != null && list.dkObjectList != null)
			{
				foreach (DKObject row in list.dkObjectList)
				{
					// Rows of other kinds are skipped; only rows whose runtime type is T or
					// derived from it are kept.
					if (row is T)
					{
						// T is unconstrained, so the cast has to pass through object.
						result.Add((T)(object)row);
					}
				}
			}
		}
		return result;
	}

	/// <summary>Writes a table to Assets/Resources/Data/&lt;fileName&gt;, where DeSerializeList and HDeSerializeList read it.</summary>
	public static void FileCreate<T>(T data, string fileName)
	{
		// In the Editor, Application.dataPath is the project's Assets folder. A fileName ending in
		// ".bytes" is then loaded as a TextAsset by the readers above.
		string folder = Path.Combine(Path.Combine(Application.dataPath, "Resources"), "Data");
		Directory.CreateDirectory(folder);
		// FileMode.Create overwrites any existing file of that name.
		using (FileStream stream = new FileStream(Path.Combine(folder, fileName), FileMode.Create, FileAccess.Write))
		{
			Serializer.Serialize(stream, data);
		}
	}

	private static byte[] loadBytes(string resourcesPath)
	{
		TextAsset asset = Resources.Load<TextAsset>(resourcesPath);
		if (asset == null)
		{
			Debug.LogError("SerializeUtil: no data table at Resources/" + resourcesPath);
			return null;
		}
		return asset.bytes;
	}
}
