// Stand-in for the SecPlayerPrefs asset (SecPlayerPrefs): encrypted values and objects kept through UnityEngine.PlayerPrefs.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

namespace SecPlayerPrefs
{
    public static class SecurePlayerPrefs
    {
        const string Salt = "idlegame.secplayerprefs.v1";
        static byte[] key;

        static byte[] Key()
        {
            if (key != null) return key;
            return key = Rfc2898DeriveBytes.Pbkdf2(SystemInfo.deviceUniqueIdentifier, Encoding.UTF8.GetBytes(Salt), 1000, HashAlgorithmName.SHA256, 32);
        }

        internal static string Encrypt(string plain)
        {
            using var aes = Aes.Create();
            aes.Key = Key();
            aes.GenerateIV();
            var data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plain), aes.IV);
            var all = new byte[aes.IV.Length + data.Length];
            aes.IV.CopyTo(all, 0);
            data.CopyTo(all, aes.IV.Length);
            return Convert.ToBase64String(all);
        }

        internal static string Decrypt(string stored)
        {
            var all = Convert.FromBase64String(stored);
            using var aes = Aes.Create();
            aes.Key = Key();
            var iv = new byte[16];
            Array.Copy(all, iv, 16);
            return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(all, 16, all.Length - 16), iv));
        }

        static string Read(string k)
        {
            if (!PlayerPrefs.HasKey(k)) return null;
            try { return Decrypt(PlayerPrefs.GetString(k, "")); }
            catch (Exception e) { Debug.LogError("SecurePlayerPrefs: cannot read " + k + ": " + e.Message); return null; }
        }
        static void Write(string k, string v) => PlayerPrefs.SetString(k, Encrypt(v));

        public static void SetString(string key, string value) => Write(key, value ?? "");
        public static string GetString(string key, string defaultValue = "") => Read(key) ?? defaultValue;
        public static void SetInt(string key, int value) => Write(key, value.ToString(CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) =>
            int.TryParse(Read(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static void SetFloat(string key, float value) => Write(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static float GetFloat(string key, float defaultValue = 0f) =>
            float.TryParse(Read(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static void SetBool(string key, bool value) => Write(key, value ? "1" : "0");
        public static bool GetBool(string key, bool defaultValue = false) { var v = Read(key); return v == null ? defaultValue : v == "1"; }
    }

    public class SecureDataManager<T> where T : new()
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };
        readonly string key;

        public SecureDataManager(string key) { this.key = key; }

        public void Save(T data) => SecurePlayerPrefs.SetString(key, JsonSerializer.Serialize(data, options));

        public T Get()
        {
            var json = SecurePlayerPrefs.GetString(key, null);
            if (string.IsNullOrEmpty(json)) return new T();
            try { return JsonSerializer.Deserialize<T>(json, options) ?? new T(); }
            catch (Exception e) { Debug.LogError("SecureDataManager: cannot read " + key + ": " + e.Message); return new T(); }
        }
    }
}
