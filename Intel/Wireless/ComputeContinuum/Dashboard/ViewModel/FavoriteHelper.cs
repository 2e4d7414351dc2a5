/*
 * Keeps an in-memory copy of the favorite folders and the device UIDs each one holds, with App.DB
 * as the store. Every change is written to App.DB first. RefreshFavoriteStructure then clears both
 * dictionaries, rebuilds them from the folder XML nodes and raises FavoriteInfoChangedEvent with a
 * reason and, for device moves and copies, the DeviceNode involved. Folder creation, removal and
 * renaming are driven by dialogs and act only on the confirming button. A device may sit in
 * several folders at once; folder 0 is the root, and the database calls address other folders by
 * display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Security.Cryptography;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    #region FavoriteHelper Class

    public class FavoriteHelper 
    {
        #region Private Data Members

        // Note: mFavorites holds the list of CCDevice objects that were added to Favorites, i.e., a Dictionary<DeviceGuid, CCDevice>
        // mFavoriteStructure holds the *structure* of the Favorites: list of Favorite Folders and the device Guids contained in each folder
        // multiple folders can contain the same device - device remains the single instance in Favorites and the device Guid is a child of the containing folders.
        private Dictionary<int, HashSet<string>> mFavoriteStructure = null;      // FolderUniqueID => Set<DeviceGuid>
        /// <summary>
        /// Rebuilt by every refresh. FavoriteFolders hands out this same instance, so callers see
        /// its contents replaced.
        /// </summary>
        private Dictionary<int, string> mFavoriteFolders = null;                 // FolderUniqueID => FolderDisplayName
        /// <summary>
        /// After a refresh, this is one more than the ID of the last folder read; for folders read
        /// in the order 0, 3, 5 it is 6.
        /// </summary>
        private int mNextFolderUniqueID;
        #endregion

        #region Public Data Members

        /// <summary>
        /// Raised at the end of every refresh. Nothing can subscribe during the constructor, so the
        /// initialization refresh reaches no handler.
        /// </summary>
        public event FavoriteInfoChangedDelegate FavoriteInfoChangedEvent;

        #endregion

        #region Public Properties

        public IEnumerable<int> GetFavoriteFolderIdsForDevice(string deviceUID)
        {
            // The query is deferred: it reads mFavoriteStructure when enumerated, so its result
            // reflects the structure at that time, not at the call.
            return mFavoriteStructure.Where(kvp => kvp.Value.Contains(deviceUID)).Select(kvp => kvp.Key);
        }

        public Dictionary<int, string> FavoriteFolders { get { return mFavoriteFolders; } }

        public int DefaultRootFolderID { get { return 0; } }    // Default folder id for root folder

        #endregion

        #region Constructor

        public FavoriteHelper()
        {
            mFavoriteFolders = new Dictionary<int, string>();
            mFavoriteStructure = new Dictionary<int, HashSet<string >>();
            mNextFolderUniqueID = DefaultRootFolderID;

            RefreshFavoriteStructure(RefreshFavoriteReason.Initialization, null);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adding a favorite places the device only in the root folder, while removing one takes it
        /// out of every folder. A null device is ignored and causes no refresh.
        /// </summary>
        public void ToggleDeviceFavorite(CCDevice device)
        {
            if (device == null) return;

            if (device.MiniDashDevice.IsFavorite)
            {
                device.MiniDashDevice.IsFavorite = false;
                App.DB.RemoveDeviceFromAllFavoriteFolders(device);
            }
            else
            {
                device.MiniDashDevice.IsFavorite = true;
                App.DB.AddDeviceToRootFavoriteFolder(device.CCDeviceUID);
            }

            RefreshFavoriteStructure(RefreshFavoriteReason.DeviceFavoriteSettingToggled, null);
        }

        public void CreateNewFavoriteFolder()
        {
            string groupName = "";
            DialogButtonType dialogResult = CCDashDialog.ShowAddGroupDlg(out groupName);

            if (dialogResult == DialogButtonType.Add)
            {
                // The new folder gets the current next ID; the refresh that follows recomputes
                // mNextFolderUniqueID from the database anyway.
                App.DB.AddFavoriteFolder(groupName, mNextFolderUniqueID);
                ++mNextFolderUniqueID;
                RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteFolderCreated, null);
            }
        }
        public void RemoveFavoriteFolder(FavoriteFolderNode toBeRemovedNode)
        {
            bool bMovetoRoot = true;
            DialogButtonType dialogResult = DialogButtonType.Delete;

            // An empty folder is deleted without a dialog, keeping the defaults of Delete and
            // move-to-root, which then move no devices.
            if (!App.HomeViewModel.IsFavoriteFolderEmpty(toBeRemovedNode))
            {
                dialogResult = CCDashDialog.ShowDeleteGroupDlg(toBeRemovedNode, out bMovetoRoot);
            }

            if (dialogResult == DialogButtonType.Delete)
            {
                if (bMovetoRoot)
                {
                    // The folder ID must be present in mFavoriteStructure, otherwise the indexer
                    // throws KeyNotFoundException.
                    HashSet<string> deviceUIDs = mFavoriteStructure[toBeRemovedNode.FavoriteFolderID];
                    foreach (string deviceUID in deviceUIDs)
                    {
                        App.DB.AddDeviceToRootFavoriteFolder(deviceUID);
                    }

                    // Devices are added to root before the folder is removed, so they stay
                    // favorites.
                    App.DB.RemoveFavoriteFolder(toBeRemovedNode.DisplayName);
                }
                else
                {
                    // deviceUIDs keeps the set taken here. ToggleDeviceFavorite refreshes, and the
                    // refresh fills mFavoriteStructure with new sets without changing this one, so
                    // the loop is not disturbed while later membership checks see the refreshed
                    // structure.
                    HashSet<string> deviceUIDs = mFavoriteStructure[toBeRemovedNode.FavoriteFolderID];
                    foreach (string deviceUID in deviceUIDs)
                    {
                        // if the device is member of another fav folder - we can safely remove it from the one requested - otherwise we will make it non-favorite

                        bool bDeviceExistsInOtherFavFolder = false;
                        foreach (KeyValuePair<int, HashSet<string>> kvp in mFavoriteStructure)
                        {
                            if (kvp.Key != toBeRemovedNode.FavoriteFolderID)
                            {
                                foreach (string otherFavDeviceUID in kvp.Value)
                                {
                                    if (otherFavDeviceUID == deviceUID)
                                    {
                                        bDeviceExistsInOtherFavFolder = true;
                                        break;
                                    }
                                }
                                if (bDeviceExistsInOtherFavFolder) break;
                            }
                        }

                        // if device does not exist in any other fav folder - it should be removed from fav
                        if (!bDeviceExistsInOtherFavFolder)
                        {
                            // The device stops being a favorite only if it is found in
                            // App.DataStore.AllDevices; otherwise only the folder removal below
                            // affects it.
                            foreach (NodeViewModel rootNode in App.DataStore.AllDevices)
                            {
                                if (rootNode.Device.CCDeviceUID == deviceUID)
                                {
                                    ToggleDeviceFavorite(rootNode.Device);
                                    break;
                                }
                            }
                        }
                    }

                    App.DB.RemoveFavoriteFolder(toBeRemovedNode.DisplayName);
                }

                RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteFolderRemoved, null);
            }
        }
        
        public void RenameFavoriteFolder(FavoriteFolderNode toBeRenamedNode)
        {
            string newGroupName = "";
            DialogButtonType dialogResult = CCDashDialog.ShowRenameGroupDlg(toBeRenamedNode, out newGroupName);
            
            if (dialogResult == DialogButtonType.Save)
            {
                string oldGroupName = toBeRenamedNode.DisplayName;

                App.DB.RenameFavoriteFolder(oldGroupName, newGroupName);
                RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteFolderRenamed, null);
            }
        }
        
        public void CopyFavoriteDeviceToFavoriteFolder(DeviceNode deviceNode, FavoriteFolderNode favFolderNode)
        {
            // Copying into a folder the device already belongs to changes nothing, and no refresh
            // or event follows.
            if (deviceNode.BelongsToFavoriteFolders.Contains(favFolderNode.FavoriteFolderID) == false)
            {
                App.DB.AddFavoriteDeviceToFavoriteFolder(deviceNode.DVM.Device, favFolderNode.DisplayName);
                RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteDeviceCopiedToFavoriteFolder, deviceNode);
            }
        }
        
        public void MoveFavoriteDeviceToFavoriteFolder(DeviceNode deviceNode, FavoriteFolderNode favFolderNode)
        {
            // Only the root membership is removed, and memberships in other folders stay. The
            // target folder is added unless already present, and the refresh runs in both cases.
            App.DB.RemoveDeviceFromFavoriteFolder(deviceNode.DVM.Device, App.DB.RootFolderName);

            if (deviceNode.BelongsToFavoriteFolders.Contains(favFolderNode.FavoriteFolderID) == false)
            {
                App.DB.AddFavoriteDeviceToFavoriteFolder(deviceNode.DVM.Device, favFolderNode.DisplayName);
            }

            RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteDeviceMovedToFavoriteFolder, deviceNode);
        }
        
        public void MoveFavoriteDeviceToFavoriteRootFolder(DeviceNode deviceNode, int currentFavFolderID)
        {
            // The current folder's display name is looked up from its ID because the database
            // removes by name; the ID must exist in FavoriteFolders.
            App.DB.RemoveDeviceFromFavoriteFolder(deviceNode.DVM.Device, App.Favorites.FavoriteFolders[currentFavFolderID]);
            if (deviceNode.BelongsToFavoriteFolders.Contains(App.Favorites.DefaultRootFolderID) == false)
            {
                App.DB.AddDeviceToRootFavoriteFolder(deviceNode.DVM.Device.CCDeviceUID);
            }
            RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteDeviceMovedToRootFolder, deviceNode);
        }        
        public void CopyFavoriteDeviceToFavoriteRootFolder(DeviceNode deviceNode)
        {
            // Refreshes only when the device was not yet in root.
            if (deviceNode.BelongsToFavoriteFolders.Contains(App.Favorites.DefaultRootFolderID) == false)
            {
                App.DB.AddDeviceToRootFavoriteFolder(deviceNode.DVM.Device.CCDeviceUID);
                RefreshFavoriteStructure(RefreshFavoriteReason.FavoriteDeviceCopiedToRootFolder, deviceNode);
            }
        }        
        /// <summary>
        /// Name comparison trims both sides and is case-sensitive, so "Work " matches "Work" but
        /// "work" does not. When renaming, node is the folder being edited and its own entry is
        /// skipped so its current name is not a clash; folderName must not be null.
        /// </summary>
        public bool FavoriteFolderExists(string folderName, FavoriteFolderNode node)
        {
            foreach (KeyValuePair<int, string> kvp in App.Favorites.FavoriteFolders)
            {      
                // If editted, skip the examination on the node itself.
                if (node != null)
                {
                    if (node.FavoriteFolderID == kvp.Key) continue;
                }
                if (kvp.Value.Trim() == folderName.Trim())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Non-public Methods

        // Populate the mFavoriteStructure and mFavoriteFolders dictionaries from what was read from DB.
        // This will destroy any previously existing info in these dictionaries.
        private void RefreshFavoriteStructure(RefreshFavoriteReason refreshReason, DeviceNode deviceNode)
        {
            // Both dictionaries are emptied before reading, so a folder missing from the database
            // disappears here too.
            mFavoriteFolders.Clear();
            mFavoriteStructure.Clear();

            XmlNodeList favoriteFoldersXml;
            // Each folder element must carry a numeric ID, since int.Parse throws otherwise, and a
            // repeated ID makes Dictionary.Add throw.
            App.DB.GetAllFavoriteFolderXmlNodes(out favoriteFoldersXml);

            // populate the FavoriteStructure from the database
            foreach (XmlNode xmlNode in favoriteFoldersXml)
            {
                // Attributes: "ID", "Name", "Children"
                XmlElement xmlElm = xmlNode as XmlElement;

                // ROOT folder has an ID key of 0
                int FavoriteFolderUniqueID = int.Parse(xmlElm.GetAttribute("ID"));
                string FavoriteFolderName = xmlElm.GetAttribute("Name");

                string allChildrenUIDs = xmlElm.GetAttribute("Children");

                // Children holds device UIDs separated by semicolons, and empty pieces are
                // dropped: "a;b;" gives {a, b}, and a missing or empty attribute gives an empty
                // set. The HashSet also drops repeated UIDs.
                string[] childrenUIDs = allChildrenUIDs.Split(';');     
                var childrenSet = new List<string>();

                foreach (string childUID in childrenUIDs)
                {
                    if (childUID != "")                 // This should not happen, actually...
                    {
                        childrenSet.Add(childUID);
                    }
                }

                mFavoriteStructure.Add(FavoriteFolderUniqueID, new HashSet<string>(childrenSet));
                mFavoriteFolders.Add(FavoriteFolderUniqueID, FavoriteFolderName);
                // Overwritten for each folder in turn, so the last folder in document order
                // decides the next ID.
                mNextFolderUniqueID = FavoriteFolderUniqueID + 1;
            }
            
            if (FavoriteInfoChangedEvent != null)
            {
                // deviceNode is null for refreshes not tied to a device move or copy.
                FavoriteInfoChangedEvent(refreshReason, deviceNode);
            }
        }

        #endregion
    }
    #endregion
}
