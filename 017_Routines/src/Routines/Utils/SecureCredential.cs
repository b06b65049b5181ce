/*
 * Keeps a password encrypted with DPAPI under the current Windows user scope, so only that user's
 * account can decrypt it. The char array constructor encrypts the password and wipes the caller's
 * array. GetDecryptedCredential hands back a fresh plain array that the caller must wipe with
 * ClearDecryptedCredential. WriteXml stores the encrypted bytes as Base64 text, and ReadXml
 * restores them or encrypts non-Base64 content as a plain password. Dispose and the finalizer zero
 * the encrypted bytes and drop them.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using JetBrains.Annotations;

namespace Routines.Utils
{
    /// <summary>
    ///     Безопасное хранение пароля.
    ///     Пароль хранится в памяти в зашифрованном виде
    ///     Зашифрованный пароль может быть сериализован
    ///     Все фразы пароля очищаются после использования
    /// </summary>
    [Serializable]
    [PublicAPI]
    public sealed class SecureCredential : IDisposable, IXmlSerializable
    {
        /// <summary>
        /// Null or empty means no password is set; only SetCredential and ReadXml assign it.
        /// </summary>
        private byte[]? _encryptedCredential;

        [PublicAPI]
        public static bool IsNullOrEmpty(SecureCredential? credential)
        {
            // A null instance, unset bytes and a zero-length array all count as empty.
            return credential == null || credential._encryptedCredential == null || credential._encryptedCredential.Length == 0;
        }

        /// <summary>
        ///     Будет использоваться при сериализации
        ///     [XmlSerializable]
        /// </summary>
        [PublicAPI]
        public SecureCredential()
        {
        }

        /// <param name="credential">Пароль, Массив будет очищен</param>
        [PublicAPI]
        public SecureCredential([NotNull] char[] credential)
        {
            // The passed array is zeroed after encryption, so the caller cannot reuse its
            // contents.
            SetCredential(credential);
        }

        [PublicAPI]
        public static void ClearDecryptedCredential(char[]? credential)
        {
            if (credential != null)
            {
                // Zeroes the characters in place; the array keeps its length.
                Array.Clear(credential, 0, credential.Length);
            }
        }

        /// <summary>
        ///     !!! Вернувшийся пароль--дешифрованный, нужно досрочно высвободить память с помощью ClearDecryptedCredential
        /// </summary>
        [PublicAPI]
        [CanBeNull]
        public char[] GetDecryptedCredential()
        {
            // Returns null when no password is set, including after Dispose or an empty
            // assignment.
            if (_encryptedCredential == null) { return null; }

            // With the current user scope, decrypting bytes protected under another user account
            // throws CryptographicException.
            var decryptedCredential = ProtectedData.Unprotect(_encryptedCredential, null, DataProtectionScope.CurrentUser);
            // The characters go into a separate array, so the decrypted bytes can be wiped here
            // while the caller owns the characters.
            var chars = Encoding.UTF8.GetChars(decryptedCredential);

            // Очищаем от фразы временную переменную с паролем
            Array.Clear(decryptedCredential, 0, decryptedCredential.Length);

            return chars;
        }

        private void SetCredential(char[]? credential)
        {
            // Очищаем зашифрованный пароль, если он уже не пуст
            ClearCredential();

            // Если присваивается нулевая фраза, то обнуляем зашифрованный и выходим из метода
            if (credential == null || credential.Length == 0)
            {
                // Пароль очищен и обнулён, обнуление повторное не требуется
                return;
            }

            // This byte array is a second plain copy of the password and is wiped below.
            var credentialBytes = Encoding.UTF8.GetBytes(credential);
            // No extra entropy is passed, so the current user's DPAPI key alone protects the
            // bytes.
            _encryptedCredential = ProtectedData.Protect(credentialBytes, null, DataProtectionScope.CurrentUser);

            // Очищаем массив открытых символов пароля, т.к. мы получили другой массив и шифруем его
            Array.Clear(credential, 0, credential.Length);
            Array.Clear(credentialBytes, 0, credentialBytes.Length);
        }

        private void ClearCredential()
        {
            if (_encryptedCredential != null)
            {
                // The bytes are zeroed before the reference is dropped, so they do not sit in
                // memory until garbage collection.
                Array.Clear(_encryptedCredential, 0, _encryptedCredential.Length);
                _encryptedCredential = null;
            }
        }

        [PublicAPI]
        public void Dispose()
        {
            if (_encryptedCredential != null)
            {
                Array.Clear(_encryptedCredential, 0, _encryptedCredential.Length);
                _encryptedCredential = null;
            }
            // The bytes are already cleared, so the finalizer no longer needs to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     На случай, если забыли вызвать Dispose
        /// </summary>
        ~SecureCredential()
        {
            // The finalizer reuses Dispose to zero the bytes when Dispose was never called.
            Dispose();
        }

        /// <summary>
        ///     Used for [XmlSerializable]
        /// </summary>
        [PublicAPI]
        public XmlSchema? GetSchema()
        {
            // IXmlSerializable implementations return null here when they supply no schema.
            return null;
        }

        /// <summary>
        ///     Used for [XmlSerializable]
        /// </summary>
        [PublicAPI]
        public void ReadXml(XmlReader reader)
        {
            // An element such as <X /> has no end tag, so reading its start tag consumes it and
            // leaves the password unset.
            if (reader.IsEmptyElement)
            {
                reader.ReadStartElement();
                return;
            }

            reader.ReadStartElement();

            // Reads the text between the start and end tags; an empty string leaves the password
            // unset.
            var content = reader.ReadContentAsString();
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    // Valid Base64 is taken as DPAPI output and stored as is. "abcd" decodes and
                    // is stored as bytes, while "abc" is not a multiple of four characters, fails
                    // to decode and is encrypted below as a plain password.
                    _encryptedCredential = Convert.FromBase64String(content);
                }
                catch (FormatException)
                {
                    SetCredential(content.ToCharArray());
                }
            }

            // Consumes the end tag so the reader stays in step for the elements that follow.
            reader.ReadEndElement();
        }

        /// <summary>
        ///     Used for [XmlSerializable]
        /// </summary>
        [PublicAPI]
        public void WriteXml(XmlWriter writer)
        {
            if (_encryptedCredential != null)
            {
                // Nothing is written when no password is set, which leaves the element empty;
                // ReadXml reads that back as unset.
                writer.WriteString(Convert.ToBase64String(_encryptedCredential));
            }
        }
    }
}
