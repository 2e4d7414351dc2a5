using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// The view model of one device: its state for the device tile, its chat and file transfer
    /// services and the commands and drops that reach it. Folder nodes use one without a device.
    /// </summary>
    public class NodeViewModel : ViewModelBase
    {
        private CCDevice _device;
        private bool _showDeviceName = true;
        private bool _isDropAllowed = true;
        private bool _isDragOverUs = false;

        public NodeViewModel(CCDevice device)
        {
            _device = device;

            // A device starts on the receiving end of a file transfer; a drop of files makes it
            // the sending end.
            if (device != null)
            {
                ChatService = new NewChatService(device.MiniDashDevice);
                FileTransferService = new FileTransferService(device.MiniDashDevice);
            }

            ChatCommand = new RelayCommand(x => App.ServiceController.Connect(this, Enum_ServiceType.Chat), CanExecuteChatCommand);
            ToggleFavoriteSettingCommand = new RelayCommand(x => ExecuteToggleFavoriteSetting());
            LocalDeviceMenu_DownloadsCommand = new RelayCommand(x => Process.Start("explorer.exe", App.DB.DownloadFolder));
            LocalDeviceMenu_HotspotSettingsCommand = new RelayCommand(x => CCDashDialog.ShowHotspotSecuritySettingsDlg());
        }

        #region Properties

        /// <summary>
        /// Setting a new device (the engine reported a change) refreshes every state of the tile.
        /// </summary>
        public CCDevice Device
        {
            get { return _device; }
            set
            {
                _device = value;
                OnPropertyChanged("Device");
                OnPropertyChanged("DisplayName");
                OnPropertyChanged("IsFavorite");
                OnPropertyChanged("IsAvailable");
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("IsConnected");
                OnPropertyChanged("IsSyncDevice");
                OnPropertyChanged("IsSuccess");
                OnPropertyChanged("IsFailure");
            }
        }

        /// <summary>
        /// The name the user gave the device, or else the device's own name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (_device == null)
                {
                    return string.Empty;
                }
                return string.IsNullOrEmpty(_device.MiniDashDevice.FriendlyName) ? _device.MiniDashDevice.Name : _device.MiniDashDevice.FriendlyName;
            }
        }

        public bool ShowDeviceName
        {
            get { return _showDeviceName; }
            set
            {
                _showDeviceName = value;
                OnPropertyChanged("ShowDeviceName");
            }
        }

        public bool IsFavorite
        {
            get { return _device != null && _device.IsFavorite; }
        }

        public bool IsAvailable
        {
            get { return _device != null && _device.MiniDashDevice.ConnectionStatus != Enum_ConnectionStatus.DeviceUnavailable; }
        }

        public bool IsBusy
        {
            get { return HasServiceIn(Enum_ConnectionStatus.Connecting); }
        }

        public bool IsConnected
        {
            get { return _device != null && _device.IsAnyServiceIPorSocketConnected(); }
        }

        public bool IsSyncDevice
        {
            get { return _device != null && _device.IsSyncDevice; }
        }

        public bool IsSuccess
        {
            get { return HasServiceIn(Enum_ConnectionStatus.InSession); }
        }

        public bool IsFailure
        {
            get { return HasServiceIn(Enum_ConnectionStatus.ConnectionError, Enum_ConnectionStatus.ConnectionTimeout); }
        }

        /// <summary>
        /// False only while something is dragged over the tile that it does not take.
        /// </summary>
        public bool IsDropAllowed
        {
            get { return _isDropAllowed; }
            private set
            {
                _isDropAllowed = value;
                OnPropertyChanged("IsDropAllowed");
            }
        }

        public bool IsDragOverUs
        {
            get { return _isDragOverUs; }
            private set
            {
                _isDragOverUs = value;
                OnPropertyChanged("IsDragOverUs");
            }
        }

        public NewChatService ChatService { get; private set; }

        public FileTransferService FileTransferService { get; private set; }

        public ICommand ChatCommand { get; private set; }

        public ICommand ToggleFavoriteSettingCommand { get; private set; }

        public ICommand LocalDeviceMenu_DownloadsCommand { get; private set; }

        public ICommand LocalDeviceMenu_HotspotSettingsCommand { get; private set; }

        #endregion

        #region Methods

        public bool CanExecuteChatCommand(object parameter)
        {
            return _device != null && _device.AllowChat;
        }

        public void OnDragEnter(DragEventArgs e, Node targetNode)
        {
            OnDragOver(e, targetNode);
        }

        /// <summary>
        /// targetNode is null for a drag from outside (files) and set for a node dragged from
        /// another tile.
        /// </summary>
        public void OnDragOver(DragEventArgs e, Node targetNode)
        {
            bool allowed = IsDropAccepted(e, targetNode);
            IsDragOverUs = true;
            IsDropAllowed = allowed;
            e.Effects = allowed ? e.AllowedEffects : DragDropEffects.None;
            e.Handled = true;
        }

        public void OnDragLeave(DragEventArgs e)
        {
            IsDragOverUs = false;
            IsDropAllowed = true;
        }

        /// <summary>
        /// Files dropped on a device are sent to it; a favorite device dropped on a favorite
        /// folder is copied (Ctrl) or moved into it.
        /// </summary>
        public void OnDrop(DragEventArgs e, Node targetNode, bool isCopy)
        {
            IsDragOverUs = false;
            IsDropAllowed = true;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (_device != null && _device.AllowFileTransfer)
                {
                    SendFiles((string[])e.Data.GetData(DataFormats.FileDrop));
                }
            }
            else if (targetNode is FavoriteFolderNode && e.Data.GetDataPresent(typeof(DeviceNode)))
            {
                DeviceNode sourceNode = (DeviceNode)e.Data.GetData(typeof(DeviceNode));
                if (sourceNode.DVM.IsFavorite)
                {
                    if (isCopy)
                    {
                        App.Favorites.CopyFavoriteDeviceToFavoriteFolder(sourceNode, (FavoriteFolderNode)targetNode);
                    }
                    else
                    {
                        App.Favorites.MoveFavoriteDeviceToFavoriteFolder(sourceNode, (FavoriteFolderNode)targetNode);
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// Makes this device the sending end of a transfer of these files and paths, and connects.
        /// </summary>
        public void SendFiles(string[] paths)
        {
            FileTransferService = new FileTransferService(_device.MiniDashDevice, new List<string>(paths));
            // An open file sharing window for this device is closed first, as the receiving side
            // does, or Connect finds it and opens no window to start the send.
            App.ServiceController.CloseActiveServiceWindow(this, Enum_ServiceType.FileSharing);
            App.ServiceController.Connect(this, Enum_ServiceType.FileSharing);
        }

        /// <summary>
        /// Makes this device the receiving end of the transfer it now offers.
        /// </summary>
        public void ReceiveFiles()
        {
            FileTransferService = new FileTransferService(_device.MiniDashDevice);
        }

        private bool IsDropAccepted(DragEventArgs e, Node targetNode)
        {
            if (targetNode == null)
            {
                return e.Data.GetDataPresent(DataFormats.FileDrop) && _device != null && _device.AllowFileTransfer;
            }
            DeviceNode sourceNode = e.Data.GetData(typeof(DeviceNode)) as DeviceNode;
            return targetNode is FavoriteFolderNode && sourceNode != null && sourceNode.DVM.IsFavorite;
        }

        private void ExecuteToggleFavoriteSetting()
        {
            App.Favorites.ToggleDeviceFavorite(_device);
            OnPropertyChanged("IsFavorite");
        }

        private bool HasServiceIn(params Enum_ConnectionStatus[] statuses)
        {
            return _device != null && _device.SupportedServices.Any(s => statuses.Contains(s.MiniDashService.ConnectionStatus));
        }

        #endregion
    }
}
