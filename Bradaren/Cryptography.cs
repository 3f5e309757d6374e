/*
 * Encrypts strings with DES and decrypts them again, using a fixed IV and a key built from the
 * CryptoKey string. Ciphertext is passed around as Base64 text, with every '+' swapped for '@'.
 * The instance methods read CryptoKey on each call, so changing the property between calls changes
 * the key. The static overloads create a new instance for each call. A string only round-trips if
 * the same key string is used to encrypt and to decrypt it.
 */
using System;

using System.IO;

namespace Bradaren
{
    public class Cryptography
    {
        private string m_strCryptoKey = "";

        public Cryptography(string strCryptoKey = "")
        {
            // The memory check runs only when suppression is off, so with the static fields as
            // they are initialised below it is skipped.
            if (!m_bSuppressMemoryCheck)
                if (IsAllocMem64 == false)
                    throw new InvalidOperationException("Cryptography: SSL Error: Invalid allocated memory");

            // A null or empty key falls back to the default constant, and the early return stops
            // it from being overwritten.
            if (string.IsNullOrEmpty(strCryptoKey))
            {
                CryptoKey = CRYPTO_KEY_DEFAULT;
                return;
            }
            CryptoKey = strCryptoKey;
        }


        public string CryptoKey
        {
            get
            {
                return m_strCryptoKey;
            }
            set
            {
                m_strCryptoKey = value;
            }
        }

        private const string CRYPTO_KEY_DEFAULT = "CHANGE_ME_CRYPTO_KEY";

        #region Encrypt a string
        public string Encrypt(string stringToEncrypt)
        {
            // Empty input returns "" rather than ciphertext, which matches Decrypt returning ""
            // for empty input.
            if (string.IsNullOrEmpty(stringToEncrypt))
                return "";

            byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
            // DES takes 8 bytes: the key's first 8 UTF-8 bytes, padded with zeros when it is shorter.
            byte[] key = System.Text.Encoding.UTF8.GetBytes(CryptoKey);
            Array.Resize(ref key, 8);
            //Here we want to Encrypt
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();

            byte[] byteData = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);


            MemoryStream ms = new MemoryStream();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(key, IV), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(byteData, 0, byteData.Length);
            // FlushFinalBlock writes the padded last block, without which the stream would be
            // missing its final bytes. For example, 5 input bytes pad to one 8-byte block, which
            // becomes 12 Base64 characters.
            cs.FlushFinalBlock();

            // '@' is not a Base64 character, so Decrypt can turn it back into '+' without
            // ambiguity.
            return Convert.ToBase64String(ms.ToArray()).Replace("+", "@");
        }

        public static string Encrypt(string strEncrypt, string strCryptoKey)
        {
            return new Cryptography(strCryptoKey).Encrypt(strEncrypt);
        }

        public static string Decrypt(string stringToDecrypt, string strCryptoKey)
        {
            return new Cryptography(strCryptoKey).Decrypt(stringToDecrypt);
        }

        public string Decrypt(string stringToDecrypt)
        {
            try
            {
                if (string.IsNullOrEmpty(stringToDecrypt))
                    return "";

                // This reverses the '@' substitution from Encrypt before the text is
                // Base64-decoded.
                stringToDecrypt = stringToDecrypt.Replace("@", "+");
                byte[] IV = { 10, 20, 30, 40, 50, 60, 70, 80 };
                byte[] key = System.Text.Encoding.UTF8.GetBytes(CryptoKey);
                Array.Resize(ref key, 8);
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] inputByteArray = Convert.FromBase64String(stringToDecrypt);

                MemoryStream outputStream = new MemoryStream();
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(outputStream, des.CreateDecryptor(key, IV), System.Security.Cryptography.CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();

                return System.Text.Encoding.UTF8.GetString(outputStream.ToArray());

            }
            catch
            {
                // Any failure, such as bad Base64, a wrong key or bad padding, returns the same ""
                // as empty input instead of throwing.
                return "";
            }
        }

        #endregion
        /// <summary>
        /// These fields are private and never assigned anywhere in the class, so the constructor's
        /// check depends only on these initial values.
        /// </summary>
        private static bool IsAllocMem64 = true;
        private static bool m_bSuppressMemoryCheck = true;
    }
}
