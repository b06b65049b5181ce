/*
 * Encrypts and decrypts short strings with RC2 and encodes the ciphertext as uppercase hexadecimal
 * text. The key is the MD5 hash of a user string. Strings become bytes at two bytes per character:
 * the character code, then a zero byte. Decrypt reverses Encrypt only when the same user key is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;


public class CryptoProvider {
    private RC2CryptoServiceProvider provider;

    public CryptoProvider(string userKey) {
        byte[] IV = new byte[8];
        provider = new RC2CryptoServiceProvider();
        provider.IV = IV;
        // MD5 yields 16 bytes, so the RC2 key is 128 bits.
        provider.Key = getMd5Hash(userKey);
    }

    public string Encrypt(string message) {
        byte[] bytes = stringToByteArray(message);
        MemoryStream mstream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(mstream, provider.CreateEncryptor(), CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        cryptoStream.Close();

        // Closing the CryptoStream writes the final padded block, so the buffer is read only after
        // Close.
        return byteArrayToHexString(mstream.ToArray());
    }

    public string Decrypt(string message) {
        byte[] bytes = hexStringToByteArray(message);

        MemoryStream mstream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(mstream, provider.CreateDecryptor(), CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        cryptoStream.Close();

        // Input that is not valid ciphertext for this key makes the decryptor throw when the
        // stream closes.
        return byteArrayToString(mstream.ToArray());
    }

    private byte[] getMd5Hash(string str) {
        byte[] strBytes = stringToByteArray(str);

        MD5 md5 = MD5.Create();
        return md5.ComputeHash(strBytes);
    }

    /// <summary>
    /// Builds a lookup from "00" to "FF". Only uppercase pairs are found, so lowercase input throws
    /// KeyNotFoundException. With an odd length, the last Substring goes past the end and throws.
    /// For example, "0AFF" gives {0x0A, 0xFF}.
    /// </summary>
    private byte[] hexStringToByteArray(string str) {
        Dictionary<string, byte> tmap = new Dictionary<string, byte>();

        for (int i = 0; i <= 255; i++) {
            tmap.Add(i.ToString("X2"), Convert.ToByte(i));
        }

        byte[] bytes = new byte[str.Length / 2];
        int j = 0;

        for (int i = 0; i < str.Length; i += 2) {
            bytes[j++] = tmap[str.Substring(i, 2)];
        }
        return bytes;
    }

    /// <summary>
    /// Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives "0AFF".
    /// </summary>
    private string byteArrayToHexString(byte[] bytes) {
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++) {
            str.Append(bytes[i].ToString("X2"));
        }

        return str.ToString();
    }

    /// <summary>
    /// Convert.ToByte throws OverflowException for characters above 255. For example, "AB" gives
    /// {0x41, 0, 0x42, 0}.
    /// </summary>
    private byte[] stringToByteArray(string str) {
        byte[] bytes = new byte[str.Length * 2];

        int j = 0;

        for (int i = 0; i < str.Length; i++) {
            bytes[j] = Convert.ToByte(str[i]);
            bytes[j + 1] = Convert.ToByte(0);
            j += 2;
        }
        return bytes;
    }

    private string byteArrayToString(byte[] bytes) {
        StringBuilder str = new StringBuilder();

        // Reads every second byte, skipping the zero high bytes that stringToByteArray wrote.
        for (int i = 0; i < bytes.Length; i += 2) {
            str.Append(Convert.ToChar(bytes[i]));
        }

        return str.ToString();
    }
}
