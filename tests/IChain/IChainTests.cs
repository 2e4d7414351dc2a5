/*
 * iChain.exe is run as a child process under Mono and judged by what it leaves behind: the package
 * cached under the test's own Windows folder and the text it adds to its logs. Package builds an
 * .msi from a source file with an external build command and can place a cabinet file beside it.
 * Chain records the log length before the run and returns only what the run appended. Each test
 * works in its own temp folder, which Dispose removes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Suite.Tests.IChain
{
    // iChain.exe runs under Mono as the chaining installer starts it, with SystemRoot set to a
    // folder of the test and Windows Installer answered by the msi.dll stand-in beside it.
    public class IChainTests : IDisposable
    {
        /// <summary>
        /// This product code names the cache folder, as "_" followed by the code.
        /// </summary>
        const string ProductCode = "{6F1D2A43-5B7C-4E8F-9A01-23456789ABCD}";

        readonly string work = Path.Combine(Path.GetTempPath(), "ichain-" + Guid.NewGuid().ToString("N"));

        // The logs go where iChain puts them: the user's TEMP plus \iProInstLogs.
        static string LogPath(string name) =>
            (Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "\\iProInstLogs\\" + name).Replace('\\', Path.DirectorySeparatorChar);

        /// <summary>
        /// A missing file gives "". Math.Min keeps the start inside the file if the log is now
        /// shorter than the recorded offset.
        /// </summary>
        static string Tail(string path, long from) => File.Exists(path) ? File.ReadAllText(path).Substring((int)Math.Min(from, new FileInfo(path).Length)) : "";

        static long Length(string path) => File.Exists(path) ? new FileInfo(path).Length : 0;

        static void Run(string file, string args, string systemRoot)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false };
            // MONO_IOMAP=all lets Mono resolve Windows-style paths. SystemRoot points the child at
            // the folder the test chooses.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["SystemRoot"] = systemRoot;
            using (var p = Process.Start(psi))
            {
                // The child gets up to 120000 ms, so two minutes, and a non-zero exit code fails
                // the test.
                Assert.True(p.WaitForExit(120000), file + " " + args);
                Assert.Equal(0, p.ExitCode);
            }
        }

        string Package(bool withCab)
        {
            string pkg = Path.Combine(work, "pkg");
            Directory.CreateDirectory(pkg);
            string msi = Path.Combine(pkg, "Chained.msi");
            Run("wixl", "-o \"" + msi + "\" \"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "IChain", "Chained.wxs") + "\"", work);
            if (withCab)
                File.WriteAllText(Path.Combine(pkg, "IntelHS.cab"), "cabinet");
            return msi;
        }

        string Chain(string args)
        {
            long from = Length(LogPath("iChain.log"));
            // SystemRoot is work/Windows, which is why Cache lies under it.
            Run("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iChain.exe") + "\" " + args, Path.Combine(work, "Windows"));
            return Tail(LogPath("iChain.log"), from);
        }

        string Cache => Path.Combine(work, "Windows", "Installer", "_" + ProductCode);

        public void Dispose()
        {
            if (Directory.Exists(work))
                Directory.Delete(work, true);
        }

        [Fact]
        public void CachesThePackageAndInstallsItInsideTheParentsTransaction()
        {
            string msi = Package(true);
            // The arguments are the transaction handle 1234, the package path and UI=2.
            string log = Chain("1234 \"" + msi + "\" UI=2");

            Assert.True(File.Exists(Path.Combine(Cache, "Chained.msi")));
            Assert.Equal("cabinet", File.ReadAllText(Path.Combine(Cache, "IntelHS.cab")));
            Assert.Contains("Running in Silent Mode.", log);
            Assert.Contains("Joining Transaction", log);
            Assert.DoesNotContain("Exception", log);
            string msiLog = File.ReadAllText(LogPath("iChainMsi.log"));
            Assert.Contains("Install: package " + Path.Combine(Cache, "Chained.msi"), msiLog);
            Assert.Contains("Install: command line ICHAIN=TRUE", msiLog);
            Assert.Contains("Install: UI level 2, transaction 1234", msiLog);
        }

        [Fact]
        public void AFailedCopyRestartsWithCacheOnlyAndGoesOnToInstall()
        {
            string msi = Package(false);
            // Without the cabinet the copy fails, and the log shows iChain restarting itself with
            // /CacheOnly.
            string log = Chain("77 \"" + msi + "\"");

            Assert.Contains("Args: \"77\" \"" + msi + "\" /CacheOnly", log);
            Assert.Contains("Already Elevated and Cache still fails. Rollback Install.", log);
            Assert.Contains("Elevated Lauch returned Success. Continue Install.", log);
            Assert.True(File.Exists(Path.Combine(Cache, "Chained.msi")));
            // With no UI argument, the installer log records UI level 3.
            Assert.Contains("Install: UI level 3, transaction 77", File.ReadAllText(LogPath("iChainMsi.log")));
        }

        [Fact]
        public void ANonNumericHandleEndsInALoggedException()
        {
            // "handle" is not a number. The log records an exception before any source MSI line is
            // written.
            string log = Chain("handle package.msi");

            Assert.Contains("Exception in Chainer: ", log);
            Assert.DoesNotContain("Source MSI", log);
        }
    }
}
