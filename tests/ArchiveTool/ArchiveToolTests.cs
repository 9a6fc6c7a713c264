/*
 * Runs the archive tool's commands in-process by calling its Main through reflection with
 * command-line style arguments, and checks the exit codes. "-a source archive" archives a folder
 * and "-u archive target" extracts one; 0 means success and -1 failure. Each test gets its own
 * temporary work folder, created in the constructor and deleted with everything in it by Dispose.
 * Tree turns a folder into a sorted list of relative path and content pairs, so a round trip can
 * be compared as a whole.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Tests.ArchiveTool
{
    /// <summary>The archive tool's commands, run through its own Main as the command line runs them.</summary>
    public class ArchiveToolTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for every test, and the "N" format gives 32 hex digits with
        /// no hyphens, so each test works in a folder of its own.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "archivetool-" + Guid.NewGuid().ToString("N"));

        public ArchiveToolTests() { Directory.CreateDirectory(work); }

        public void Dispose() { Directory.Delete(work, true); }

        private static int Run(params string[] args)
        {
            // Both Public and NonPublic are passed so Main is found whatever its visibility. The
            // cast to int needs Main to return its exit code.
            MethodInfo main = Assembly.Load("ArchiveTool").GetType("ArchiveTool.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            // Main takes a single string array, so args is wrapped in an object array as that one
            // parameter. An exception inside Main reaches the test wrapped in a
            // TargetInvocationException.
            return (int)main.Invoke(null, new object[] { args });
        }

        private static string[] Tree(string root)
        {
            // Cutting root.Length characters makes each path relative to its folder, so source and
            // target entries match. Base64 compares the exact bytes, and sorting makes the result
            // independent of the order the files are listed in.
            return Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(root.Length) + "=" + Convert.ToBase64String(File.ReadAllBytes(f)))
                .OrderBy(s => s).ToArray();
        }

        [Fact]
        public void ArchiveThenUnarchiveGivesTheSameFiles()
        {
            string source = Path.Combine(work, "source");
            // Nested folders and a file holding bytes 0 and 250 check that subfolders and binary
            // content survive the round trip.
            Directory.CreateDirectory(Path.Combine(source, "Conf", "Sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "first");
            File.WriteAllBytes(Path.Combine(source, "Conf", "b.cfg"), new byte[] { 0, 1, 2, 250 });
            File.WriteAllText(Path.Combine(source, "Conf", "Sub", "c.xml"), "<x/>");
            string archive = Path.Combine(work, "out.zip");
            string target = Path.Combine(work, "target");

            Assert.Equal(0, Run("-a", source, archive));
            Assert.Equal(0, Run("-u", archive, target));
            Assert.Equal(Tree(source), Tree(target));
        }

        [Fact]
        public void MissingSourceFolderOrArchiveFailsWithMinusOne()
        {
            Assert.Equal(-1, Run("-a", Path.Combine(work, "none"), Path.Combine(work, "out.zip")));
            // A failed archive must not leave an output file behind.
            Assert.False(File.Exists(Path.Combine(work, "out.zip")));
            Assert.Equal(-1, Run("-u", Path.Combine(work, "none.zip"), Path.Combine(work, "t")));
        }

        [Fact]
        public void TooFewArgumentsIsTheUsageError()
        {
            // Only two arguments are passed; "-a" needs a source and an archive path.
            Assert.Equal(-1, Run("-a", work));
        }

        [Fact]
        public void ACorruptArchiveFailsTheExtraction()
        {
            string archive = Path.Combine(work, "bad.zip");
            // Plain text under a .zip name gives the extraction an unreadable archive.
            File.WriteAllText(archive, "this is no zip");
            Assert.Equal(-1, Run("-u", archive, Path.Combine(work, "t")));
        }
    }
}
