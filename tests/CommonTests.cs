/*
 * Exercises the static Common helpers with xUnit against the real environment: user and assembly
 * details, paths relative to the test assembly, byte array comparison, file write and load,
 * message text decoding, hex dumps and process start. File tests use uniquely named temp files and
 * delete them afterwards.
 */
using System;
using System.IO;
using Lansano.Library.Component.Utils;
using Xunit;

namespace Lansano.Library.Tests
{
    public class CommonTests
    {
        [Fact]
        public void UserAndAssemblyDetails()
        {
            Assert.Equal(Environment.UserName, Common.UserName);
            Assert.Equal(Environment.UserDomainName, Common.UserDomainName);
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, Common.FullUserName);
            Assert.Equal(typeof(Common).Assembly.GetName().Version.ToString(), Common.Version);
            Assert.Equal("Copyright \u00a9 Lansano", Common.CopyRight);
            Assert.Equal(Common.Version, Common.GetVersionFromAssembly(typeof(Common).Assembly.Location));
            // A missing assembly surfaces as a plain Exception with a fixed message prefix.
            Exception ex = Assert.Throws<Exception>(() => Common.GetVersionFromAssembly(Path.Combine(Path.GetTempPath(), "missing.dll")));
            Assert.StartsWith("Failed to get version from assembly: ", ex.Message);
        }

        [Fact]
        public void PathBesideAssembly()
        {
            string folder = Path.GetDirectoryName(typeof(Common).Assembly.Location);
            // Level 1 is the assembly's own folder, level 2 its parent.
            Assert.Equal(Path.Combine(folder, "cfg"), Common.GetRelativePathFromAssembly(1, "cfg"));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(folder), "cfg"), Common.GetRelativePathFromAssembly(2, "cfg"));
        }

        [Fact]
        public void CompareByteArrays()
        {
            // Two nulls count as equal; one null, a length difference or any differing byte does
            // not.
            Assert.True(Common.Compare(null, null));
            Assert.False(Common.Compare(new byte[] { 1 }, null));
            Assert.False(Common.Compare(null, new byte[] { 1 }));
            Assert.False(Common.Compare(new byte[] { 1 }, new byte[] { 1, 2 }));
            Assert.False(Common.Compare(new byte[] { 1, 2 }, new byte[] { 1, 3 }));
            Assert.True(Common.Compare(new byte[] { 1, 2 }, new byte[] { 1, 2 }));
        }

        [Fact]
        public void WriteAndLoadFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            Assert.True(Common.WriteFile(file, new byte[] { 9, 9, 9, 9 }));
            // Writing shorter data over the four-byte file must leave only the new three bytes.
            Assert.True(Common.WriteFile(file, new byte[] { 1, 2, 3 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, Common.LoadFile(file));
            Assert.Equal(new byte[] { 1, 2 }, Common.LoadFile(file, 2));
            // A count above the file length is capped at the bytes available.
            Assert.Equal(new byte[] { 1, 2, 3 }, Common.LoadFile(file, 10));
            // A read handle already open must not stop LoadFile from reading.
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(new byte[] { 1, 2, 3 }, Common.LoadFile(file));
                Assert.Equal(new byte[] { 1, 2 }, Common.LoadFile(file, 2));
            }
            File.Delete(file);

            Exception ex = Assert.Throws<Exception>(() => Common.LoadFile(file));
            Assert.StartsWith("Failed to load file: " + file, ex.Message);
        }

        [Fact]
        public void MessageTextToBytes()
        {
            // Each four-character group yields one byte, as 4100 gives 0x41; a length that does
            // not split into such groups gives null.
            Assert.Equal(new byte[] { 0x41, 0x42 }, Common.ConvertMessageStringToArray("41004200"));
            Assert.Null(Common.ConvertMessageStringToArray("410"));
        }

        [Fact]
        public void HexDump()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            Common.HexDump(ByteConversion.GetBytes("ABCDEFGHIJKLMNOPQRST"), file, true);
            // Rows hold 16 bytes after an eight-digit hex offset, with an extra gap after the
            // eighth byte; a short last row is padded with blanks, its text column with dots, and
            // no newline follows it.
            string expected = "00000000 : 41 42 43 44 45 46 47 48  49 4A 4B 4C 4D 4E 4F 50   ABCDEFGHIJKLMNOP" + Environment.NewLine
                + "00000010 : 51 52 53 54 " + new string(' ', 39) + "QRST............";
            Assert.Equal(expected, File.ReadAllText(file));
            File.Delete(file);

            Common.HexDump(null, file, true);
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void StartProcess()
        {
            // Relies on a program named true being found on the path; an unknown program yields
            // false rather than an exception.
            Assert.True(Common.StartProcess("true"));
            Assert.False(Common.StartProcess("no-such-program-here"));
        }
    }
}
