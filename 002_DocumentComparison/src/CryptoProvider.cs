/*
 * Encrypts and decrypts strings with RC2 and carries the ciphertext as uppercase hex text. The
 * constructor keys the shared provider with the MD5 hash of the user key. Encrypt widens each
 * character to two bytes, pushes them through an encryptor into memory and hex-encodes the result.
 * Decrypt runs the same steps in reverse: hex to bytes, then the decryptor, then every even byte
 * back to a character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class CryptoProvider
{
	private RC2CryptoServiceProvider provider;

	public CryptoProvider(string userKey)
	{
		byte[] Key, IV = new byte[8];
		// MD5 yields 16 bytes, so the RC2 key is 128 bits.
		Key = getMd5Hash(userKey);

		provider = new RC2CryptoServiceProvider();
		provider.IV = IV;
		provider.Key = Key;
	}

	public string Encrypt(string message)
	{
		byte[] messageArray = stringToByteArray(message);

		MemoryStream outputStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(outputStream, provider.CreateEncryptor(), CryptoStreamMode.Write);
		cryptoStream.Write(messageArray, 0, messageArray.Length);
		// Closing flushes the final padded block; reading the stream before this would lose it.
		cryptoStream.Close();

		return byteArrayToHexString(outputStream.ToArray());
	}

	public string Decrypt(string message)
	{
		byte[] messageArray = hexStringToByteArray(message);

		MemoryStream outputStream = new MemoryStream();
		CryptoStream cryptoStream = new CryptoStream(outputStream, provider.CreateDecryptor(), CryptoStreamMode.Write);
		cryptoStream.Write(messageArray, 0, messageArray.Length);
		cryptoStream.Close();

		return byteArrayToString(outputStream.ToArray());
	}

	private byte[] getMd5Hash(string str)
	{
		byte[] rgbyteArray = stringToByteArray(str);

		MD5 md5Hasher = MD5.Create();

		return md5Hasher.ComputeHash(rgbyteArray);
	}

	private byte[] hexStringToByteArray(string str)
	{
		Dictionary<string, byte> dictionary = new Dictionary<string, byte>();
		for (int i = 0; i <= 0xFF; ++i)
			dictionary.Add(i.ToString("X2"), Convert.ToByte(i));

		// Keys are uppercase only, so lowercase hex throws KeyNotFoundException, and an odd length
		// fails on the last Substring. Example: "0A1F" gives {0x0A, 0x1F}.
		byte[] rgbyteArray = new byte[str.Length / 2];
		int count = 0;
		for (int i = 0; i < str.Length; i += 2)
			rgbyteArray[count++] = dictionary[str.Substring(i, 2)];

		return rgbyteArray;
	}

	private string byteArrayToHexString(byte[] bytes)
	{
		StringBuilder hexString = new StringBuilder();
		for (int i = 0; i < bytes.Length; i++)
			hexString.Append(bytes[i].ToString("X2"));

		return hexString.ToString();
	}

	private byte[] stringToByteArray(string str)
	{
		// Example: "AB" gives {0x41, 0x00, 0x42, 0x00}. A character above U+00FF makes
		// Convert.ToByte throw OverflowException.
		byte[] rgbyteArray = new byte[str.Length * 2];
		int count = 0;
		for (int i = 0; i < str.Length; i++)
		{
			rgbyteArray[count] = Convert.ToByte(str[i]);
			rgbyteArray[count + 1] = 0;

			count += 2;
		}

		return rgbyteArray;
	}

	private string byteArrayToString(byte[] bytes)
	{
		StringBuilder str = new StringBuilder();
		// Reads only the even bytes, so {0x41, 0x00, 0x42, 0x00} gives "AB".
		for (int i = 0; i < bytes.Length; i += 2)
			str.Append(Convert.ToChar(bytes[i]));

		return str.ToString();
	}

}
