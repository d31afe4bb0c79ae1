/*
 * Keeps short lists of strings as newline-joined UTF-8 text under AES, and can also encrypt or
 * decrypt whole files the same way. Each encryption builds its key afresh from a fixed passphrase
 * and salt, together with a new random IV, and writes the 16-byte IV in front of the ciphertext,
 * which decryption reads back first. Each Get and Save pair shares the field order in its
 * signature, so the reader and the writer must agree on it.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SongViewer
{
    // Licence, user and mail-queue files, AES-encrypted under Utilities.licenseDataPath.
    public static class Cryptography
    {
        private static readonly ILog LogThis = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string Passphrase = "CRYPTOGRAPHY-KEY-PLACEHOLDER";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("CRYPTOGRAPHY-SALT-PLACEHOLDER");

        private static string LicenseFile => Path.Combine(Utilities.licenseDataPath, "License.bin");
        private static string UserFile => Path.Combine(Utilities.licenseDataPath, "User.bin");

        // Key, licence type, expiry date; null when nothing is saved.
        public static List<string> Get_LicenseData()
        {
            return Read_Lines(LicenseFile);
        }

        public static void Save_LicenseData(string key, string type, string expiryDate)
        {
            Write_Lines(LicenseFile, key, type, expiryDate);
        }

        /// <summary>
        /// Same as Save_LicenseData, but any failure is logged and reported as false instead of
        /// thrown.
        /// </summary>
        public static bool TrySave_LicenseData(string key, string type, string expiryDate)
        {
            try
            {
                Save_LicenseData(key, type, expiryDate);
                return true;
            }
            catch (Exception ex)
            {
                LogThis.Error("Unable to save licence data.", ex);
                return false;
            }
        }

        // Email, user name, full name; null when nothing is saved.
        public static List<string> Get_UserData()
        {
            return Read_Lines(UserFile);
        }

        public static void Save_UserData(string email, string userName, string fullName)
        {
            Write_Lines(UserFile, email, userName, fullName);
        }

        /// <summary>
        /// File.Delete ignores a missing file but throws if the folder itself is missing.
        /// </summary>
        public static void Delete_Licensing_Files()
        {
            File.Delete(LicenseFile);
            File.Delete(UserFile);
        }

        public static void Encrypt_File(string inputPath, string outputPath)
        {
            File.WriteAllBytes(outputPath, Encrypt(File.ReadAllBytes(inputPath)));
        }

        public static void Decrypt_File(string inputPath, string outputPath)
        {
            File.WriteAllBytes(outputPath, Decrypt(File.ReadAllBytes(inputPath)));
        }

        private static List<string> Read_Lines(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            // Save_LicenseData("K", "", "D") reads back as ["K", "", "D"]; a value holding a
            // newline would come back split into extra entries.
            return Encoding.UTF8.GetString(Decrypt(File.ReadAllBytes(path))).Split('\n').ToList();
        }

        private static void Write_Lines(string path, params string[] lines)
        {
            // File.WriteAllBytes does not create folders, so the folder is made first.
            Directory.CreateDirectory(Utilities.licenseDataPath);
            File.WriteAllBytes(path, Encrypt(Encoding.UTF8.GetBytes(string.Join("\n", lines))));
        }

        private static byte[] Encrypt(byte[] plain)
        {
            using (Aes aes = Create_Aes())
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                // Aes.Create defaults to CBC with PKCS7 padding: 20 plain bytes pad to 32, giving
                // 48 bytes with the IV.
                return aes.IV.Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            }
        }

        private static byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Create_Aes())
            {
                // Replaces the random IV that Create_Aes made with the stored one.
                aes.IV = data.Take(16).ToArray();
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 16, data.Length - 16);
                }
            }
        }

        private static Aes Create_Aes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(Passphrase, Salt, 10000))
            {
                // Changing the passphrase, salt, iteration count or key length makes every saved
                // file unreadable.
                aes.Key = derived.GetBytes(32);
            }
            aes.GenerateIV();
            return aes;
        }
    }
}
