/*
 * Checks AppDB's storage of favorite groups and settings in a copy of the installed CCDash.xml.
 * Open builds an AppDB without running its constructor, sets its folder, file and XmlDocument
 * fields through reflection, and calls LoadDB. Each Open reads the file anew, so a value seen
 * through a second Open shows that the first one wrote it to disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Intel.Wireless.ComputeContinuum.Dashboard.Database;
using Xunit;

namespace Suite.Tests.Dashboard.Core
{
    /// <summary>
    /// AppDB keeps the favorite groups and the settings in CCDash.xml. It takes its folder from
    /// CommonApplicationData, which Mono fixes at /usr/share, so each test points the DB's two path
    /// fields at a temp folder holding the installed file (tests/Data/Dashboard/Core/CCDash.xml).
    /// </summary>
    public class AppDBTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance, so each test starts from an untouched copy of the file.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "ccdash-core-" + Guid.NewGuid().ToString("N"));

        public AppDBTests()
        {
            Directory.CreateDirectory(_folder);
            // The source is read from the test output folder; File.Copy throws if the data file
            // was not deployed there.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Dashboard", "Core", "CCDash.xml"), Path.Combine(_folder, "CCDash.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private AppDB Open()
        {
            // GetUninitializedObject runs neither the constructor nor field initializers, which is
            // why _xmlDoc has to be set by hand as well.
            AppDB db = (AppDB)FormatterServices.GetUninitializedObject(typeof(AppDB));
            Set(db, "_FavoriteDBFolderPath", _folder);
            Set(db, "_FavoriteDBFilePath", Path.Combine(_folder, "CCDash.xml"));
            Set(db, "_xmlDoc", new XmlDocument());
            Assert.True(db.LoadDB());
            return db;
        }

        private static void Set(AppDB db, string field, object value)
        {
            // A misspelled or renamed field makes GetField return null, and SetValue then throws
            // NullReferenceException.
            typeof(AppDB).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(db, value);
        }

        private static string[] FolderNames(AppDB db)
        {
            XmlNodeList folders;
            db.GetAllFavoriteFolderXmlNodes(out folders);
            // Each favorite folder becomes "ID:Name" in document order, for example "1:Office".
            return folders.Cast<XmlElement>().Select(f => f.GetAttribute("ID") + ":" + f.GetAttribute("Name")).ToArray();
        }

        [Fact]
        public void GroupIsCreatedRenamedAndDeletedInTheFile()
        {
            // The 1 passed here shows up as the group's ID in the "1:Office" expected below.
            Open().AddFavoriteFolder("Work", 1);
            Assert.True(Open().RenameFavoriteFolder("Work", "Office"));
            // "0:root" is the root folder already present in the installed file.
            Assert.Equal(new[] { "0:root", "1:Office" }, FolderNames(Open()));

            Assert.True(Open().RemoveFavoriteFolder("Office"));
            Assert.Equal(new[] { "0:root" }, FolderNames(Open()));
        }

        [Fact]
        public void RenamingAMissingGroupChangesNothing()
        {
            AppDB db = Open();
            Assert.False(db.RenameFavoriteFolder("Missing", "Office"));
            Assert.Equal(new[] { "0:root" }, FolderNames(Open()));
        }

        [Fact]
        public void FavoriteDeviceGoesIntoTheRootFolderOnce()
        {
            AppDB db = Open();
            Assert.True(db.AddDeviceToRootFavoriteFolder("{A1}"));
            // A second add of the same uid returns false and leaves Children unchanged.
            Assert.False(db.AddDeviceToRootFavoriteFolder("{A1}"));
            Assert.True(db.AddDeviceToRootFavoriteFolder("{B2}"));

            XmlNodeList folders;
            Open().GetAllFavoriteFolderXmlNodes(out folders);
            // Children is a list in which every uid ends with ";", in the order added.
            Assert.Equal("{A1};{B2};", ((XmlElement)folders[0]).GetAttribute("Children"));
        }

        [Fact]
        public void IcsFollowsTheHotspotUnlessTurnedOff()
        {
            // True comes from the installed file's value before anything is written.
            Assert.True(Open().AutomaticallyEnableICS);
            Open().AutomaticallyEnableICS = false;
            Assert.False(Open().AutomaticallyEnableICS);
        }

        [Fact]
        public void DownloadFolderThatIsGoneIsCreatedAgain()
        {
            string downloads = Path.Combine(_folder, "Received");
            // The folder does not exist yet; the check below requires it to exist after this set
            // and read back.
            Open().DownloadFolder = downloads;

            Assert.Equal(downloads, Open().DownloadFolder);
            Assert.True(Directory.Exists(downloads));
        }

        [Fact]
        public void WindowPositionBetweenPixelsIsReadBackAtStart()
        {
            // Fractional coordinates must come back exactly, not rounded to whole pixels.
            Open().AppStartupLocation = new System.Windows.Point(120.5, 64.25);
            Assert.Equal(new System.Windows.Point(120.5, 64.25), Open().AppStartupLocation);
        }
    }
}
