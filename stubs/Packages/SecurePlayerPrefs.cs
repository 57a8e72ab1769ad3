// Stand-in for the secure PlayerPrefs package (SecPlayerPrefs.SecurePlayerPrefs): it keeps its values
// through PlayerPrefs, under keys of its own.
using UnityEngine;

namespace SecPlayerPrefs
{
    public static class SecurePlayerPrefs
    {
        const string prefix = "secure.";

        public static int GetInt(string key) => PlayerPrefs.GetInt(prefix + key);

        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(prefix + key, value);

        public static float GetFloat(string key) => PlayerPrefs.GetFloat(prefix + key);

        public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(prefix + key, value);

        public static bool GetBool(string key) => PlayerPrefs.GetInt(prefix + key) == 1;

        public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(prefix + key, value ? 1 : 0);

        public static string GetString(string key) => PlayerPrefs.GetString(prefix + key);

        public static void SetString(string key, string value) => PlayerPrefs.SetString(prefix + key, value);

        public static bool HasKey(string key) => PlayerPrefs.HasKey(prefix + key);

        public static void Save() => PlayerPrefs.Save();
    }
}
