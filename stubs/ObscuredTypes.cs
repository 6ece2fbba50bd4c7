// Replacement for the anti-cheat asset's obscured types (CodeStage.AntiCheat.ObscuredTypes), which
// no package registry serves. Values are kept plainly: nothing here encrypts or decodes.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int _value;

        ObscuredInt(int value)
        {
            _value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value._value;
        }

        public static ObscuredInt operator ++(ObscuredInt value)
        {
            return value._value + 1;
        }
    }

    public struct ObscuredFloat
    {
        readonly float _value;

        ObscuredFloat(float value)
        {
            _value = value;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value._value;
        }
    }

    public struct ObscuredBool
    {
        readonly bool _value;

        ObscuredBool(bool value)
        {
            _value = value;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool value)
        {
            return value._value;
        }
    }

    /// <summary>
    /// Compares by value, null-safe; ToString is the value.
    /// </summary>
    public class ObscuredString
    {
        readonly string _value;

        ObscuredString(string value)
        {
            _value = value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return value == null ? null : new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString value)
        {
            return (object)value == null ? null : value._value;
        }

        public static bool operator ==(ObscuredString a, ObscuredString b)
        {
            return (string)a == (string)b;
        }

        public static bool operator !=(ObscuredString a, ObscuredString b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is ObscuredString && this == (ObscuredString)other;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public override string ToString()
        {
            return _value;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs under keys of its own, apart from PlayerPrefs' own keys.
    /// </summary>
    public static class ObscuredPrefs
    {
        /// <summary>
        /// Keys reach PlayerPrefs as this prefix plus the key, in plain text; the real
        /// ObscuredPrefs encrypts keys and values.
        /// </summary>
        const string PREFIX = "ObscuredPrefs.";

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(PREFIX + key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(PREFIX + key, value);
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        public static void SetBool(string key, bool value)
        {
            SetInt(key, value ? 1 : 0);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(PREFIX + key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(PREFIX + key, value);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
