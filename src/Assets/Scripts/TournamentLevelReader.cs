/*
 * Stores and reads tournament progress as JSON in one fixed file under
 * Application.persistentDataPath. Loading returns a new PlayerData when the file is absent, and
 * null when JsonUtility throws ArgumentException.
 */
using System;
using System.IO;
using UnityEngine;

public static class TournamentLevelReader {

	public static void SaveTournamentLevel() {
		string path = Application.persistentDataPath + "/MA_data.lvl";

		PlayerData data = new PlayerData ();
		File.WriteAllText (path, JsonUtility.ToJson (data));
	}

	public static PlayerData LoadTournamentLevel() {
		string path = Application.persistentDataPath + "/MA_data.lvl"; 
		if (File.Exists(path)) {
			try {
				PlayerData data = JsonUtility.FromJson<PlayerData> (File.ReadAllText (path));

				return data;
			}
			catch (ArgumentException) {
				return null;
			}
		}
		return new PlayerData ();
	}
}
