/*
 * Handles file and folder work on top of System.IO. Deleting and rewriting go through
 * MakeReadWrite first, so read-only files and folder contents can still be removed or replaced.
 * Write deletes the old file and creates a new one instead of overwriting it in place. Read and
 * Write both use UTF-8, and ReplaceInFile chains them into a read, replace and write cycle that is
 * retried when it fails. The path helpers treat the backslash as the only separator.
 */
namespace ELLEDEX.Monitor.Installer.Helpers
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Provides methods for accessing and working with files.
    /// </summary>
    public static class IOOperations
    {
        public static bool FileExists(string fileName)
        {
            return File.Exists(fileName);
        }

        /// <summary>
        /// A missing file reports true, the same as a read-only one.
        /// </summary>
        public static bool FileIsReadOnly(string fileName)
        {
            if (!FileExists(fileName)) return true;
            return (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
        }

        /// <summary>
        /// The read-only bit is cleared first because File.Delete throws
        /// UnauthorizedAccessException on a read-only file. A missing file is skipped without
        /// error.
        /// </summary>
        public static void Delete(string fileName)
        {
            if (!File.Exists(fileName)) return;
            MakeReadWrite(fileName);
            File.Delete(fileName);
        }

        /// <summary>
        /// Directory.GetFiles is called without a search option, so only files directly inside path
        /// are matched. For example, "*.log" removes every log file there, including read-only
        /// ones, but none in subfolders.
        /// </summary>
        public static void DeleteFiles(string path, string searchPattern)
        {
            // get all the files in the given path
            foreach (string file in Directory.GetFiles(path, searchPattern))
            {
                Delete(file);
            }
        }

        /// <summary>
        /// Both attribute helpers change only the ReadOnly bit and keep the other attributes. They
        /// set it with OR and clear it with AND of its complement. A missing file throws a plain
        /// Exception.
        /// </summary>
        public static void MakeReadOnly(string fileName)
        {
            if (!File.Exists(fileName)) throw new Exception("File not found");
            var fileInfo = new FileInfo(fileName);
            fileInfo.Attributes = fileInfo.Attributes | FileAttributes.ReadOnly;
        }

        public static void MakeReadWrite(string fileName)
        {
            if (!File.Exists(fileName)) throw new Exception("File not found");
            var fileInfo = new FileInfo(fileName);
            fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
        }

        /// <summary>
        /// Loads the whole file into a single byte array and decodes it as UTF-8. A leading
        /// byte-order mark is not stripped; it stays in the text as a U+FEFF character.
        /// </summary>
        public static string Read(string fileName)
        {
            if (!File.Exists(fileName)) throw new Exception("File not found");
            FileStream fileStream = null;
            try
            {
                fileStream = File.OpenRead(fileName);
                var fileContent = new byte[fileStream.Length];
                fileStream.Read(fileContent, 0, Convert.ToInt32(fileStream.Length));
                return new UTF8Encoding().GetString(fileContent);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        public static void Write(string fileName, string fileContent)
        {
            // Delete runs first so that an existing read-only file does not make File.Create fail.
            // GetBytes writes no byte-order mark.
            Delete(fileName);
            FileStream fileStream = null;
            try
            {
                fileStream = File.Create(fileName);
                var content = new UTF8Encoding().GetBytes(fileContent);
                fileStream.Write(content, 0, content.Length);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        public static void Write(string fileName, TextWriter textWriter)
        {
            Delete(fileName);
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                var streamWriter = new StreamWriter(fileStream, new UTF8Encoding());
                // StreamWriter.Write(object) writes textWriter.ToString(), so for a StringWriter
                // this saves the text it has collected.
                streamWriter.Write(textWriter);
                // Only the FileStream is disposed, so without this Flush any text still buffered
                // in the StreamWriter would never reach the file.
                streamWriter.Flush();
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        #region Path operations

        /// <summary>
        /// "C:\Temp" becomes "C:\Temp\". A path that already ends in a backslash is returned
        /// unchanged, and an empty string stays empty.
        /// </summary>
        public static string CorrectPath(string path)
        {
            if (path.Length == 0) return path;
            if (path.Substring(path.Length - 1, 1) != @"\") return path + @"\";
            return path;
        }

        /// <summary>
        /// Keeps everything up to and including the last backslash, so "C:\a\b.txt" gives "C:\a\".
        /// Text with no backslash gives an empty string.
        /// </summary>
        public static string ExtractPath(string fileNameAndPath)
        {
            if (fileNameAndPath.Length == 0) return fileNameAndPath;
            if (fileNameAndPath.IndexOf(@"\", StringComparison.Ordinal) < 0) return "";
            int lastIndex = fileNameAndPath.LastIndexOf(@"\", StringComparison.Ordinal);
            return fileNameAndPath.Substring(0, lastIndex) + @"\";
        }

        /// <summary>
        /// Returns the text after the last backslash, so "C:\a\b.txt" gives "b.txt". Both "C:\a\"
        /// and a name with no backslash give an empty string.
        /// </summary>
        public static string ExtractFileName(string fileNameAndPath)
        {
            if (fileNameAndPath.Length == 0) return fileNameAndPath;
            if (fileNameAndPath.IndexOf(@"\", StringComparison.Ordinal) < 0) return "";
            int lastIndex = fileNameAndPath.LastIndexOf(@"\", StringComparison.Ordinal);
            if (fileNameAndPath.Length <= lastIndex) return "";
            return fileNameAndPath.Substring(lastIndex + 1);
        }

        /// <summary>
        /// Any exception from Directory.Exists is caught and reported as false, so CreateFolder and
        /// DeleteFolder treat such a path as absent.
        /// </summary>
        public static bool FolderExist(string path)
        {
            try
            {
                return Directory.Exists(path);
            }
            catch
            {
                return false;
            }
        }

        public static void CreateFolder(string path)
        {
            if (FolderExist(path)) return;
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// The contents are made read-write first because Directory.Delete fails on read-only
        /// files. With recursive set to false, a folder that is not empty still throws.
        /// </summary>
        public static void DeleteFolder(string path, bool recursive)
        {
            if (!FolderExist(path)) return;
            MakeFolderContentReadWrite(path);
            Directory.Delete(path, recursive);
        }

        /// <summary>
        /// Walks the subfolders depth-first before clearing the read-only bit on the files at each
        /// level. The folders' own attributes are left as they are.
        /// </summary>
        public static void MakeFolderContentReadWrite(string path)
        {
            if (!FolderExist(path)) return;
            foreach (string folderPath in Directory.GetDirectories(path))
            {
                MakeFolderContentReadWrite(folderPath);
            }
            foreach (string filePath in Directory.GetFiles(path))
            {
                MakeReadWrite(filePath);
            }
        }

        #endregion
        
        /// <summary>
        /// Produces the same 32-character lowercase hex form as
        /// EncryptionHelper.GetMD5HashFromFile. The finally block disposes both the stream and the
        /// hasher, even when hashing throws.
        /// </summary>
        public static string CalculateMD5(string fileName)
        {
            FileStream fileStream = null;
            MD5 md5 = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                md5 = new MD5CryptoServiceProvider();
                var computedHash = md5.ComputeHash(fileStream);
                var hashString = new StringBuilder();
                foreach (var hash in computedHash)
                {
                    hashString.Append(hash.ToString("x2"));
                }
                return hashString.ToString();
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }

                if (md5 != null)
                {
                    md5.Dispose();
                }
            }
        }

        /// <summary>
        /// A missing file throws FileNotFoundException once, before the retry loop starts. Any
        /// failure inside the loop is retried.
        /// </summary>
        public static void ReplaceInFile(this string fileName, string token, string data)
        {
            if (!FileExists(fileName))
            {
                throw new FileNotFoundException();
            }

            int attempts = 0;
            while (true)
            {
                try
                {
                    // Replaces every ordinal match of token with data, then rewrites the whole
                    // file through Write.
                    Write(fileName, Read(fileName).Replace(token, data));
                    break;
                }
                catch
                {
                    // Each failure sleeps 500 ms before it is counted. Five failed tries therefore
                    // take five sleeps, about 2.5 s, before the last exception is rethrown. A
                    // success on any try leaves the loop.
                    System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(500));
                    if (++attempts >= 5)
                    {
                        throw;
                    }
                }
            }
        }
    }
}
