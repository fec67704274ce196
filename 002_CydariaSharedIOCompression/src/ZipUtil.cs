using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Cydaria.Shared.Utilities;
using Ionic.Zlib;

namespace Cydaria.Shared.IO.Compression
{
    /// <summary>
    /// Zips/unzips a file or a directory.
    /// DotNetZip library used
    /// </summary>
    public class ZipUtil : CydariaBase
    {
        #region public methods

        /// <summary>
        /// Zips the files found recursively in the specified directory
        /// </summary>
        /// <param name="inputFolderPath">The directory of files/folders to be zipped</param>
        public void ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
        {
            // The default compression level is 5, the same default used by the list-of-files
            // overload.
            ZipFiles(inputFolderPath, outputPathAndFile, password, 5);
        }

        /// <summary>
        /// Zips the files found recursively in the specified directory
        /// </summary>
        /// <param name="inputFolderPath">The directory of files/folders to be zipped</param>
        public void ZipFiles(string inputFolderPath, string outputPathAndFile, string password, int compressionLevel)
        {
            // get the file list
            string[] filenames = GenerateFileList(inputFolderPath);
            ZipFiles(filenames, outputPathAndFile, password, compressionLevel, inputFolderPath);
        }

        /// <summary>
        /// Zip a list of files
        /// </summary>
        /// <param name="filesToZip">array of files to zip</param>
        public void ZipFiles(string[] filesToZip, string outputPathAndFile, string password)
        {
            ZipFiles(filesToZip, outputPathAndFile, password, 5);
        }

        /// <summary>
        /// Zip a list of files
        /// </summary>
        /// <param name="filesToZip">array of files to zip</param>
        /// <param name="rootFolder">folder the files lie in; when given, entries keep their paths relative to it</param>
        public void ZipFiles(string[] filesToZip, string outputPathAndFile, string password, int compressionLevel, string rootFolder = null)
        {
            // lets firstly check all files exist
            foreach (string f in filesToZip)
            {
                if (!f.EndsWith("/") && !File.Exists(f))
                {
                    throw new FileNotFoundException("File not found : " + f, f);
                }
            }

            // Every stream is opened before zipping starts and stays open until the archive is
            // saved, because ZipFile reads entry data only at Save.
            Dictionary<string, Stream> filesAndStreams = new Dictionary<string, Stream>();
            foreach (string f in filesToZip)
            {
                // Entries ending in "/" come from GenerateFileList marking an empty directory.
                // Such a path has no file content, so the check above and this loop skip it.
                if (!f.EndsWith("/"))
                {
                    FileInfo fileInfo = new FileInfo(f);
                    FileStream fs = File.OpenRead(f);
                    // Entries are keyed by the path relative to the root folder when one is given,
                    // so a zipped folder keeps its structure; otherwise by bare file name. Two
                    // listed files with the same bare name then make Add throw an
                    // ArgumentException, and the streams already opened are not closed.
                    filesAndStreams.Add(rootFolder == null ? fileInfo.Name : f.Substring(rootFolder.Length).TrimStart('\\', '/'), fs);
                }
            }

            try
            {
                ZipFiles(filesAndStreams, outputPathAndFile, password, compressionLevel);
            }
            finally
            {
                // The streams are closed even if zipping fails, so the source files are not left
                // locked.
                foreach (KeyValuePair<string, Stream> kvItem in filesAndStreams)
                {
                    kvItem.Value.Close();
                }
            }
        }

        /// <summary>
        /// Zip a list of named streams
        /// </summary>
        /// <param name="filesToZip">dictionary of filenames and streams to zip</param>
        public void ZipFiles(Dictionary<string, Stream> filesToZip, string outputPathAndFile, string password, int compressionLevel)
        {
            // make sure dir exists
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(outputPathAndFile))))
            {
                // The parent folder is not created. A caller must ensure it exists, otherwise the
                // call fails here before any existing output file is deleted.
                throw new DirectoryNotFoundException("Directory not found : " + outputPathAndFile);
            }

            // delete file if exists
            if (File.Exists(outputPathAndFile))
            {
                // The old file is removed so the new archive is built from scratch rather than
                // merged with old entries.
                File.Delete(outputPathAndFile);
            }

            // we've got what we need, lets zip
            using (ZipFile zip = new ZipFile(outputPathAndFile))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                // set compression
                if (compressionLevel >= 0 && compressionLevel <= 9)
                {
                    // Values from 0 to 9 map directly to the DotNetZip levels. Any value outside
                    // that range keeps the library default instead of throwing.
                    zip.CompressionLevel = (CompressionLevel)compressionLevel;
                }

                foreach (KeyValuePair<string, Stream> kvItem in filesToZip)
                {
                    // A later entry with an existing name replaces the earlier one instead of
                    // making AddEntry throw on a duplicate name.
                    if (zip.ContainsEntry(kvItem.Key))
                    {
                        zip.RemoveEntry(kvItem.Key);
                    }
                    zip.AddEntry(kvItem.Key, kvItem.Value);
                }
                // Save reads the source streams at this point, so they must still be open and
                // positioned where their data starts.
                zip.Save();
            }
        }

        /// <summary>
        /// Zip a list of named streams
        /// </summary>
        /// <param name="filesToZip">dictionary of filenames and streams to zip</param>
        public static Stream ZipStream(Dictionary<string, Stream> filesToZip, string password, int compressionLevel)
        {
            // The returned stream is owned by the caller and is left positioned at its end after
            // Save. Callers should rewind it before reading.
            MemoryStream outputStream = new MemoryStream();

            using (ZipFile zip = new ZipFile())
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                // set compression
                if (compressionLevel >= 0 && compressionLevel <= 9)
                {
                    zip.CompressionLevel = (CompressionLevel)compressionLevel;
                }

                foreach (KeyValuePair<string, Stream> kvItem in filesToZip)
                {
                    if (zip.ContainsEntry(kvItem.Key))
                    {
                        zip.RemoveEntry(kvItem.Key);
                    }
                    zip.AddEntry(kvItem.Key, kvItem.Value);
                }
                // Source streams are read here, from their current positions. They are not
                // rewound.
                zip.Save(outputStream);
            }

            return outputStream;
        }       


        /// <summary>
        /// Zips a directory recursing down into child directories
        /// </summary>
        /// <param name="directoryToZip">directory to ZIP</param>        
        public void ZipDirectory(DirectoryInfo directoryToZip, string outputPathAndFile, string password, int compressionLevel)
        {
            // make sure the directory exists
            if (!directoryToZip.Exists)
            {
                throw new DirectoryNotFoundException("Directory not found : " + directoryToZip.FullName);
            }

            // delete file if exists
            if (File.Exists(outputPathAndFile))
            {
                File.Delete(outputPathAndFile);
            }

            // we've got what we need, lets zip
            using (ZipFile zip = new ZipFile(outputPathAndFile))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                // set compression 
                if (compressionLevel >= 0 && compressionLevel <= 9)
                {
                    zip.CompressionLevel = (CompressionLevel)compressionLevel;
                }

                // AddDirectory adds the folder's contents recursively, with paths relative to the
                // folder.
                zip.AddDirectory(directoryToZip.FullName);
                zip.Save();
            }
        }      

        /// <summary>
        /// Adds the specifed file to the specifed ZIP attachment
        /// </summary>
        /// <param name="zipFilePath">the path to the ZIP file</param>
        /// <param name="fileToAddPath">the path to the file to be added</param>
        public static void AddFileToZip(string zipFilePath, string fileToAddPath, string password)
        {
            FileInfo fiZip = new FileInfo(zipFilePath);
            FileInfo fiFile = new FileInfo(fileToAddPath);
            
            if (!fiZip.Exists || !fiFile.Exists)
            {
                // The message always names the zip path, even when it is the file being added that
                // is missing.
                throw new FileNotFoundException("File not found : " + fiZip.FullName, fiZip.FullName);
            }

            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    // When a password is set before adding, the new entry is encrypted with it.
                    // Existing entries keep whatever protection they already have.
                    zip.Password = password;
                }

                // remove if file exists
                if (zip.ContainsEntry(fileToAddPath))
                {
                    zip.RemoveEntry(fileToAddPath);
                }

                // add file
                zip.AddFile(fileToAddPath);

                zip.Save();
            }
        }

        /// <summary>
        /// Adds the specifed file to the specifed ZIP attachment
        /// </summary>
        /// <param name="zipFilePath">the path to the ZIP file</param>
        /// <param name="streamDataToAdd">the data of the file to be added</param>
        public static void AddFileToZip(string zipFilePath, Stream streamDataToAdd, string fileName, string password)
        {
            FileInfo fiZip = new FileInfo(zipFilePath);

            // just in case
            streamDataToAdd.Position = 0;

            if (!fiZip.Exists)
            {
                throw new FileNotFoundException("File not found : " + fiZip.FullName, fiZip.FullName);
            }

            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                // remove if file exists
                if (zip.ContainsEntry(fileName))
                {
                    zip.RemoveEntry(fileName);
                }

                // add file
                zip.AddEntry(fileName, streamDataToAdd);

                zip.Save();
            }
        }

        /// <summary>
        /// Unzip a file
        /// </summary>
        /// <param name="zipPathAndFile">file to unzip</param>
        /// <param name="outputFolder">the directory to unpack to</param>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            using (ZipFile zip = ZipFile.Read(zipPathAndFile))
            {
                // set password
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                foreach (ZipEntry e in zip)
                {
                    // Every entry is checked before it is written, so the first entry that escapes
                    // the output folder stops extraction. Files extracted before it are left in
                    // place.
                    EnsureEntryWithinFolder(e, outputFolder);
                    // Existing files are replaced without warning.
                    e.Extract(outputFolder, ExtractExistingFileAction.OverwriteSilently);
                }
            }

            // optionally delete zip file
            if (deleteZipFile)
            {
                // The archive is deleted only after the ZipFile has been disposed, which releases
                // its handle.
                File.Delete(zipPathAndFile);
            }

        }

        /// <summary>
        /// Selectively extracts one file from a zip file and writes it to an indicated output directory.
        /// </summary>
        public static void UnzipSingleFile(string zipFilePath, string individualFileName, string outputPath, string password, bool deleteZipFile, bool caseSensitive)
        {
            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                // The loop does not stop at the first match. Every entry that matches, for example
                // names differing only by case, is extracted, and a later match overwrites an
                // earlier one.
                foreach (ZipEntry e in zip)
                {
                    bool matches = false;

                    if (caseSensitive)
                    {
                        if (e.FileName == individualFileName)
                        {
                            matches = true;
                        }
                    }
                    else if (e.FileName.ToLower() == individualFileName.ToLower())
                    {
                        matches = true;
                    }

                    if (matches)
                    {
                        EnsureEntryWithinFolder(e, outputPath);
                        e.Extract(outputPath, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }

            // optionally delete zip file
            if (deleteZipFile)
            {
                File.Delete(zipFilePath);
            }

        }

        public static MemoryStream UnzipFileToStream(string zipFilePath, string unzipFileName, string password)
        {
            MemoryStream outputStream = new MemoryStream();

            using (ZipFile zip = ZipFile.Read(zipFilePath))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                foreach (ZipEntry entry in zip)
                {
                    // Matching always ignores case here. All matching entries are written one
                    // after another into the same stream, and if none match the stream is empty.
                    if (entry.FileName.ToLower() == unzipFileName.ToLower())
                    {
                        entry.Extract(outputStream);
                    }
                }                
            }

            // The returned stream is left positioned at its end, so callers should rewind it
            // before reading.
            return outputStream;
        }

        public static MemoryStream UnzipFileToStream(Stream zipStream, string unzipFileName, string password)
        {
            // just in case
            zipStream.Position = 0;

            MemoryStream outputStream = new MemoryStream();

            using (ZipFile zip = ZipFile.Read(zipStream))
            {
                // set password if supplied
                if (!string.IsNullOrEmpty(password))
                {
                    zip.Password = password;
                }

                foreach (ZipEntry entry in zip)
                {
                    if (entry.FileName.ToLower() == unzipFileName.ToLower())
                    {
                        entry.Extract(outputStream);
                    }
                }
            }

            return outputStream;
        }
        

        /// <summary>
        /// Get list of zipped files
        /// </summary>
        public static IEnumerable<string> ListFiles(string zipFilePath, string password)
        {
            FileStream fs = File.OpenRead(zipFilePath);

            // The list is fully built before this returns, so closing the file stream afterwards
            // is fine. If reading throws, the stream is not closed.
            IEnumerable<string> result = ListFiles(fs, password);
            
            // close down the stream
            fs.Close();            

            return result;
        }

        /// <summary>
        /// Get list of zipped files
        /// </summary>
        public static IEnumerable<string> ListFiles(Stream zipStream, string password)
        {
            // just in case
            zipStream.Position = 0;

            List<string> result = new List<string>();

            // No password is set because names can be read without decrypting, so the password
            // parameter goes unused.
            using (ZipFile zip = ZipFile.Read(zipStream))
            {
                foreach (ZipEntry entry in zip)
                {
                    result.Add(entry.FileName);
                }
            }

            return result;
        }        

        #endregion

        #region private methods

        /// <summary>
        /// Makes sure the entry resolves to a location inside the output folder
        /// </summary>
        private static void EnsureEntryWithinFolder(ZipEntry entry, string outputFolder)
        {
            // Entry names are resolved against the absolute output folder so that names containing
            // ".." or rooted paths are caught. A null or empty folder means the current directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(outputFolder) ? "." : outputFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string targetFull = Path.GetFullPath(Path.Combine(baseFull, entry.FileName))
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            // The comparison ignores case and appends a separator before the prefix test, so a
            // sibling like "out2" does not pass as being inside "out". An entry resolving exactly
            // to the folder itself is allowed.
            if (!string.Equals(targetFull, baseFull, StringComparison.OrdinalIgnoreCase)
                && !targetFull.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Entry is outside the target directory : " + entry.FileName);
            }
        }

        /// <summary>
        /// Recurses the specified dir to get a file/folder string list to zip
        /// </summary>
        /// <param name="Dir"></param>
        /// <returns>An array of filenames and paths</returns>
        private static string[] GenerateFileList(string Dir)
        {
            List<string> files = new List<string>();
            bool Empty = true;
            foreach (string file in Directory.GetFiles(Dir))
            {
                // all files
                files.Add(file);
                Empty = false;
            }

            // A folder with no files and no subfolders is added as "path/" so that it can still be
            // represented. A folder with only subfolders is represented by those subfolders alone.
            if (Empty)
            {
                if (Directory.GetDirectories(Dir).Length == 0)
                {
                    // if directory is completely empty, add it
                    files.Add(Dir + "/");
                }
            }

            // Subfolders are listed again rather than reusing the earlier GetDirectories call. The
            // order is this folder's files first, then depth-first through the subfolders.
            foreach (string subDir in Directory.GetDirectories(Dir))
            {
                // recursive
                foreach (string path in GenerateFileList(subDir))
                {
                    files.Add(path);
                }
            }

            return files.ToArray();
        }

        #endregion
    }
}
