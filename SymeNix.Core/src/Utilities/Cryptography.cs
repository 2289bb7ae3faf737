/*
 * Provides reversible TripleDES encryption of strings to Base64, two one-way password encodings,
 * and builders of SQL Server expressions that encrypt or decrypt a column with a symmetric key.
 * EncryptData and DecryptData derive the same Key and IV, so each reverses the other, and both run
 * their bytes through Transform.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace SymeNix.Core.Utilities
{
    public static class Cryptography
    {
        public static String EncryptData(String Password)
        {
            TripleDESCryptoServiceProvider CryptoProvider = new TripleDESCryptoServiceProvider();
            UTF8Encoding UTF8 = new UTF8Encoding();
            byte[] Key = System.Text.Encoding.UTF8.GetBytes("CHANGE_ME_KEY_16");
            byte[] IV = System.Text.Encoding.UTF8.GetBytes("CHANGE_ME_KEY_16");
            return System.Convert.ToBase64String(Transform(UTF8.GetBytes(Password),CryptoProvider.CreateEncryptor(Key, IV)));
        }

        public static String DecryptData(String Password)
        {
            TripleDESCryptoServiceProvider CryptoProvider = new TripleDESCryptoServiceProvider();
            UTF8Encoding UTF8 = new UTF8Encoding();
            byte[] Key = System.Text.Encoding.UTF8.GetBytes("CHANGE_ME_KEY_16");
            byte[] IV = System.Text.Encoding.UTF8.GetBytes("CHANGE_ME_KEY_16");
            byte [] InputByteArray = Transform(System.Convert.FromBase64String(Password), CryptoProvider.CreateDecryptor(Key, IV));
            return UTF8.GetString(InputByteArray);
        }

        private static byte[] Transform(byte[] input,ICryptoTransform cryptoTransform)
        {
            MemoryStream memStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memStream,cryptoTransform, CryptoStreamMode.Write);
            cryptoStream.Write(input, 0, input.Length);
            // FlushFinalBlock pads and writes the last block; reading the stream before this call
            // would lose the trailing bytes.
            cryptoStream.FlushFinalBlock();
            memStream.Position = 0;
            byte[] result = memStream.ToArray();
            memStream.Close();
            cryptoStream.Close();
            return result;
        }

        public static String CodificaPasswordNew(string password)
        {
            HashAlgorithm sha256 = null;
            string result = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(password))
                {
                    //Codifica del valore in un hash a 256 bit
                    sha256 = new SHA256CryptoServiceProvider();
                    // Input is trimmed before hashing, and null or whitespace input skips hashing
                    // and returns an empty string.
                    byte[] sha256bytes = sha256.ComputeHash(new UTF8Encoding().GetBytes(password.Trim()));

                    //Codifica in HEX del valore calcolato
                    for (int i = 0; i < sha256bytes.Length; i++)
                    {
                        // X2 gives two uppercase hex digits per byte, so the 32-byte SHA-256
                        // digest becomes 64 characters.
                        result += sha256bytes[i].ToString("X2");
                    }
                }
            }
            finally
            {
                if (sha256 != null)
                {
                    sha256.Dispose();
                    sha256 = null;
                }
            }

            return result;
        }

        public static String CodificaPasswordOld(String password)
        {
            //Codifica di default del sistema <OBSOLETE>
            String nuovaPassword = password.ToUpper().Trim();
            String PasswordCifrata = "";
            char p;
            int lunghezza = nuovaPassword.Length;
            for (int i = 1; i <= lunghezza; i++)
            {
                p = System.Convert.ToChar(nuovaPassword.Substring(0, 1));
                nuovaPassword = nuovaPassword.Substring(1, nuovaPassword.Length - 1);
                // Each uppercased character code is shifted by 5 plus its 1-based position: "AB"
                // becomes 65+6=71 'G' and 66+7=73 'I', giving "GI". Codes outside 1..255 become
                // 42.
                int c = System.Convert.ToInt32(p) + 5 + i;
                if (c < 1 || c > 255)
                    c = 42;
                p = System.Convert.ToChar(c);
                PasswordCifrata = PasswordCifrata + p;
            }
            return PasswordCifrata;
        }

        public static String GetDecryptedDbField(String Field, String DbType)
        {
            // Builds a DecryptByKey expression whose authenticator is the SHA1 hash of the row's
            // IdAna, matching GetEncriptedDbField, and converts the result to DbType. SQL Server
            // needs the symmetric key opened in the session.
            return String.Format("CONVERT({1},DecryptByKey({0}, 1 ,HashBytes('SHA1', CONVERT(varbinary, IdAna))))", Field, DbType);
        }

        public static String GetEncriptedDbField(String Field)
        {
            // Field names the SQL parameter (@Field). Its value is cast to varbinary(128) and
            // encrypted with the AnagDati_CryptKey key, bound to IdAna.
            return String.Format("EncryptByKey(Key_GUID('AnagDati_CryptKey'), Convert(Varbinary(128),@{0}), 1, HashBytes('SHA1', CONVERT( varbinary , IdAna)))", Field);
        }
    }
}
