/*
 * Hashes strings and files into hex text. HashStringSHA1 puts the UTF-8 salt bytes in front of the
 * UTF-8 input bytes and hashes them with SHA-1, while GetMD5HashFromFile hashes a whole file with
 * MD5. The two methods format their output differently, so their strings cannot be compared with
 * each other.
 */
namespace ELLEDEX.Monitor.Installer.Helpers
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    static class EncryptionHelper
    {
        /// <summary>
        /// The provider is disposed as soon as ComputeHash returns, so each call makes its own
        /// SHA-1 instance.
        /// </summary>
        public static string HashStringSHA1(string value, string salt)
        {
            using (var sha1 = new SHA1CryptoServiceProvider()) return ComputeHash(value, salt, sha1);
        }
 
        private static string ComputeHash(string input, string saltString, HashAlgorithm algorithm)
        {
            Byte[] bytesOfInput = System.Text.Encoding.UTF8.GetBytes(input);
            Byte[] bytesOfSalt = System.Text.Encoding.UTF8.GetBytes(saltString);

            //Create Byte array of password with salt
            Byte[] bytesofPasswordWithSaltCombined = new Byte[bytesOfSalt.Length + bytesOfInput.Length];
            // The salt comes first. For example, salt "ab" with input "c" gives the bytes of
            // "abc", so swapping the two arguments changes the hash.
            for (int i = 0; i < bytesOfSalt.Length; i++)
            {
                bytesofPasswordWithSaltCombined[i] = bytesOfSalt[i];
            }
            for (int i = 0; i < bytesOfInput.Length; i++)
            {
                bytesofPasswordWithSaltCombined[bytesOfSalt.Length + i] =
                    bytesOfInput[i];
            }

            // Hash the salted password, and convert it to a string
            Byte[] bytesHashed = algorithm.ComputeHash(bytesofPasswordWithSaltCombined);
            // BitConverter.ToString writes uppercase hex pairs joined by hyphens, such as
            // "0A-FF-...". A 20-byte SHA-1 hash therefore becomes 59 characters.
            return BitConverter.ToString(bytesHashed);
        }

        public static string GetMD5HashFromFile(string fileName)
        {
            // The file is opened read-only and all of its contents are hashed through the stream.
            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            byte[] retVal = md5Hasher.ComputeHash(file);
            file.Close();
            md5Hasher.Dispose();

            var sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            // "x2" gives lowercase hex, so the result is 32 lowercase hex characters.
            return sb.ToString();
        }
    }
}
