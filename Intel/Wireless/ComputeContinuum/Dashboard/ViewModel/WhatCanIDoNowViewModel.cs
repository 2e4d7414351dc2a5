/*
 * Builds a fixed list of items for a panel: three per-service items, each with a sorted device
 * sub-list, a My WiFi link, a refresh link, and an "other choices" item with its own sub-links.
 * Device lists change step by step from DeviceListChangedEventArgs: removed and changed devices
 * are dropped, then added or changed devices that still qualify get fresh entries. After each list
 * change, radio, hotspot, ICS or connection event, RefreshUI sets the status text, the visibility
 * of each link and the header. Connection events are queued on the dispatcher, and device links
 * are disabled while a connection is Connecting. The constructor must build items and lists before
 * the first refresh and before subscribing.
 */
using System;
using MiniDashboardLib;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Media;


namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	using Service = MiniDashboardLib.Service;

	public class WhatCanIDoNowViewModel : ViewModelBase, INotifyPropertyChanged
	{
		/// <summary>
		/// Lets BeginInvoke pass both the service and the new status to
		/// HandleConnectionStatusChanged.
		/// </summary>
		private delegate void InvokeDelegateConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus);

		public event PropertyChangedEventHandler PropertyChanged;

		private Controller _Controller = null;

		private string _windowHeaderText = null;
		private string _statusMessageText = null;

		/// <summary>
		/// One command instance is shared by every link; each link's CommandHandler decides what a
		/// click does.
		/// </summary>
		private WCIDNLinkClickedCommand _linkClickedCommand = null;

		/// <summary>
		/// Set only by scan events; read by SetStatusMessage.
		/// </summary>
		private bool _isScanning = false;

		private ObservableCollection<WCIDNItemType> _whatNowItems = null;

		private WCIDNLinkType _addLegacyDeviceLink = null;
		private WCIDNLinkType _shareMyInternetConnectionLink = null;
		private WCIDNLinkType _turnOnHotSpotLink = null;
		private WCIDNLinkType _myWiFiOnLink = null;
		private WCIDNLinkType _refreshLink = null;

		private WCIDNLinkType _chatLink = null;
		private WCIDNLinkType _fileTransferLink = null;
		private WCIDNLinkType _basicConnectLink = null;

		/// <summary>
		/// Created by AddWCIDNItemForService through ref, and bound through a sorted default view
		/// rather than directly.
		/// </summary>
		ObservableCollection<WCIDNDeviceType> _listOfDevicesForChat = null;
		ObservableCollection<WCIDNDeviceType> _listOfDevicesForFileTransfer = null;
		ObservableCollection<WCIDNDeviceType> _listOfDevicesForBasicConnect = null;

		/// <summary>
		/// Takes the engine, builds the items (the three services, My WiFi, refresh and the other
		/// choices) and the device lists, and then follows the engine, the switches and the data
		/// store.
		/// </summary>
		public WhatCanIDoNowViewModel()
		{
			// _linkClickedCommand must exist before the Add methods run, since each of them copies
			// it into its links.
			_Controller = App.DataStore.Controller;
			_linkClickedCommand = new WCIDNLinkClickedCommand();
			_whatNowItems = new ObservableCollection<WCIDNItemType>();

			// The fields are passed by ref so the helper can create the list and the link and
			// store them back into these fields.
			AddWCIDNItemForService(Enum_ServiceType.Chat, ref _listOfDevicesForChat, ref _chatLink);
			AddWCIDNItemForService(Enum_ServiceType.FileSharing, ref _listOfDevicesForFileTransfer, ref _fileTransferLink);
			AddWCIDNItemForService(Enum_ServiceType.BasicP2PConnection, ref _listOfDevicesForBasicConnect, ref _basicConnectLink);
			AddWCIDNItemForMyWiFiOn();
			AddWCIDNItemForRefresh();
			AddWCIDNForOtherChoices();

			// Runs after every link exists, because it ends in RefreshUI, which reads the link
			// fields.
			InitializeRefreshListOfDevicesForServices();

			// Subscribed last, so no handler can fire before the lists and links are set.
			_Controller.OnConnectionStatusChanged += OnConnectionStatusChanged;
			App.PanLibrary.ScanStatusChangedEvent += OnScanStatusChanged;
			App.PanLibrary.RadioChangedEvent += OnRadioChanged;
			App.PanLibrary.HotSpotChangedEvent += OnHotSpotChanged;
			App.PanLibrary.ICSChangedEvent += OnICSChanged;
			App.DataStore.DeviceListChangedEvent += HandleDeviceListChanged;
		}

		private void InitializeRefreshListOfDevicesForServices()
		{
			// For example, with devices A and B in the store, the args carry changed = [A, B] and
			// empty added and removed lists. The still-empty service lists then lose nothing and
			// gain A and B wherever they qualify.
			List<string> changedDevices = new List<string>();

			foreach (NodeViewModel dvm in App.DataStore.AllDevices)
			{
				changedDevices.Add(dvm.Device.MiniDashDevice.DeviceUID);
			}

			var args = new DeviceListChangedEventArgs(
				changedDevices,
				new List<string>(),
				new List<string>()
				);

			OnDeviceListChanged(args);
		}

		private void RefreshUI()
		{
            // The header is chosen by priority: any visible service link, then radio off, then My
            // WiFi off, else the refresh text.
            Log.WriteToLog("  Enter WCIDN - RefreshUI()", Enum_LogEntrySeverity.LogInfo);

			SetStatusMessage();

			// Must run before the checks below, since it sets the service link visibility they
			// read.
			RefreshLinks();

			if ((_chatLink.LinkVisibility == Visibility.Visible) || (_fileTransferLink.LinkVisibility == Visibility.Visible) || (_basicConnectLink.LinkVisibility == Visibility.Visible))
			{
                WindowHeaderText = (string) Application.Current.FindResource("MainUI_WCIDN_Header_BasedOnTheDevices");
			}
			else
			{
				if (!App.PanLibrary.IsHardwareRadioEnabled)
				{
                    WindowHeaderText = (string)Application.Current.FindResource("MainUI_WCIDN_Header_HWRadio");
				}
				else
				{
					if (!App.PanLibrary.IsMyWiFiEnabled)
					{
                        WindowHeaderText = (string)Application.Current.FindResource("MainUI_WCIDN_Header_MyWiFi");
					}
					else
					{
                        WindowHeaderText = (string)Application.Current.FindResource("MainUI_WCIDN_Header_Refresh");
					}
				}
			}

            Log.WriteToLog("  Exit WCIDN - RefreshUI()", Enum_LogEntrySeverity.LogInfo);
		}

		/// <summary>
		/// Updates one service's device list in place so the bound view keeps its items and its
		/// sort.
		/// </summary>
		private void RefreshListOfDevicesForService(DeviceListChangedEventArgs args, Enum_ServiceType serviceType, ObservableCollection<WCIDNDeviceType> wcidnDeviceList)
		{
			// Walks backwards so RemoveAt does not shift entries not yet checked.
			for (int i = wcidnDeviceList.Count; i > 0; --i)
			{
				if (args.RemovedDeviceGUIDs.Contains(wcidnDeviceList[i - 1].DVM.Device.MiniDashDevice.DeviceUID))
				{
					wcidnDeviceList.RemoveAt(i - 1);
				}
			}

			// Changed devices are dropped here and rebuilt below. For example, if device C changed
			// and is now connected for this service, it is removed and not added back.
			for (int i = wcidnDeviceList.Count; i > 0; --i)
			{
				if (args.ChangedDeviceGUIDs.Contains(wcidnDeviceList[i - 1].DVM.Device.MiniDashDevice.DeviceUID))
				{
					wcidnDeviceList.RemoveAt(i - 1);
				}
			}

			// Every device in the store is checked, but only those named in added or changed get
			// an entry; unchanged devices already in the list stay as they were.
			foreach (NodeViewModel dvm in App.DataStore.AllDevices)
			{
				if (WCIDNServiceHelper.DeviceSupportsService(dvm, serviceType))
				{
					if (!dvm.Device.IsServiceIPorSocketConnected(serviceType))
					{
						if (dvm.Device.MiniDashDevice.ConnectionStatus != Enum_ConnectionStatus.DeviceUnavailable)
						{
							if (args.AddedDeviceGUIDs.Contains(dvm.Device.MiniDashDevice.DeviceUID) || args.ChangedDeviceGUIDs.Contains(dvm.Device.MiniDashDevice.DeviceUID))
							{
								WCIDNLinkType newDeviceLink = new WCIDNLinkType();

								newDeviceLink.LinkText = dvm.DisplayName;
								newDeviceLink.LinkTooltip = dvm.DisplayName;
								newDeviceLink.LinkClickedCommand = _linkClickedCommand;
								newDeviceLink.CommandHandler = HandleDevice;

								// The entry gets its own NodeViewModel over the same Device, and
								// its node's name display is turned off.
								NodeViewModel newDVM = new NodeViewModel(dvm.Device);
								Node newNode = new DeviceNode(newDVM);
								newNode.DVM.ShowDeviceName = false;

								WCIDNDeviceType newWcidnDevice = new WCIDNDeviceType();
								newWcidnDevice.TheNode = newNode;
								newWcidnDevice.DVM = newDVM;
								newWcidnDevice.ServiceType = serviceType;
								newWcidnDevice.DeviceLink = newDeviceLink;

								wcidnDeviceList.Add(newWcidnDevice);
							}
						}
					}
				}
			}
		}

		private void AddWCIDNItemForService(Enum_ServiceType serviceType, ref ObservableCollection<WCIDNDeviceType> wcidnDeviceList, ref WCIDNLinkType wcidnServiceLink)
		{
			wcidnDeviceList = new ObservableCollection<WCIDNDeviceType>();

            // The item binds to this default view, not the raw collection, so devices show sorted
            // by DVM.DisplayName whatever the insertion order.
            ICollectionView wcidnDevicelistSortWrapper = CollectionViewSource.GetDefaultView(wcidnDeviceList);
            wcidnDevicelistSortWrapper.SortDescriptions.Clear();
            wcidnDevicelistSortWrapper.SortDescriptions.Add(new SortDescription("DVM.DisplayName", ListSortDirection.Ascending));

			//
			// Init the wcidnServiceLink for the service type
			//
			wcidnServiceLink = new WCIDNLinkType();
			wcidnServiceLink.LinkText = WCIDNServiceHelper.GetLinkText(serviceType);
			wcidnServiceLink.LinkClickedCommand = _linkClickedCommand;
			wcidnServiceLink.CommandHandler = HandleLinkWithSubPanel;
			// The list was just created, so this always starts as "(0)".
			wcidnServiceLink.DeviceCountText = "(" + wcidnDeviceList.Count.ToString() + ")";

			WCIDNItems.Add(new WCIDNItemType()
						  {
							  Link = wcidnServiceLink,
							  SubPanelHeaderText = WCIDNServiceHelper.GetSubPanelHeaderText(serviceType),
							  SubPanelDeviceList = wcidnDevicelistSortWrapper,
							  HasSubPanel = true
						  });
		}

		private void UpdateWCIDNItemForService(Enum_ServiceType serviceType, ObservableCollection<WCIDNDeviceType> wcidnDeviceList, WCIDNLinkType wcidnServiceLink)
		{
			// For example, 2 devices give "(2)" and a visible link; 0 devices collapse the link,
			// which also affects the header choice in RefreshUI.
			wcidnServiceLink.DeviceCountText = "(" + wcidnDeviceList.Count.ToString() + ")";

			if (wcidnDeviceList.Count == 0)
			{
				wcidnServiceLink.LinkVisibility = Visibility.Collapsed;
			}
			else
			{
				wcidnServiceLink.LinkVisibility = Visibility.Visible;
			}
		}

		private void AddWCIDNItemForMyWiFiOn()
		{
			_myWiFiOnLink = new WCIDNLinkType();

            _myWiFiOnLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_TurnOnMyWiFi");
			_myWiFiOnLink.LinkClickedCommand = _linkClickedCommand;
			_myWiFiOnLink.CommandHandler = HandleMyWiFiOn;

			WCIDNItems.Add(new WCIDNItemType()
						  {
							  Link = _myWiFiOnLink
						  });
		}

		private void AddWCIDNItemForRefresh()
		{
			_refreshLink = new WCIDNLinkType();

            _refreshLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_Refresh");
			_refreshLink.LinkClickedCommand = _linkClickedCommand;
			_refreshLink.CommandHandler = HandleRefresh;

			WCIDNItems.Add(new WCIDNItemType()
						  {
							  Link = _refreshLink
						  });
		}

		/// <summary>
		/// Builds five sub-links. Only the three whose visibility RefreshLinks changes are kept in
		/// fields; help and learn-more live only in the list.
		/// </summary>
		private void AddWCIDNForOtherChoices()
		{
			ObservableCollection<WCIDNLinkType> otherChoicesLinkList = new ObservableCollection<WCIDNLinkType>();

			_addLegacyDeviceLink = new WCIDNLinkType();

            _addLegacyDeviceLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_AddLegacyDevice");
			_addLegacyDeviceLink.LinkClickedCommand = _linkClickedCommand;
			_addLegacyDeviceLink.CommandHandler = HandleAddLegacyDevice;

			otherChoicesLinkList.Add(_addLegacyDeviceLink);

			_shareMyInternetConnectionLink = new WCIDNLinkType();

            _shareMyInternetConnectionLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_ShareMyInternetConnection");
			_shareMyInternetConnectionLink.LinkClickedCommand = _linkClickedCommand;
			_shareMyInternetConnectionLink.CommandHandler = HandleShareMyInternetConnection;

			otherChoicesLinkList.Add(_shareMyInternetConnectionLink);

			_turnOnHotSpotLink = new WCIDNLinkType();

            _turnOnHotSpotLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_TurnOnHotSpot");
			_turnOnHotSpotLink.LinkClickedCommand = _linkClickedCommand;
			_turnOnHotSpotLink.CommandHandler = HandleTurnOnHotSpot;

			otherChoicesLinkList.Add(_turnOnHotSpotLink);

			WCIDNLinkType helpLink = new WCIDNLinkType();
            helpLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_GetHelp");
			helpLink.LinkClickedCommand = _linkClickedCommand;
			helpLink.CommandHandler = HandleHelp;

			otherChoicesLinkList.Add(helpLink);

			WCIDNLinkType learnMoreLink = new WCIDNLinkType();
            learnMoreLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_LearnMore");
			learnMoreLink.LinkClickedCommand = _linkClickedCommand;
			learnMoreLink.CommandHandler = HandleLearnMore;

			otherChoicesLinkList.Add(learnMoreLink);

			WCIDNLinkType otherChoicesLink = new WCIDNLinkType();

            otherChoicesLink.LinkText = (string)Application.Current.FindResource("MainUI_WCIDN_Link_ShowOtherChoices");
			otherChoicesLink.LinkClickedCommand = _linkClickedCommand;
			// The parent link only expands or collapses the sub-panel holding these links.
			otherChoicesLink.CommandHandler = HandleLinkWithSubPanel;

			WCIDNItems.Add(new WCIDNItemType()
						  {
							  Link = otherChoicesLink,
							  SubPanelLinkList = otherChoicesLinkList,
							  HasSubPanel = true
						  });
		}

		private void RefreshLinks()
		{
			UpdateWCIDNItemForService(Enum_ServiceType.Chat, _listOfDevicesForChat, _chatLink);
			UpdateWCIDNItemForService(Enum_ServiceType.FileSharing, _listOfDevicesForFileTransfer, _fileTransferLink);
			UpdateWCIDNItemForService(Enum_ServiceType.BasicP2PConnection, _listOfDevicesForBasicConnect, _basicConnectLink);

			//
			// Update the Add Legacy Device link
			//
			if (App.PanLibrary.IsHotSpotEnabled)
			{
				_addLegacyDeviceLink.LinkVisibility = Visibility.Visible;
			}
			else
			{
				_addLegacyDeviceLink.LinkVisibility = Visibility.Collapsed;
			}

			//
			// Update the Share My Internet Connection Link
			//
			if (!App.PanLibrary.IsICSEnabled && App.PanLibrary.IsHotSpotEnabled)
			{
				_shareMyInternetConnectionLink.LinkVisibility = Visibility.Visible;
			}
			else
			{
				_shareMyInternetConnectionLink.LinkVisibility = Visibility.Collapsed;
			}

			//
			// Update the Turn On Hotspot Link
			//
			if (!App.PanLibrary.IsHotSpotEnabled && App.HomeViewModel.ToggleHotSpotCommand.CanExecute(null))
			{
				_turnOnHotSpotLink.LinkVisibility = Visibility.Visible;
			}
			else
			{
				_turnOnHotSpotLink.LinkVisibility = Visibility.Collapsed;
			}

			//
			// Update the Refresh Link
			//
			if (App.PanLibrary.IsMyWiFiEnabled)
			{
				_refreshLink.LinkVisibility = Visibility.Visible;
			}
			else
			{
				_refreshLink.LinkVisibility = Visibility.Collapsed;
			}

			//
			// Update the MyWiFiOn Link
			//
			if (App.PanLibrary.IsHardwareRadioEnabled && !App.PanLibrary.IsMyWiFiEnabled)
			{
				_myWiFiOnLink.LinkVisibility = Visibility.Visible;
			}
			else
			{
				_myWiFiOnLink.LinkVisibility = Visibility.Collapsed;
			}
		}

		private void SetStatusMessage()
		{
			if (_isScanning)
			{
                StatusMessageText = (string)Application.Current.FindResource("MainUI_WCIDN_Status_CheckingForDevices");
			}
			else
			{
				StatusMessageText = null;
			}
		}

		/// <summary>
		/// Any status other than ScanStarted clears the flag. Only the message is updated here, not
		/// the links.
		/// </summary>
		private void OnScanStatusChanged(ScanStatus newScanStatus)
		{
			if (newScanStatus == ScanStatus.ScanStarted)
			{
				_isScanning = true;
			}
			else
			{
				_isScanning = false;
			}

			SetStatusMessage();
		}

		/// <summary>
		/// Both calls are queued with BeginInvoke and run in order on the UI thread: first device
		/// links are enabled or disabled, then the panel refreshes. Connecting disables every
		/// device link, and any other status enables them again.
		/// </summary>
		private void OnConnectionStatusChanged(Object sender, Enum_ConnectionStatus newStatus)
		{
			if (newStatus == Enum_ConnectionStatus.Connecting)
			{
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action<bool>(SetDeviceListEnabledStates), false);
			}
			else
			{
				System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action<bool>(SetDeviceListEnabledStates), true);
			}

			// HandleConnectionStatusChanged reads changedService.ServiceType for its log lines.
			Service changedService = sender as Service;

			System.Windows.Application.Current.Dispatcher.BeginInvoke(new InvokeDelegateConnectionStatusChanged(HandleConnectionStatusChanged), changedService, newStatus);
		}

		private void OnDeviceListChanged(DeviceListChangedEventArgs args)
		{
            Log.WriteToLog("Enter Dashboard - WCIDN - OnDeviceListChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);

			// The lists must be updated before RefreshUI, because their counts decide link
			// visibility and the header.
			RefreshListOfDevicesForService(args, Enum_ServiceType.Chat, _listOfDevicesForChat);
			RefreshListOfDevicesForService(args, Enum_ServiceType.FileSharing, _listOfDevicesForFileTransfer);
			RefreshListOfDevicesForService(args, Enum_ServiceType.BasicP2PConnection, _listOfDevicesForBasicConnect);

			RefreshUI();

            Log.WriteToLog("Exit Dashboard - WCIDN - OnDeviceListChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);
		}

		private void OnRadioChanged()
		{
            Log.WriteToLog("Enter Dashboard - WCIDN - OnRadioChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);

			RefreshUI();

            Log.WriteToLog("Exit Dashboard - WCIDN - OnRadioChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);
		}

		private void OnHotSpotChanged()
		{
            Log.WriteToLog("Enter Dashboard - WCIDN - OnHotSpotChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);

			RefreshUI();

            Log.WriteToLog("Exit Dashboard - WCIDN - OnHotSpotChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);
		}

		private void OnICSChanged()
		{
            Log.WriteToLog("Enter Dashboard - WCIDN - OnICSChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);

			RefreshUI();

            Log.WriteToLog("Exit Dashboard - WCIDN - OnICSChanged() handler - About to RefreshUI()", Enum_LogEntrySeverity.LogInfo);
		}

		private void HandleConnectionStatusChanged(Service changedService, Enum_ConnectionStatus newStatus)
		{
            Log.WriteToLog(string.Format("Enter WCIDN - HandleConnectionStatusChanged({0}, {1})", changedService.ServiceType, newStatus), Enum_LogEntrySeverity.LogInfo);

			RefreshUI();

            Log.WriteToLog(string.Format("Exit  WCIDN - HandleConnectionStatusChanged({0}, {1})", changedService.ServiceType, newStatus), Enum_LogEntrySeverity.LogInfo);
		}

		/// <summary>
		/// Toggles the item's expanded flag and animates the sub-panel's vertical scale. isExpanded
		/// keeps the state from before the toggle. 101 discrete keyframes, 3 ms apart, cover 0 to
		/// 300 ms, and ScaleY changes by 0.01 per frame: expanding goes 0.00 to 1.00, collapsing
		/// goes 1.00 to 0.00. For example, frame 50 sits at 150 ms with scale 0.50.
		/// </summary>
		public void HandleLinkWithSubPanel(object obj)
		{
			WCIDNItemType item = (WCIDNItemType) obj;

			bool isExpanded = item.Link.SubPanelExpanded;
			item.Link.SubPanelExpanded = !item.Link.SubPanelExpanded;

			ObjectAnimationUsingKeyFrames anim = new ObjectAnimationUsingKeyFrames();

			// Decimal makes one hundred 0.01 steps land exactly on 1.0 or 0.0.
			decimal curScale = 0.0m;

			if (isExpanded)
			{
				curScale = 1.0m;
			}
			else
			{
				curScale = 0.0m;
			}

			int totalTime = 0;

			for (int i = 0; i <= 100; i++)
			{
				ScaleTransform s = new ScaleTransform();
				s.ScaleY = Convert.ToDouble(curScale);

				DiscreteObjectKeyFrame oc = new DiscreteObjectKeyFrame(s, TimeSpan.FromMilliseconds(totalTime));
				anim.KeyFrames.Add(oc);
				totalTime += 3;

				if (isExpanded)
				{
					curScale = curScale - 0.01m;
				}
				else
				{
					curScale = curScale + 0.01m;
				}
			}

			StackPanel parentResultsStack = GetSubPanelForLink(item);
			// Animating LayoutTransform rather than RenderTransform makes the surrounding layout
			// grow and shrink with the panel.
			parentResultsStack.BeginAnimation(StackPanel.LayoutTransformProperty, anim);
		}

		/// <summary>
		/// Finds the panel by walking the view: the ItemsControl named "WCIDNItemsControl" in the
		/// main window, then this item's container, then a StackPanel found under it, then a
		/// StackPanel found under that. If the item template's nesting changes, this lookup changes
		/// too.
		/// </summary>
		private StackPanel GetSubPanelForLink(WCIDNItemType wcidnItem)
		{
			ItemsControl WCIDNItemsControlListView = LogicalTreeHelper.FindLogicalNode(Application.Current.MainWindow, "WCIDNItemsControl") as ItemsControl;
			DependencyObject WCIDNListViewContainer = WCIDNItemsControlListView.ItemContainerGenerator.ContainerFromItem(wcidnItem);
			StackPanel resultsStack = Utilities.FindChildByType<StackPanel>(WCIDNListViewContainer);
			StackPanel linkSubPanelStack = Utilities.FindChildByType<StackPanel>(resultsStack);
			return linkSubPanelStack;
		}

		public void HandleRefresh(object obj)
		{
			WCIDNItemType wcidnItem = (WCIDNItemType)obj;

          	// _isScanning has not changed yet at this point; the checking message appears only
          	// when the ScanStarted event arrives.
          	SetStatusMessage();

			App.PanLibrary.StartScan();
		}

		public void HandleMyWiFiOn(object obj)
		{
			WCIDNItemType wcidnItem = (WCIDNItemType)obj;

			// My WiFi is switched through the home view's toggle command.
			App.HomeViewModel.ToggleMyWiFiCommand.Execute(null);
		}

		public void HandleDevice(object obj)
		{
			WCIDNDeviceType wcidnDevice = (WCIDNDeviceType) obj;
			// The entry's ServiceType tells the helper which service to run for this device.
			WCIDNServiceHelper.ExecuteCommandForService(wcidnDevice);
		}

		public void HandleAddLegacyDevice(object obj)
		{
			WCIDNLinkType wcidnLink = (WCIDNLinkType) obj;

			WCIDNServiceHelper.ExecuteCommandForAddLegacyDevice();
		}

		public void HandleShareMyInternetConnection(object obj)
		{
			WCIDNLinkType wcidnLink = (WCIDNLinkType)obj;

			WCIDNServiceHelper.ExecuteCommandForShareMyInternetConnection();
		}

		public void HandleTurnOnHotSpot(object obj)
		{
			WCIDNLinkType wcidnLink = (WCIDNLinkType)obj;

			WCIDNServiceHelper.ExecuteCommandForTurnOnHotSpot();
		}

		public void HandleHelp(object obj)
		{
			WCIDNLinkType wcidnLink = (WCIDNLinkType)obj;

			ErrorView.ShowErrorMessage("This feature is not yet implemented.");
		}

		public void HandleLearnMore(object obj)
		{
			WCIDNLinkType wcidnLink = (WCIDNLinkType)obj;

			ErrorView.ShowErrorMessage("This feature is not yet implemented.");
		}

		/// <summary>
		/// Filled once in the constructor, in this order: chat, file transfer, basic connect, My
		/// WiFi, refresh, other choices. Items are never added or removed later; only link state
		/// changes.
		/// </summary>
		public ObservableCollection<WCIDNItemType> WCIDNItems
		{
			get { return _whatNowItems; }
		}

		public string WindowHeaderText
		{
			get
			{
				return _windowHeaderText;
			}
			set
			{
				_windowHeaderText = value;
				// Raised on every set, even when the value is the same.
				NotifyPropertyChanged("WindowHeaderText");
			}
		}

		public string StatusMessageText
		{
			get
			{
				return _statusMessageText;
			}
			set
			{
				_statusMessageText = value;
				NotifyPropertyChanged("StatusMessageText");
			}
		}

		private void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}

		/// <summary>
		/// Covers all three service lists, since one connection attempt locks every device link.
		/// </summary>
		private void SetDeviceListEnabledStates(bool isEnabled)
		{
			foreach (WCIDNDeviceType wcidnDevice in _listOfDevicesForBasicConnect)
			{
				wcidnDevice.DeviceLink.LinkEnabled = isEnabled;
			}

			foreach (WCIDNDeviceType wcidnDevice in _listOfDevicesForChat)
			{
				wcidnDevice.DeviceLink.LinkEnabled = isEnabled;
			}

			foreach (WCIDNDeviceType wcidnDevice in _listOfDevicesForFileTransfer)
			{
				wcidnDevice.DeviceLink.LinkEnabled = isEnabled;
			}
		}

		/// <summary>
		/// Adapts the data store event's signature to OnDeviceListChanged.
		/// </summary>
		private void HandleDeviceListChanged(object source, DeviceListChangedEventArgs args)
		{
			OnDeviceListChanged(args);
		}
	}

	/// <summary>
	/// HasSubPanel is set for the service items, which use SubPanelDeviceList, and for the
	/// other-choices item, which uses SubPanelLinkList.
	/// </summary>
	public class WCIDNItemType : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public WCIDNLinkType Link { get; set; }
		public bool HasSubPanel { get; set; }
		public String SubPanelHeaderText { get; set; }
		public ICollectionView SubPanelDeviceList { get; set; }
		public ObservableCollection<WCIDNLinkType> SubPanelLinkList { get; set; }

	  private void NotifyPropertyChanged(String info)
	  {
		if (PropertyChanged != null)
		{
		  PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	  }
	}

	/// <summary>
	/// One entry per device per service list. The DeviceUID under DVM is matched against the args
	/// lists, and ServiceType picks what a click runs.
	/// </summary>
	public class WCIDNDeviceType
	{
		public NodeViewModel DVM { get; set; }
		public Node TheNode { get; set; }
		public Enum_ServiceType ServiceType { get; set; }
		public WCIDNLinkType DeviceLink { get; set; }
	}
}
