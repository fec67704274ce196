/*
 * Builds, updates, lists and extracts zip archives through the Ionic.Zip library, working with
 * files, directories and in-memory streams. The folder and file-list overloads of ZipFiles narrow
 * down to the dictionary overload, which maps entry names to open streams and writes them to disk.
 * Stream-taking methods copy non-seekable input into a MemoryStream through ConvertToMemoryStream
 * and CopyStream, rewind it, and dispose only that copy. Returned streams are rewound to position
 * 0 and belong to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace Cydaria.HolebaseSI.Manager.Common
{
	public class ZipUtil
	{
		#region public methods

		public void ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
		{
			// Compression level 5 is the default for the overloads that take no level.
			ZipFiles(inputFolderPath, outputPathAndFile, password, 5);
		}

		public void ZipFiles(string inputFolderPath, string outputPathAndFile, string password, int compressionLevel)
		{
			string[] filenames = GenerateFileList(inputFolderPath); //generate file list
			ZipFiles(filenames, outputPathAndFile, password, compressionLevel, inputFolderPath);
		}

		public void ZipFiles(string[] filesToZip, string outputPathAndFile, string password)
		{
			ZipFiles(filesToZip, outputPathAndFile, password, 5);
		}

		public void ZipFiles(string[] filesToZip, string outputPathAndFile, string password, int compressionLevel, string rootFolder = null)
		{
			foreach (string file in filesToZip)
			{
				// Every path is checked before any stream is opened, so a missing file throws
				// without leaving open handles. Paths ending in "/" are the empty-directory
				// markers from GenerateFileList and are neither checked nor opened.
				if (!file.EndsWith("/") && !File.Exists(file))
				{
					throw new FileNotFoundException("File not found : " + file, file);
				}
			}

			Dictionary<string, Stream> filesToZipStreams = new Dictionary<string, Stream>();
			foreach (string file in filesToZip)
			{
				if (!file.EndsWith(("/")))
				{
					FileInfo fi = new FileInfo(file);
					FileStream fs = File.OpenRead(file);
					// With rootFolder "C:\data" and file "C:\data\sub\a.txt", Substring(7) gives
					// "\sub\a.txt" and TrimStart gives the entry name "sub\a.txt". Without a root,
					// only the bare file name is used, so two files with the same name in
					// different folders make Dictionary.Add throw.
					filesToZipStreams.Add(rootFolder == null ? fi.Name : file.Substring(rootFolder.Length).TrimStart('\\', '/'), fs); //keep paths relative to the root folder when one is given
				}
			}

			// The finally block closes every opened stream even when building or saving the
			// archive throws.
			try
			{
				ZipFiles(filesToZipStreams, outputPathAndFile, password, compressionLevel);
			}
			finally
			{
				// cleanup the streams
				foreach (KeyValuePair<string, Stream> entry in filesToZipStreams)
				{
					entry.Value.Close();
				}
			}
		}

		public void ZipFiles(Dictionary<string, Stream> filesToZip, string outputPathAndFile, string password, int compressionLevel)
		{
			if (!Directory.Exists(Path.GetDirectoryName(outputPathAndFile)))
			{
				throw new DirectoryNotFoundException("Directory not found : " + outputPathAndFile);
			}

			if (File.Exists(outputPathAndFile))
			{
				File.Delete(outputPathAndFile);
			}

			using (ZipFile zip = new ZipFile(outputPathAndFile))
			{
				if (!string.IsNullOrEmpty(password)) { zip.Password = password; }

				// A level outside 0 to 9 is ignored and the library's default level stays in
				// effect.
				if (compressionLevel >= 0 && compressionLevel <= 9)
				{
					zip.CompressionLevel = (Ionic.Zlib.CompressionLevel)compressionLevel; //set compression level - 0, 1, 3, 5, 7 or 9
				}

				foreach (KeyValuePair<string, Stream> file in filesToZip)
				{
					if (zip.ContainsEntry(file.Key))
					{
						zip.RemoveEntry(file.Key);
					}
					// The archive reads each stream when Save runs, not here, so the streams must
					// stay open until Save returns.
					zip.AddEntry(file.Key, file.Value);

				}
				zip.Save();
			}
		}

		/// <summary>
		/// Builds the archive entirely in memory. The input streams are read but left open for the
		/// caller to close.
		/// </summary>
		public static Stream ZipStream(Dictionary<string, Stream> filesToZip, string password, int compressionLevel)
		{
			MemoryStream finalStream = new MemoryStream();
			using (ZipFile zip = new ZipFile())
			{
				if (!string.IsNullOrEmpty(password))
				{
					zip.Password = password;
				}

				if (compressionLevel >= 0 && compressionLevel <= 9)
				{
					zip.CompressionLevel = (Ionic.Zlib.CompressionLevel)compressionLevel; //set compression level - 0, 1, 3, 5, 7 or 9
				}


				foreach (KeyValuePair<string, Stream> file in filesToZip)
				{
					if (zip.ContainsEntry(file.Key))
					{
						zip.RemoveEntry(file.Key);
					}
					zip.AddEntry(file.Key, file.Value);
				}

				zip.Save(finalStream);
			}
			// The stream is rewound after Save wrote to it, so the caller reads from the first
			// byte of the archive.
			finalStream.Position = 0;
			return finalStream;
		}

		public void ZipDirectory(DirectoryInfo directoryToZip, string outputPathAndFile, string password, int compressionLevel)
		{
			if (!directoryToZip.Exists)
			{
				throw new DirectoryNotFoundException("Directory not found : " + directoryToZip.FullName);
			}

			if (File.Exists(outputPathAndFile))
			{
				File.Delete(outputPathAndFile);
			}

			using (ZipFile zip = new ZipFile(outputPathAndFile))
			{
				if (!string.IsNullOrEmpty(password)) { zip.Password = password; }

				if (compressionLevel >= 0 && compressionLevel <= 9)
				{
					zip.CompressionLevel = (Ionic.Zlib.CompressionLevel)compressionLevel; //set compression level - 0, 1, 3, 5, 7 or 9
				}

				// AddDirectory adds the folder's contents to the archive.
				zip.AddDirectory(directoryToZip.FullName);
				zip.Save();
			}
		}

		public static void AddFileToZip(string zipFilePath, string fileToAddPath, string password)
		{
			FileInfo fiZip = new FileInfo(zipFilePath);
			FileInfo fiAdd = new FileInfo(fileToAddPath);
			if (fiZip.Exists && fiAdd.Exists)
			{
				using (ZipFile file = ZipFile.Read(zipFilePath))
				{
					if (!string.IsNullOrEmpty(password)) { file.Password = password; }

					// A path already stored as an entry name is removed first, so adding the file
					// replaces it instead of adding a second entry.
					if (file.ContainsEntry(fileToAddPath))
					{
						file.RemoveEntry(fileToAddPath);
					}
					file.AddFile(fileToAddPath);
					file.Save();
				}
			}
			else
			{
				// One exception covers both a missing archive and a missing file to add, and it
				// always reports the archive's path.
				throw new FileNotFoundException("File not found : " + fiZip.FullName, fiZip.FullName);
			}
		}

		public static void AddFileToZip(string zipFilePath, System.IO.Stream streamDataToAdd, string fileName, string password)
		{
			bool isTempStream = false;

			FileInfo fiZip = new FileInfo(zipFilePath);

			// Resetting Position at the start of the try block needs a seekable stream, so other
			// streams are first copied into memory.
			if (!streamDataToAdd.CanSeek)
			{
				streamDataToAdd = ZipUtil.ConvertToMemoryStream(streamDataToAdd);
				isTempStream = true;
			}

			try
			{
				streamDataToAdd.Position = 0;
				if (fiZip.Exists)
				{
					using (ZipFile file = ZipFile.Read(zipFilePath))
					{
						if (!string.IsNullOrEmpty(password)) { file.Password = password; }

						if (file.ContainsEntry(fileName))
						{
							file.RemoveEntry(fileName);
						}
						file.AddEntry(fileName, streamDataToAdd);
						file.Save();
					}
				}
				else
				{
					throw new FileNotFoundException("File not found : " + fiZip.FullName, fiZip.FullName);
				}
			}
			finally
			{
				// Only the internal copy is disposed. A stream passed in by the caller stays open.
				if (isTempStream)
				{
					streamDataToAdd.Dispose();
				}
			}
		}

		public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
		{
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipPathAndFile))
			{
				if (!string.IsNullOrEmpty(password)) { zip.Password = password; }

				string rootPath = Path.GetFullPath(outputFolder);
				// The trailing separator stops a sibling folder such as "C:\output" from passing
				// the prefix test for "C:\out".
				if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					rootPath += Path.DirectorySeparatorChar;
				}
				foreach (ZipEntry e in zip)
				{
					// An entry named "../x.txt" under root "C:\out\" resolves to "C:\x.txt", which
					// fails the prefix test. The whole extraction then stops at that entry, and
					// entries extracted before it remain on disk.
					string targetPath = Path.GetFullPath(Path.Combine(rootPath, e.FileName));
					if (!targetPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase))
					{
						throw new IOException("Entry path is outside the output folder : " + e.FileName);
					}
					e.Extract(outputFolder, ExtractExistingFileAction.OverwriteSilently);
				}
			}
			// The archive file is deleted only after the using block has released it.
			if (deleteZipFile)
				File.Delete(zipPathAndFile);
		}

		public static void UnzipSingleFile(string zipFilePath, string individualFileName, string outputPath, string password, bool deleteZipFile, bool caseSensitive)
		{
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipFilePath))
			{
				if (!string.IsNullOrEmpty(password))
				{
					zip.Password = password;
				}

				// The loop does not stop at the first match. Every entry whose name matches is
				// extracted, and if none matches, nothing is written and no error is raised.
				foreach (ZipEntry e in zip)
				{
					bool matchFound = false;
					if (caseSensitive)
					{
						if (e.FileName == individualFileName)
						{
							matchFound = true;
						}
					}
					else
						if (e.FileName.ToLower() == individualFileName.ToLower())
						{
							matchFound = true;
						}

					if (matchFound)
					{
						e.Extract(outputPath, ExtractExistingFileAction.OverwriteSilently);
					}
				}
			}

			// The zip file is deleted even when no entry matched.
			if (deleteZipFile)
				File.Delete(zipFilePath);
		}

		/// <summary>
		/// The name match is case-insensitive. If no entry matches, an empty stream is returned,
		/// and if several match, their contents are written one after another into the same stream.
		/// </summary>
		public static MemoryStream UnzipFileToStream(string zipFilePath, string unzipFileName, string password)
		{
			MemoryStream resultStream = new MemoryStream();
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipFilePath))
			{
				if (!string.IsNullOrEmpty(password))
				{
					zip.Password = password;
				}

				foreach (ZipEntry e in zip)
				{
					if (e.FileName.ToLower() == unzipFileName.ToLower())
					{
						e.Extract(resultStream);
					}
				}
			}
			resultStream.Position = 0;
			return resultStream;
		}

		public static MemoryStream UnzipFileToStream(System.IO.Stream zipStream, string unzipFileName, string password)
		{
			bool isTempStream = false;
			if (!zipStream.CanSeek)
			{
				isTempStream = true;
				zipStream = ZipUtil.ConvertToMemoryStream(zipStream);
			}
			// ConvertToMemoryStream leaves the copy positioned at its end, so it must be rewound
			// before Ionic reads it.
			zipStream.Position = 0;
			MemoryStream resultStream = new MemoryStream();
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipStream))
			{
				if (!string.IsNullOrEmpty(password))
				{
					zip.Password = password;
				}

				foreach (ZipEntry e in zip)
				{
					if (e.FileName.ToLower() == unzipFileName.ToLower())
					{
						e.Extract(resultStream);
					}
				}
			}

			if (isTempStream)
			{
				zipStream.Dispose();
			}

			resultStream.Position = 0;
			return resultStream;
		}

		public static IEnumerable<string> ListFiles(string zipFilePath, string password)
		{

			// ListFiles returns a list that is already filled, so closing the file stream right
			// after the call does not affect the result.
			var stream = File.OpenRead(zipFilePath);
			var result = ListFiles(stream, password);
			stream.Close();
			return result;

		}

		public static IEnumerable<string> ListFiles(System.IO.Stream zipStream, string password)
		{
			bool isTempStream = false;
			if (!zipStream.CanSeek)
			{
				zipStream = ZipUtil.ConvertToMemoryStream(zipStream);
				isTempStream = true;
			}
			zipStream.Position = 0;
			List<string> result = new List<string>();
			// No password is set here, because reading entry names does not need one.
			using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipStream))
			{
				foreach (ZipEntry entry in zip)
				{
					result.Add(entry.FileName);
				}
			}

			if (isTempStream)
			{
				zipStream.Dispose();
			}
			return result;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Walks the tree depth-first, listing a folder's files before recursing into its
		/// subfolders. A folder with neither files nor subfolders contributes a single "Dir/"
		/// marker so that it is still represented in the list.
		/// </summary>
		private static string[] GenerateFileList(string Dir)
		{
			List<string> fils = new List<string>();
			bool Empty = true;
			foreach (string file in Directory.GetFiles(Dir))
			{
				fils.Add(file);
				Empty = false;
			}
			if (Empty && Directory.GetDirectories(Dir).Length == 0)
			{

				fils.Add(Dir + "/"); //if nothing in the directory, add the directory

			}

			foreach (string dirs in Directory.GetDirectories(Dir))
			{
				foreach (string f in GenerateFileList(dirs))
				{
					fils.Add(f);
				}
			}

			return fils.ToArray();

		}

		private static Stream ConvertToMemoryStream(Stream stream)
		{
			MemoryStream memoryStream = new MemoryStream();
			// The returned stream is positioned at its end, and each caller resets Position to 0
			// before reading it.
			ZipUtil.CopyStream(stream, memoryStream);

			return memoryStream;
		}

		private static void CopyStream(System.IO.Stream input, System.IO.Stream output)
		{
			// The stream is copied in 16 KB chunks until Read returns 0, which marks the end of
			// the stream. The input is not rewound first, so copying starts from its current
			// position.
			byte[] buffer = new byte[16 * 1024];
			int len;
			while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
			{
				output.Write(buffer, 0, len);
			}
		}

		#endregion
	}
}
