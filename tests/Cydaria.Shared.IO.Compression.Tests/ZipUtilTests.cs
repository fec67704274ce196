/*
 * Tests ZipUtil against real files on disk. Each test builds its input under a temp folder named
 * by a fresh GUID. It then zips the input with either a file list or a folder path, and checks the
 * archive through ListFiles or by unzipping it again. The same password, or null, is passed to
 * every call on one archive.
 */
using System;
using System.IO;
using Cydaria.Shared.IO.Compression;
using Xunit;

namespace Cydaria.Shared.IO.Compression.Tests
{
    public class ZipUtilTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder name; each
        /// test must create the folder itself before writing into it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        [Fact]
        public void ZippedFilesUnzipToTheSameBytes()
        {
            Directory.CreateDirectory(_folder);
            var first = Path.Combine(_folder, "a.txt");
            var second = Path.Combine(_folder, "b.bin");
            File.WriteAllText(first, "borehole BH1");
            File.WriteAllBytes(second, new byte[] { 0, 1, 2, 255, 254 });
            var zip = Path.Combine(_folder, "out.zip");

            new ZipUtil().ZipFiles(new[] { first, second }, zip, "secret");
            var output = Path.Combine(_folder, "unzipped");
            ZipUtil.UnZipFiles(zip, output, "secret", false);

            // Entries are listed by bare file name, in the order the files were given, and the
            // unzipped bytes must match the originals exactly.
            Assert.Equal(new[] { "a.txt", "b.bin" }, ZipUtil.ListFiles(zip, "secret"));
            Assert.Equal(File.ReadAllBytes(first), File.ReadAllBytes(Path.Combine(output, "a.txt")));
            Assert.Equal(File.ReadAllBytes(second), File.ReadAllBytes(Path.Combine(output, "b.bin")));
        }

        [Fact]
        public void ZippingAMissingFileThrows()
        {
            Directory.CreateDirectory(_folder);
            var missing = Path.Combine(_folder, "missing.txt");

            // The exception's FileName must be the full missing path, so a caller can report which
            // input was absent.
            var ex = Assert.Throws<FileNotFoundException>(() => new ZipUtil().ZipFiles(new[] { missing }, Path.Combine(_folder, "out.zip"), null));
            Assert.Equal(missing, ex.FileName);
        }

        [Fact]
        public void FolderWithAnEmptySubfolderIsZipped()
        {
            var input = Path.Combine(_folder, "input");
            // Directory.CreateDirectory makes every missing parent, so this one call also creates
            // _folder and input.
            Directory.CreateDirectory(Path.Combine(input, "empty"));
            File.WriteAllText(Path.Combine(input, "a.txt"), "borehole BH1");
            var zip = Path.Combine(_folder, "out.zip");

            new ZipUtil().ZipFiles(input, zip, null);

            // The empty subfolder produces no listed entry; only the file shows up.
            Assert.Equal(new[] { "a.txt" }, ZipUtil.ListFiles(zip, null));
        }

        [Fact]
        public void FolderIsZippedWithItsSubfolderPaths()
        {
            var input = Path.Combine(_folder, "input");
            Directory.CreateDirectory(Path.Combine(input, "BH1"));
            Directory.CreateDirectory(Path.Combine(input, "BH2"));
            File.WriteAllText(Path.Combine(input, "BH1", "log.txt"), "clay");
            File.WriteAllText(Path.Combine(input, "BH2", "log.txt"), "sand");
            var zip = Path.Combine(_folder, "out.zip");

            new ZipUtil().ZipFiles(input, zip, null);
            var output = Path.Combine(_folder, "unzipped");
            ZipUtil.UnZipFiles(zip, output, null, false);

            // Both files are named log.txt, so both can come back only if the entries keep their
            // relative subfolder paths.
            Assert.Equal("clay", File.ReadAllText(Path.Combine(output, "BH1", "log.txt")));
            Assert.Equal("sand", File.ReadAllText(Path.Combine(output, "BH2", "log.txt")));
        }
    }
}
