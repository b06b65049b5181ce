/*
 * Reads sample settings from a fixed registry key under HKEY_LOCAL_MACHINE. The folder and project
 * values are returned as stored. The license path and password are stored as hex ciphertext and
 * decrypted with a CryptoProvider keyed by the "License" value. A missing key or value gives an
 * empty string.
 */
using FREngine;
using Microsoft.Win32;
using System.ComponentModel;


using System.Timers;

class FreConfig {
    private static string GetValueString(string valueName) {
        string path = "Software\\TORLATIX\\SDK\\12\\FineReader Engine\\Samples\\";

        RegistryKey key = Registry.LocalMachine.OpenSubKey(path);
        // Returns an empty string instead of throwing when the key is absent, so callers test
        // Length rather than null.
        if (key == null) {
            return "";
        }

        object value = key.GetValue(valueName);
        // The key is closed before the value is checked, so it is released on both the found and
        // the not-found path.
        key.Close();
        if (value == null) {
            return "";
        }

        return value.ToString();
    }

    public static string GetDllFolder() {
        return GetValueString("DllFolder");
    }

    public static string GetCustomerProjectId() {
        return GetValueString("License");
    }

    public static string GetLicensePath() {
        string pathFromRegistry = GetValueString("LicensePath");
        // An empty value is returned as is, because the hex decoder cannot turn it into valid
        // ciphertext.
        if (pathFromRegistry.Length == 0) {
            return pathFromRegistry;
        }

        string userKey = GetCustomerProjectId();
        CryptoProvider provider = new CryptoProvider(userKey);

        // If the "License" value differs from the key used for encryption, decryption throws or
        // gives wrong text.
        return provider.Decrypt(pathFromRegistry);
    }

    public static string GetLicensePassword() {
        string passwordFromRegistry = GetValueString("LicensePwd");
        if (passwordFromRegistry.Length == 0) {
            return passwordFromRegistry;
        }

        string userKey = GetCustomerProjectId();
        CryptoProvider provider = new CryptoProvider(userKey);
        // Uses the same key as GetLicensePath, so both values must have been encrypted with the
        // same project id.
        return provider.Decrypt(passwordFromRegistry);
    }

    public static string GetSamplesFolder() {
        return GetValueString("SamplesFolder");
    }
}
