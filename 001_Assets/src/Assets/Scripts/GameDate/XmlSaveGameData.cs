/*
 * Keeps the one save object in a static field backed by an XML file. setup has to run before
 * gameData is read. It loads the file unless _setup asks for a reset; when the file is absent,
 * unreadable or reset, it builds fresh data and writes it at once. Save serializes into a .tmp
 * file and only then copies it over the save, so a failed serialize leaves the previous save
 * untouched.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

/*游戏存档：GameData 以 XML 保存在 Application.persistentDataPath 下*/
public static class XmlSaveGameData {

	public static GameData gameData;

	private const string saveFileName = "GameData.xml";

	private static XmlSerializer serializer = new XmlSerializer(typeof(GameData));

	private static string SavePath {
		get { return Path.Combine(Application.persistentDataPath, saveFileName); }
	}

	/*读取存档；第一次启动（或 _setup 要求重置存档）时创建初始数据并保存*/
	public static void setup () {
		gameData = null;
		bool reset = _setup.GetInstance() != null && _setup.GetInstance().ResetSaveData;
		if (!reset) {
			gameData = Load();
		}
		if (gameData == null) {
			gameData = new GameData();
			gameData.InitData();
			Save();
		}
	}

	/*把当前 gameData 写回存档文件*/
	public static void Save () {
		if (gameData == null) {
			return;
		}
		string path = SavePath;
		string tempPath = path + ".tmp";
		try {
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write)) {
				serializer.Serialize(stream, gameData);
			}
			File.Copy(tempPath, path, true);
			File.Delete(tempPath);
		} catch (Exception e) {
			// Failures are only logged, and the in-memory gameData is kept either way.
			Debug.LogError("XmlSaveGameData: can not save " + path + ": " + e.Message);
		}
	}

	private static GameData Load () {
		string path = SavePath;
		if (!File.Exists(path)) {
			return null;
		}
		try {
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read)) {
				return serializer.Deserialize(stream) as GameData;
			}
		} catch (Exception e) {
			Debug.LogError("XmlSaveGameData: save file " + path + " is unreadable, starting anew: " + e.Message);
			return null;
		}
	}
}
