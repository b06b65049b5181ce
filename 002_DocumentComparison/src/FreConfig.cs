/*
 * Reads sample settings from a fixed HKLM registry key and returns "" whenever the key or the
 * value is missing. The license path and password are stored encrypted. They are decrypted with a
 * CryptoProvider keyed by the "License" value, which is the same value GetCustomerProjectId
 * returns.
 */
using Microsoft.Win32;

class FreConfig
{
	private static string GetValueString(string valueName)
	{
		RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\TORLATIX\\SDK\\12\\FineReader Engine\\Samples\\");
		if (key == null)
			return "";

		object val = key.GetValue(valueName);
		key.Close();
		if (val == null)
			return "";
		return val.ToString();
	}

	public static string GetDllFolder()
	{
		return GetValueString("DllFolder");
	}

	public static string GetCustomerProjectId()
	{
		return GetValueString("License");
	}

	public static string GetLicensePath()
	{
		string val = GetValueString("LicensePath");
		// Empty values are returned as they are, without decryption.
		if (val.Length != 0)
		{
			string ProjectId = GetCustomerProjectId();
			CryptoProvider cryptoProvider = new CryptoProvider(ProjectId);
			string decryptedStr = cryptoProvider.Decrypt(val);
			val = decryptedStr;
		}
		return val;
	}

	public static string GetLicensePassword()
	{
		string val = GetValueString("LicensePwd");
		if (val.Length != 0)
		{
			string ProjectId = GetCustomerProjectId();
			CryptoProvider cryptoProvider = new CryptoProvider(ProjectId);
			string decryptedStr = cryptoProvider.Decrypt(val);
			val = decryptedStr;
		}
		return val;
	}

	public static string GetSamplesFolder()
	{
		return GetValueString("SamplesFolder");
	}

}
