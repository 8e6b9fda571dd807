// Stands in for Anti-Cheat Toolkit's ObscuredPrefs: the values live unencrypted in PlayerPrefs under the
// same key (a long as its decimal string), so PlayerPrefs.DeleteAll clears them too.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

		public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }

		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

		public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }

		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

		public static long GetLong(string key) {
			long value;
			return long.TryParse(PlayerPrefs.GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0L;
		}

		public static void SetLong(string key, long value) {
			PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
		}
	}
}
