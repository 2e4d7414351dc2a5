/*
 * Persists dashboard state in one XML file under the machine-wide application data folder:
 * favorite folders, each holding a semicolon-separated Children list of device UIDs, and named
 * general settings stored as Setting elements with Name and Value attributes. The constructor
 * builds the paths, loads or seeds the file through LoadDB, then starts a FileSystemWatcher on the
 * folder and re-raises its Changed notifications as FileChangedEvent. All reads and edits go
 * against the in-memory XmlDocument, and each method that edits it calls SaveDB right away, so the
 * whole file is rewritten after every change. Typed properties wrap the string settings and supply
 * defaults when a setting is absent.
 */
using System;
using System.IO;
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using System.Text;
using System.Xml;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Database
{
    /// <summary>
    /// This class is the database object to save settings needed by Quickmenu/Dashboard and also used as a sync point
    /// </summary>
    class AppDB : IDisposable
    {
        #region General Setting Names
        /// <summary>
        /// These strings are the Name attribute values of the Setting elements under
        /// GeneralSettings; renaming one orphans any value already saved under the old name, and
        /// the getter then falls back to its default.
        /// </summary>
        const string DOWNLOAD_FOLDER                = "DownloadFolder";
        const string ADVERTISED_NAME_SET            = "AdvertisedNameSet";
        const string SHOW_LEGACY_DEVICES            = "ShowLegacyDevices";
        const string DONT_SHOW_ICS_POPUP            = "DontShowICSPopup";
        const string DONT_SHOW_HOTSPOT_POPUP        = "DontShowHotspotPopup";
        const string AUTOMATICALLY_ENABLE_ICS       = "AutomaticallyEnableICS";
        const string APP_STARTUP_XPOS               = "AppStartupXPos";
        const string APP_STARTUP_YPOS               = "AppStartupYPos";
        #endregion General Setting Names

        #region Database file/folder
        // The main DB contains Favorites Folders xml info
        // In C:\ProgramData\Intel\Wireless\Settings\CCDash.xml the contents is like this:
        /* <AppDB>
            <Folders>
              <Folder ID="0" Name="root" Children="cc-deadbeef0001;cc-deadbeef000a;cc-deadbeef0009;cc-deadbeef000b;">
                <Device UID="cc-deadbeef0001" />
                <Device UID="cc-deadbeef000a" />
                <Device UID="cc-deadbeef0009" />
                <Device UID="cc-deadbeef000b" />
              </Folder>
              <Folder ID="0" Name="Test" Children="cc-deadbeef0009;">
                <Device UID="cc-deadbeef0009" />
              </Folder>
            </Folders>
          </AppDB>
        */

        private string _FavoriteDBFilePath;
        /// <summary>
        /// Folder part is created by LoadDB if absent, and the watcher is attached to this folder,
        /// not to the single file.
        /// </summary>
        private string _FavoriteDBFolderPath;
        private string _CCDashDBFile = "CCDash.xml";
        private string _CCDashDBPath = @"Intel\Wireless\Settings";
        /// <summary>
        /// Seed document written when no file exists: a root folder with an empty Children list
        /// plus an empty GeneralSettings element. Both must be present, because the folder lookups
        /// and SetGeneralSetting reach them through fixed XPath paths, and SetGeneralSetting
        /// appends under the GeneralSettings node it finds.
        /// </summary>
        private string _defaultXml = "<AppDB>"
                            + "<Folders>"
                            +   " <Folder ID=\"0\" Name=\"root\" Children=\"\" />"
                            + "</Folders>"
                            + "<GeneralSettings />"
                            + "</AppDB>";

        /// <summary>
        /// Single in-memory copy that every getter reads; a file change seen by the watcher does
        /// not refresh it, so subscribers must call LoadDB to pick up outside edits.
        /// </summary>
        XmlDocument _xmlDoc;
        /// <summary>
        /// Watches the whole settings folder for last-write changes on any file, including the
        /// writes made by this instance's own SaveDB.
        /// </summary>
        private FileSystemWatcher FileWatcher;
        public event Action FileChangedEvent;

        /// <summary>
        /// Must match the Name given to the root folder in the seed XML, because folders are found
        /// by name.
        /// </summary>
        public string RootFolderName { get { return "root"; } }

        /// <summary>
        /// Order matters: LoadDB creates the folder before the watcher is built, since a
        /// FileSystemWatcher cannot be constructed on a folder that does not exist. The seed save
        /// inside LoadDB also happens before raising is enabled, so it fires no event.
        /// </summary>
        public AppDB()
        {

            _FavoriteDBFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _CCDashDBPath);
            _FavoriteDBFilePath = Path.Combine(_FavoriteDBFolderPath, _CCDashDBFile);
            _xmlDoc = new XmlDocument();
            LoadDB();
            FileWatcher = new System.IO.FileSystemWatcher(_FavoriteDBFolderPath);
            FileWatcher.Changed += new System.IO.FileSystemEventHandler(FileWatcher_Changed);
            FileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            FileWatcher.EnableRaisingEvents = true;
        }

        ~AppDB()
        {
            Dispose();
        }

        /// <summary>
        /// Disposal routine
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (FileWatcher != null)
                {
                    FileWatcher.EnableRaisingEvents = false;
                    FileWatcher.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// FileSystemWatcher raises this on a thread-pool thread, so handlers of FileChangedEvent
        /// run off the UI thread. A single save can fire several Changed events.
        /// </summary>
        private void FileWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (FileChangedEvent != null)
            {
                FileChangedEvent();
            }
        }
        #endregion Database file/folder

        #region Database methods
        /// <summary>
        /// Returns true only when an existing file was read; false means the default XML was loaded
        /// and written out. Calling it again replaces the content of the same XmlDocument, which is
        /// how outside changes are picked up. A malformed file makes XmlDocument.Load throw.
        /// </summary>
        public bool LoadDB()
        {
            bool isReallyLoaded = false;

            // this must always happen, even the first time the computer runs
            // the Dashboard.exe always has to be created before the Quickmenu starts
            // an alternative is to try to catch the exception on a missing folder from the
            // Quickmenu.dll file, but that is CPU intensive and don't want to do that
            // this is not too intensive, while running against the DB then.
            if (!Directory.Exists(_FavoriteDBFolderPath))
            {
                Directory.CreateDirectory(_FavoriteDBFolderPath);
            }

            if (File.Exists(_FavoriteDBFilePath))
            {
                _xmlDoc.Load(_FavoriteDBFilePath);
                isReallyLoaded = true;
            }
            else
            {
                // should really not be used,
                // the Dashboard and Installer will do this properly already.

                _xmlDoc.LoadXml(_defaultXml);
                SaveDB();
            }

            return isReallyLoaded;
        }

        /// <summary>
        /// Overwrites the file with the full in-memory document; there is no partial or batched
        /// write.
        /// </summary>
        public void SaveDB()
        {
            _xmlDoc.Save(_FavoriteDBFilePath);
        }
        #endregion Database methods

        #region favorite Folders and devices in Devies and folders methods
        /// <summary>
        /// The XPath is absolute, so it finds every Folder element under AppDB/Folders whichever
        /// node it is evaluated from.
        /// </summary>
        public void GetAllFavoriteFolderXmlNodes(out XmlNodeList nodes)
        {
            nodes = _xmlDoc.DocumentElement.SelectNodes("//AppDB/Folders/Folder");
        }
 
        /// <summary>
        /// Linear scan matching on the Name attribute, not on ID; with two folders of the same name
        /// the first in document order wins, and null means no match.
        /// </summary>
        private XmlElement GetFavoriteFolderElement(string folderName)
        {
            XmlNodeList folders;
            GetAllFavoriteFolderXmlNodes(out folders);
            foreach (XmlNode node in folders)
            {
                XmlElement folderElement = node as XmlElement;
                if (folderElement != null && folderElement.GetAttribute("Name") == folderName)
                {
                    return folderElement;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false and writes nothing when the folder is missing; otherwise the change is
        /// saved to disk at once.
        /// </summary>
        private bool SetFavoriteFolderAttribute(string folderName, string attributeID, string attributeValue)
        {
            bool isReallychanged = false;

            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement != null)
            {
                folderElement.SetAttribute(attributeID, attributeValue);
                SaveDB();
                isReallychanged = true;
            }
            return isReallychanged;
        }

        /// <summary>
        /// The out value is an empty string rather than null when the folder is missing, and also
        /// when the folder lacks the attribute, since XmlElement.GetAttribute returns an empty
        /// string in that case.
        /// </summary>
        private bool GetFavoriteFolderAttribute(string folderName, string attributeID, out string attributeValue)
        {
            bool isReallyget = false;
            attributeValue = "";
            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement != null)
            {
                attributeValue = folderElement.GetAttribute(attributeID);
                isReallyget = true;
            }
            return isReallyget;
        }

        /// <summary>
        /// Add the device to the Default folder when first time a device is found.
        /// There is no way to know which devices might or might not become Favourites.
        /// </summary>
        /// <param name="deviceUID"></param>
        public bool AddDeviceToRootFavoriteFolder(string deviceUID)
        {
            // Does nothing and returns false if the file lacks a root folder.
            bool isReallyAdded = false;

            // get the root folder element in the db
            XmlElement folderElement = GetFavoriteFolderElement(RootFolderName);
            if (folderElement != null)
            {
                // All the devices in the root folder are kept on the attribute Children, separated by semicolon
                string deviceListInRootFolder = "";
                // The list format is each UID followed by a semicolon, e.g. "" becomes "A;" and
                // then "A;B;".
                GetFavoriteFolderAttribute(RootFolderName, "Children", out deviceListInRootFolder);

                // add the device into the attribute Children, if it is not there already
                if (!deviceListInRootFolder.Contains(deviceUID))
                {
                    // semicolon separated list of devices in the attribute
                    deviceListInRootFolder += deviceUID + ";";
                    // Presence is tested with Contains on the raw Children string; when it already
                    // matches, nothing is written and false is returned.
                    folderElement.SetAttribute("Children", deviceListInRootFolder);
                 
                    SaveDB();
                    isReallyAdded = true;
                }
            }

            return isReallyAdded;
        }

        /// <summary>
        /// Add the device to a specific Favourite Folder.
        /// </summary>
        /// <param name="dev">device to add to folder</param>
        /// <param name="folderName">favorite folder name</param>
        /// <returns></returns>
        public bool AddFavoriteDeviceToFavoriteFolder(CCDevice dev, string folderName)
        {
            // Root membership is managed only by AddDeviceToRootFavoriteFolder, so a request for
            // the root folder returns false without touching the file.
            if (folderName == RootFolderName)
            {
                return false;
            }

            bool isReallyAdded = false;

            // get the specified folder element in the db
            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement != null)
            {
                // All the devices in the folder are kept on the attribute Children, separated by semicolon
                string deviceListInRootFolder = "";
                // Reads the same Children attribute that folderElement holds, using the same
                // substring test before appending the UID and its trailing semicolon.
                App.DB.GetFavoriteFolderAttribute(folderName, "Children", out deviceListInRootFolder);
               
                // add the device into the attribute Children, if it is not there already
                if (!deviceListInRootFolder.Contains(dev.CCDeviceUID))
                {
                    // semicolon separated list of devices in the attribute
                    deviceListInRootFolder += dev.CCDeviceUID + ";";
                    folderElement.SetAttribute("Children", deviceListInRootFolder);
                   
                    SaveDB();
                    isReallyAdded = true;
                }
            }

            return isReallyAdded;
        }

        /// <summary>
        /// Works on any folder, root included. The Contains check only gates the rebuild; removal
        /// itself is by exact match on each split entry.
        /// </summary>
        public bool RemoveDeviceFromFavoriteFolder(CCDevice dev, string folderName)
        {
            bool isReallyRemoved = false;

            // get the specified folder element in the db
            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement != null)
            {

                // All the devices in the folder are kept on the attribute Children, separated by semicolon
                string deviceListInRootFolder = "";
                App.DB.GetFavoriteFolderAttribute(folderName, "Children", out deviceListInRootFolder);

                // remove the device in the attribute Children if it is there 
                if (deviceListInRootFolder.Contains(dev.CCDeviceUID))
                {

                    StringBuilder newList = new StringBuilder();
                    // Splitting keeps the trailing empty entry, which is dropped below. Example:
                    // "A;B;C;" with B removed splits to A, B, C and "", and is rebuilt as "A;C;",
                    // keeping the trailing-semicolon format.
                    string[] devices = deviceListInRootFolder.Split(';');
                    foreach (string d in devices)
                    {
                        if ((d != "") && (d != dev.CCDeviceUID))
                        {
                            newList.Append(d);
                            newList.Append(";");
                        }
                    }
                    // Goes through SetFavoriteFolderAttribute, which saves the file.
                    App.DB.SetFavoriteFolderAttribute(folderName, "Children", newList.ToString());
                    isReallyRemoved = true;
                }
            }

            return isReallyRemoved;
        }

        /// <summary>
        /// Each folder whose list contains the UID is rewritten by its own
        /// RemoveDeviceFromFavoriteFolder call, so the file is saved once per affected folder.
        /// Editing attributes does not change the folder node list being iterated.
        /// </summary>
        public void RemoveDeviceFromAllFavoriteFolders(CCDevice dev)
        {
            XmlNodeList folderlist;
            App.DB.GetAllFavoriteFolderXmlNodes(out folderlist);

            XmlElement deviceDBElement;
            foreach (XmlNode node in folderlist)
            {
                deviceDBElement = node as XmlElement;
                string folderName = deviceDBElement.GetAttribute("Name");
                string childrenStr = string.Empty;

                App.DB.GetFavoriteFolderAttribute(folderName, "Children", out childrenStr);
                if (childrenStr.Contains(dev.CCDeviceUID))
                {
                    RemoveDeviceFromFavoriteFolder(dev, folderName);
                }
            }
        }

        /// <summary>
        /// Returns the existing element unchanged when the name is already taken, in which case
        /// folderID is ignored; otherwise appends a new folder with an empty Children list and
        /// saves.
        /// </summary>
        public XmlElement AddFavoriteFolder(string folderName, int folderID)
        {
            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement == null)
            {
                // Assumes the document has a Folders element under AppDB, as the seed XML
                // provides.
                XmlNode root = _xmlDoc.DocumentElement.SelectSingleNode("//AppDB/Folders");
                folderElement = root.OwnerDocument.CreateElement("Folder");
                folderElement = root.AppendChild(folderElement) as XmlElement;
                folderElement.SetAttribute("ID", folderID.ToString());
                folderElement.SetAttribute("Name", folderName);
                folderElement.SetAttribute("Children", "");
                SaveDB();
            }
            return folderElement;
        }

        /// <summary>
        /// Deletes the folder element and its device list in one step and saves; returns false if
        /// no folder has that name.
        /// </summary>
        public bool RemoveFavoriteFolder(string folderName)
        {
            bool isReallyremoved = false;
            XmlElement folderElement = GetFavoriteFolderElement(folderName);
            if (folderElement != null)
            {
                folderElement.ParentNode.RemoveChild(folderElement);
                SaveDB();
                isReallyremoved = true;
            }
            return isReallyremoved;
        }

        /// <summary>
        /// The lookup only gates the call; SetFavoriteFolderAttribute finds the element again by
        /// the old name, sets Name and saves.
        /// </summary>
        public bool RenameFavoriteFolder(string oldFolderName, string newFolderName)
        {
            bool isReallyRenamed = false;
            XmlElement folderElement = GetFavoriteFolderElement(oldFolderName);
            if (folderElement != null)
            {
                // set the new name
                isReallyRenamed = SetFavoriteFolderAttribute(oldFolderName, "Name", newFolderName);
            }
            return isReallyRenamed;
        }

        #endregion favorite Folders and devices in Devies and folders methods

        #region general setting db/methods

        private void GetAllGeneralSettingXmlNodes(out XmlNodeList nodes)
        {
            nodes = _xmlDoc.DocumentElement.SelectNodes("//AppDB/GeneralSettings/Setting");
        }
 
        /// <summary>
        /// The name is placed between double quotes in the XPath predicate, so a name containing a
        /// double quote would not form a valid query; the class only passes its own constants.
        /// </summary>
        private XmlElement GetGeneralSettingElement(string settingName)
        {
            return _xmlDoc.DocumentElement.SelectSingleNode("//AppDB/GeneralSettings/Setting[@Name=\"" + settingName + "\"]") as XmlElement;
        }

        /// <summary>
        /// Upsert: a missing Setting element is created and appended under GeneralSettings, then
        /// Name and Value are written and the file is saved. Each call is one full file write.
        /// </summary>
        private bool SetGeneralSetting(string settingName, string settingValue)
        {
            bool isReallychanged = false;

            XmlElement generalSettingElement = GetGeneralSettingElement(settingName);
            if (generalSettingElement == null)
            {
                XmlNode settingsFolder = _xmlDoc.DocumentElement.SelectSingleNode("//AppDB/GeneralSettings");
                generalSettingElement = settingsFolder.OwnerDocument.CreateElement("Setting");
                generalSettingElement = settingsFolder.AppendChild(generalSettingElement) as XmlElement;
            }
            generalSettingElement.SetAttribute("Name", settingName);
            generalSettingElement.SetAttribute("Value", settingValue);
            SaveDB();

            return isReallychanged;
        }

        /// <summary>
        /// Missing setting gives false and an empty string; a present element with no Value
        /// attribute gives true and an empty string.
        /// </summary>
        private bool GetGeneralSettingValue(string settingName, out string settingValue)
        {
            bool isReallyget = false;
            settingValue = "";
            XmlElement generalSettingElement = GetGeneralSettingElement(settingName);
            if (generalSettingElement != null)
            {
                settingValue = generalSettingElement.GetAttribute("Value");
                isReallyget = true;
            }
            return isReallyget;
     
        }

        #endregion  general setting db/methods
        #region General setting propties
        /// <summary>
        /// True means don't show the ICS popup window, False means show, Not exist means show. E.g. after upgraded.
        /// </summary>
        public bool DontShowICSPopup
        {
            // The ternary binds after &&, so the test is (found and not null). A missing setting
            // yields false. Stored values come from bool.ToString as "True" or "False", and
            // Convert.ToBoolean parses them case-insensitively but throws FormatException on other
            // text, including an empty Value.
            get
            {
                string sDontShowICSPopup;
                bool isReallyget = GetGeneralSettingValue(DONT_SHOW_ICS_POPUP, out sDontShowICSPopup);
                return isReallyget && (sDontShowICSPopup != null) ? Convert.ToBoolean(sDontShowICSPopup) : false;
            }
            set
            {
                SetGeneralSetting(DONT_SHOW_ICS_POPUP, value.ToString());
            }
        }

        public bool DontShowHotSpotPopup
        {
            // Same pattern as DontShowICSPopup: an absent setting means false, i.e. the popup is
            // shown.
            get
            {
                string sDontShowHotSpotPopup;
                bool isReallyget = GetGeneralSettingValue(DONT_SHOW_HOTSPOT_POPUP, out sDontShowHotSpotPopup);
                return isReallyget && (sDontShowHotSpotPopup != null) ? Convert.ToBoolean(sDontShowHotSpotPopup) : false;
            }
            set
            {
                SetGeneralSetting(DONT_SHOW_HOTSPOT_POPUP, value.ToString());
            }
        }
        public bool AutomaticallyEnableICS
        {
            // Unlike the other flags, an absent setting means true, so ICS is enabled
            // automatically until false has been saved.
            get
            {
                string sAutomaticallyEnableICS;
                bool isReallyget = GetGeneralSettingValue(AUTOMATICALLY_ENABLE_ICS, out sAutomaticallyEnableICS);
                return isReallyget ? (sAutomaticallyEnableICS != null ? Convert.ToBoolean(sAutomaticallyEnableICS) : true) : true;
            }
            set
            {
                SetGeneralSetting(AUTOMATICALLY_ENABLE_ICS, value.ToString());
            }
        }
  
        public Point AppStartupLocation
        {
            get
            {
                Point appStartupLocation = new Point();
                string sAppStartupXPos;
                string sAppStartupYPos;

                bool isReallyget1 = GetGeneralSettingValue(APP_STARTUP_XPOS, out sAppStartupXPos);
                bool isReallyget2 = GetGeneralSettingValue(APP_STARTUP_YPOS, out sAppStartupYPos);
                if (isReallyget1 && isReallyget2 && (sAppStartupXPos != null) && (sAppStartupYPos != null))
                {
                    appStartupLocation.X = Convert.ToDouble(sAppStartupXPos);
                    appStartupLocation.Y = Convert.ToDouble(sAppStartupYPos);
                }
                else
                {
                    appStartupLocation.X = -1;
                    appStartupLocation.Y = -1;
                }
                return appStartupLocation;
            }
            set
            {
                // X and Y are separate settings, so this setter performs two saves and two change
                // notifications.
                SetGeneralSetting(APP_STARTUP_XPOS, value.X.ToString());
                SetGeneralSetting(APP_STARTUP_YPOS, value.Y.ToString());
            }
        }

        /// <summary>
        /// True means the first time advertised name has been sent to first time connected devices.
        /// False means it has not been sent. It is used to pop up confirming dialog.
        /// </summary>
        public bool IsAdvertisedNameSet
        {
            // An absent setting reads as false, meaning the advertised name has not been sent yet.
            get
            {
                string sIsAdvertisedNameSet;
                bool isReallyget = GetGeneralSettingValue(ADVERTISED_NAME_SET, out sIsAdvertisedNameSet);
                return isReallyget && (sIsAdvertisedNameSet != null) ? Convert.ToBoolean(sIsAdvertisedNameSet) : false;
            }
            set
            {
                SetGeneralSetting(ADVERTISED_NAME_SET, value.ToString());
            }
        }

        public bool ShowLegacyDevices
        {
            // An absent setting reads as false.
            get
            {
                string sShowLegacyDevices;
                bool isReallyget = GetGeneralSettingValue(SHOW_LEGACY_DEVICES, out sShowLegacyDevices);
                return isReallyget && (sShowLegacyDevices != null) ? Convert.ToBoolean(sShowLegacyDevices) : false;
            }
            set
            {
                SetGeneralSetting(SHOW_LEGACY_DEVICES, value.ToString());
            }
        }

        /// <summary>
        /// Save the download folder path in the database
        /// </summary>
        public string DownloadFolder
        {
            // The getter can create folders as a side effect. The fallback is the Downloads folder
            // in the user profile.
            get
            {
                string downloadFolderPath = null;
                string defaultDownloadFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");

                string outputDownloadFolderPath;
                bool isReallyget = GetGeneralSettingValue(DOWNLOAD_FOLDER, out outputDownloadFolderPath);
                if (isReallyget && (outputDownloadFolderPath != null))
                {
                    downloadFolderPath = Convert.ToString(outputDownloadFolderPath);
                    // Only DoesNotExist, NotWriteable and NotSpecified are acted on; any other
                    // status keeps the stored path as it is.
                    Utilities.FolderStatusEnum downloadFolderStatus = Utilities.IsDownloadFolderValid(downloadFolderPath);
                    if (downloadFolderStatus == Utilities.FolderStatusEnum.DoesNotExist)
                    {
                        // A stored folder that is missing is recreated; if creation throws, the
                        // failure is logged and the default path is used instead.
                        try
                        {
                            Directory.CreateDirectory(downloadFolderPath);
                        }
                        catch (Exception ex)
                        {
                            string exmsg = ex.Message;
                            Log.WriteToLog(string.Format("Failed to create {0}. Use default folder instead: {1}", downloadFolderPath, defaultDownloadFolderPath), MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                            downloadFolderPath = defaultDownloadFolderPath;
                        }
                    }
                    else if ((downloadFolderStatus == Utilities.FolderStatusEnum.NotWriteable) ||
                             (downloadFolderStatus == Utilities.FolderStatusEnum.NotSpecified))
                    {
                        downloadFolderPath = defaultDownloadFolderPath;
                    }
                }
                else
                {
                    downloadFolderPath = defaultDownloadFolderPath;
                }

                //If it's default download folder path
                if (downloadFolderPath == defaultDownloadFolderPath && !Directory.Exists(defaultDownloadFolderPath))
                {
                    Directory.CreateDirectory(downloadFolderPath);
                }

                return downloadFolderPath;
            }
            set
            {
                // The value is stored as given, with no validation; checking and fallback happen
                // only when the getter reads it.
                SetGeneralSetting(DOWNLOAD_FOLDER, value);
            }
        }
       
        #endregion General setting propties
    }
}
