// Stand-in for the commercial anti-cheat asset's CodeStage.AntiCheat.ObscuredTypes (no registry
// serves it): ObscuredInt as a plain int with implicit conversions and ++, and ObscuredPrefs kept
// through PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        int value;
        public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
        public static implicit operator int(ObscuredInt obscured) => obscured.value;
        public static ObscuredInt operator ++(ObscuredInt obscured) => obscured.value + 1;
        public override string ToString() => value.ToString();
    }

    public static class ObscuredPrefs
    {
        public static string GetString(string key) => PlayerPrefs.GetString(key);
        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
    }
}
