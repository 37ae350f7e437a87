/*
 * Sets up the local search server for tests, writing three short documents whose first line is the
 * title into a new temp folder. The server starts on the first read of Folder, at the same port
 * the stub uses by default.
 */
using System;
using System.IO;
using BossStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CopySniffer.Tests
{
    /// <summary>
    /// Starts the search stand-in once, at the program's BossUri, on three documents written here.
    /// </summary>
    internal static class Web
    {
        /// <summary>
        /// Lazy means the folder is written and the server started only once, by the first test
        /// that reads Folder.
        /// </summary>
        private static readonly Lazy<string> folder = new Lazy<string>(() =>
        {
            // The GUID gives each run its own folder, so files left from an earlier run are never
            // searched.
            var dir = Path.Combine(Path.GetTempPath(), "CopySnifferWeb" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.txt"), "Fox Story\nThe quick brown fox jumps over the fence.");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "Dog Story\nThe quick brown fox and the lazy dog sleep.");
            File.WriteAllText(Path.Combine(dir, "c.txt"), "Mixed Story\nA brown quick fox.");
            // The listener thread is a background thread, so it ends with the test process.
            BossStubServer.Start(dir, "http://localhost:8373/");
            return dir;
        });

        public static string Folder
        {
            get { return folder.Value; }
        }
    }
}
