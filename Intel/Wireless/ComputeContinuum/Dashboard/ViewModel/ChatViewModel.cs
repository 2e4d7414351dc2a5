using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Text;
using System.Windows.Data;
using System.Windows.Threading;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	public partial class ChatViewModel : ViewModelBase, IServiceViewModel
	{
		/// <summary>
		/// Backing fields for the three commands; each is created on the first read of its property
		/// and then reused.
		/// </summary>
		private RelayCommand mCloseCommand;
		private RelayCommand mSendCommand;
		private RelayCommand mToggleFavoriteCommand;
		/// <summary>
		/// The device this chat window was opened with. Most members dereference it without a null
		/// check, so it must be set before the view model is used.
		/// </summary>
		private NodeViewModel mRemoteDVM;
		/// <summary>
		/// Cleared by ServiceDisconnected when the remote device drops. It gates every send to
		/// RemoteDVM and decides whether index 1 of the participant list is shown as the remote
		/// device's name.
		/// </summary>
		private bool mIsRemoteDVMInChat;
		private string mChatInput;
		private int mChatHistorySelectedIndex;
		private ObservableCollection<ChatLineEntry> mChatHistory;
		private Guid mSessionID;
		/// <summary>
		/// Used as a set of message IDs; the stored value is always 0. Both received and locally
		/// sent IDs go in, so a packet that loops back through another peer is shown and relayed
		/// only once.
		/// </summary>
		private Hashtable mReceivedMessages;
		/// <summary>
		/// Devices added through AddInvitee. Each has its receive callback hooked, and each gets
		/// every relayed text, join/leave update and participant list.
		/// </summary>
		private List<NodeViewModel> mInvitedDvms;
		/// <summary>
		/// Drives 333 ms resends of the session ID and participant list after a chat socket
		/// connects; mTimerTimestamp marks when that 30-second window began.
		/// </summary>
		private DispatcherTimer mTimer;
		private DateTime mTimerTimestamp;
		private ChatView mChatView;
		/// <summary>
		/// Backing list for AddChatParticipantsList. It is kept across reads so the default
		/// collection view WPF returns for it stays the same instance.
		/// </summary>
		private List<Node> mNodeList;
		/// <summary>
		/// Everyone in the session, the local device included. AllChatParticipantDisplayNames
		/// treats index 0 as the local device and, while the remote device is in chat, index 1 as
		/// the remote device.
		/// </summary>
		private ObservableCollection<NodeViewModel> mAllParticipantsInOneSession;
		/// <summary>
		/// Drives 100 ms resends of the session ID to the newest invitee; mTimerTimestamp2 marks
		/// when that 10-second window began.
		/// </summary>
		private DispatcherTimer mTimer2;
		private DateTime mTimerTimestamp2;

		/// <summary>
		/// Self only writes to the local history and never touches the network. Specific means the
		/// node argument is the target. SendTextToRecipient throws for Self.
		/// </summary>
		private enum SendToTarget
		{
			Self,
			RemoteDVMOnly,
			AllInvitees, 
			Specific
		}


		/// <summary>
		/// Get/set the ID of the chat session
		/// </summary>
		private Guid SessionID
		{
			get { return mSessionID; }
			set { mSessionID = value; }
		}

		/// <summary>
		/// Is this device inviting (true) or responding to invitation
		/// For initiator, SessionID = Guid.Empty, until connection established, when the connected recipient assigns the SessionID
		/// </summary>
		public bool IsInvitor { get; set; }

        /// <summary>
        /// Retrieves the dvm of the remote device
        /// </summary>
        public NodeViewModel RemoteDVM
		{
			get
			{
				return mRemoteDVM;
			}
			set
			{
				mRemoteDVM = value;
			}
		}

		/// <summary>
		/// When a device is disconnected
		/// </summary>
        /// <param name="disconnectedDevice">The disconnected device</param>
		public void ServiceDisconnected(NodeViewModel disconnectedDevice)
		{
            Log.WriteToLog("Enter ChatViewModel.ServiceDisconnect()", Enum_LogEntrySeverity.LogInfo);
			// Devices are matched by DeviceUID rather than by reference, because the disconnected
			// NodeViewModel may be a different instance from RemoteDVM.
			if (disconnectedDevice.Device.MiniDashDevice.DeviceUID == this.RemoteDVM.Device.MiniDashDevice.DeviceUID)
			{
				mIsRemoteDVMInChat = false;
			}

			// The inviter announces the departure to everyone and republishes the participant
			// list. A responder only records the departure locally, which also resets its session
			// (see ForwardDeviceJoinedLeftUpdate).
			if (this.IsInvitor)
			{
				if (HasInvitee(disconnectedDevice)) { RemoveInvitee(disconnectedDevice); }
				ForwardDeviceJoinedLeftUpdate(disconnectedDevice, SendToTarget.Self, false);
				ForwardDeviceJoinedLeftUpdate(disconnectedDevice, SendToTarget.AllInvitees, false);
				ForwardDeviceJoinedLeftUpdate(disconnectedDevice, SendToTarget.RemoteDVMOnly, false);

				ForwardListAllCurrentParticipants();

				// Reading this property rebuilds RemoveChatParticipantsList before the two
				// notifications below tell the view to refresh.
				bool isOk = RemovePaticipantBtnEnabled;
				base.OnPropertyChanged("RemovePaticipantBtnEnabled");
				base.OnPropertyChanged("RemoveChatParticipantsList");
			}
			else
			{
				// On a responder, a Self "left" update clears the participant list down to the
				// local device, lights InactiveLightOn and generates a new random SessionID.
				ForwardDeviceJoinedLeftUpdate(disconnectedDevice, SendToTarget.Self, false);
			}
            Log.WriteToLog("Exit  ChatViewModel.ServiceDisconnect()", Enum_LogEntrySeverity.LogInfo);
		}

		/// <summary>
		/// Returns the command that, when invoked, sends the chat input.
		/// </summary>
		public ICommand SendCommand
		{
			get
			{
				if (mSendCommand == null)
				{
					// The command parameter is ignored; the text always comes from ChatInput.
					mSendCommand = new RelayCommand(x => ExecuteSend());
				}
				return mSendCommand;
			}
		}

		public ICommand ToggleFavoriteCommand
		{
			get
			{
				if (mToggleFavoriteCommand == null)
				{
					mToggleFavoriteCommand = new RelayCommand(x => ExecuteToggleFavorite());
				}
				return mToggleFavoriteCommand;
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				if (mCloseCommand == null)
				{
					mCloseCommand = new RelayCommand(x => ExecuteClose());
				}
				return mCloseCommand;
			}
		}

		/// <summary>
		/// Executes the command to send chat.
		/// </summary>
		private void ExecuteSend()
		{
			// Null or empty input sends nothing and leaves the history unchanged.
			if (!string.IsNullOrEmpty(ChatInput))
			{
				Send(ChatInput);
			}
		}
		private void ExecuteToggleFavorite()
		{
			// The favorite flag lives on the remote NodeViewModel, so the three dependent
			// properties are re-notified after the toggle.
			this.RemoteDVM.ToggleFavoriteSettingCommand.Execute(null);
			OnPropertyChanged("IsFavorite");
			OnPropertyChanged("IsNotFavorite");
			OnPropertyChanged("RemoteNode");
		}

		/// <summary>
		/// Execute the Close command to close the Chat view.
		/// </summary>
		private void ExecuteClose()
		{
			// Queued on the view's dispatcher. Sockets are disconnected first, then Cleanup runs,
			// and only then is the dialog closed.
			mChatView.Dispatcher.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
			{
				DisconnectAll();
				Cleanup();
				Utilities.CloseServiceDialog(Enum_ServiceType.Chat, mChatView);
			}));
		}

		public bool InactiveLightOn { get; set; }

		/// <summary>
		/// Chat input including send button
		/// </summary>
		public string ChatInput
		{
			get { return mChatInput; }
			set
			{
				// Skipping equal values avoids redundant change notifications; Send resets the
				// input to empty through this setter.
				if (value == mChatInput)
					return;
				mChatInput = value;
				OnPropertyChanged("ChatInput");
			}
		}

		/// <summary>
		/// Retrieves the observable collection of the history of chat dialogs.
		/// </summary>
		public ObservableCollection<ChatLineEntry> ChatHistory { get { return mChatHistory; } }

		public int ChatHistorySelectedIndex
		{
			get { return mChatHistorySelectedIndex; }
			set
			{
				// AppendChatLine and Send set this to the last index, which is how the history
				// list is kept scrolled to the newest entry.
				if (value == mChatHistorySelectedIndex)
					return;
				mChatHistorySelectedIndex = value;
				OnPropertyChanged("ChatHistorySelectedIndex");
			}
		}

		/// <summary>
		/// Retrieves the name of this remote device.
		/// </summary>
		public string RemoteDeviceName { get { return mRemoteDVM.DisplayName; } }

		// string like: you, device1, device2, device3, ...
		private string _AllChatParticipantDisplayNames;
		public string AllChatParticipantDisplayNames
		{
			get 
			{ 
				// Example: participants [local, remote, A, B] with the remote device in chat give
				// "You, remote, A, B", with the remote name taken from mRemoteDVM. Without the
				// remote device, [local, A] gives "You, A". Index 0 is never read; the localized
				// "Dlg_Chat_You" string stands for it.
				StringBuilder str = new StringBuilder();
				if (mIsRemoteDVMInChat)
				{
					str.Append((string)Application.Current.FindResource("Dlg_Chat_You"));
					str.Append(", ");
					str.Append(mRemoteDVM.DisplayName);

					for (int i = 2; i < mAllParticipantsInOneSession.Count; i++)
					{
						str.Append(", ");
						str.Append(mAllParticipantsInOneSession[i].DisplayName);
					}
				}
				else
				{
					str.Append((string)Application.Current.FindResource("Dlg_Chat_You"));
					for (int i = 1; i < mAllParticipantsInOneSession.Count; i++)
					{
						str.Append(", ");
						str.Append(mAllParticipantsInOneSession[i].DisplayName);
					}
				}
				// The cached field is overwritten on every read; the getter always rebuilds the
				// string.
				_AllChatParticipantDisplayNames = str.ToString();
				return _AllChatParticipantDisplayNames; 
			}
		}

		public Node RemoteNode
		{
			get
			{
				// Each read returns a new DeviceNode around a new NodeViewModel for the same
				// device, with its name hidden, so a notification on RemoteNode gives the view a
				// fresh object.
				NodeViewModel dvmVar = new NodeViewModel(mRemoteDVM.Device);
				Node node = new DeviceNode(dvmVar);
				node.DVM.ShowDeviceName = false;
				return node;
			}
		}

		/// <summary>
		/// Retrieves whether this device is a favorite
		/// </summary>
		public bool IsFavorite
		{
			get { return mRemoteDVM.IsFavorite; }
		}

		/// <summary>
		/// Retrieves whether this device is not a favorite
		/// </summary>
		public bool IsNotFavorite
		{
			get { return !mRemoteDVM.IsFavorite; }
		}

		/// <summary>
		/// Retrieves the Add Favorite tooltip with the device name applied.
		/// </summary>
		public string AddFavoriteTooltip
		{
			get
			{
				// The resource string is a format template whose {0} receives the remote device's
				// display name; RemoveFavoriteTooltip works the same way.
				return String.Format(((string)Application.Current.FindResource("Dlg_Chat_Tooltip_AddFavorite")), mRemoteDVM.DisplayName);
			}
		}

		/// <summary>
		/// Retrieves the Remove Favorite tooltip with the device name applied.
		/// </summary>
		public string RemoveFavoriteTooltip
		{
			get
			{
				return String.Format(((string)Application.Current.FindResource("Dlg_Chat_Tooltip_RemoveFavorite")), mRemoteDVM.DisplayName);
			}
		}

		public List<NodeViewModel> InvitedDvms { get { return mInvitedDvms; } }

		public bool IsRemoteDVMInChat { get { return mIsRemoteDVMInChat; } }

        public ICollectionView AddChatParticipantsList
		{
			get
			{
				// The list is reconciled in place: nodes whose device left AllDevices are dropped,
				// then every current device is added or removed by AddNodeToList's rules.
				mNodeList.RemoveAll(node => !IsInAllDevices(node));
				foreach (NodeViewModel dvm in App.DataStore.AllDevices)
				{
					AddNodeToList(mNodeList, dvm, false);
				}

                // GetDefaultView returns the same view for the same list, so the sort descriptions
                // are cleared before the DisplayName sort is added again; otherwise the sorts
                // would accumulate.
                ICollectionView view = CollectionViewSource.GetDefaultView(mNodeList);
				view.SortDescriptions.Clear();
				view.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
				return view;
			}
		}

        public ICollectionView RemoveChatParticipantsList
		{
			get
			{
				// A new list is built on every read, from the invitees plus the remote device
				// while it is still in chat, so each read also gets a new default view.
				List<Node> removeList = new List<Node>();
				foreach (NodeViewModel dvm in InvitedDvms)
				{
					NodeViewModel dvmVar = new NodeViewModel(dvm.Device);
					Node node = new DeviceNode(dvmVar);
					node.DVM.ShowDeviceName = false;
					removeList.Add(node);
				}
				if (mIsRemoteDVMInChat)
				{
					NodeViewModel dvmVar = new NodeViewModel(RemoteDVM.Device);
					Node node = new DeviceNode(dvmVar);
					node.DVM.ShowDeviceName = false;
					removeList.Add(node);
				}

                ICollectionView view = CollectionViewSource.GetDefaultView(removeList);
				view.SortDescriptions.Clear();
				view.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
				return view;
			}
		}

		public System.Windows.Visibility AddRemoveParticipantsVisibility
		{
			get
			{
				// Only the inviting side shows the add/remove participant controls.
				if (!IsInvitor)
					return System.Windows.Visibility.Collapsed;
				else
					return System.Windows.Visibility.Visible;
			}
		}

		public bool AddPaticipantBtnEnabled
		{
			get
			{
				// Reading AddChatParticipantsList refreshes mNodeList as a side effect, so this
				// check also updates the list.
				if (AddChatParticipantsList.IsEmpty)
					return false;
				else
					return true;
			}
		}

		public bool RemovePaticipantBtnEnabled
		{
			get
			{
				if (RemoveChatParticipantsList.IsEmpty)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Linear scan of AllDevices by DeviceUID.
		/// </summary>
		private bool IsInAllDevices(Node node)
		{
			foreach (NodeViewModel dvm in App.DataStore.AllDevices)
			{
				if (dvm.Device.MiniDashDevice.DeviceUID == node.DVM.Device.MiniDashDevice.DeviceUID) { return true; }
			}
			return false;
		}

		/// <summary>
		/// Reconciles one device against the list. The local device and devices without AllowChat
		/// return early and are neither added nor removed. A device already invited, the remote
		/// device while it is in chat, or one whose chat command cannot run has any existing entry
		/// removed. Any other device is added once.
		/// </summary>
		private void AddNodeToList(List<Node> list, NodeViewModel newNVM, bool addCurrentChatParticipants)
		{
			// remove itself from the list
			if (newNVM.Device.MiniDashDevice.DeviceUID == App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID) { return; }

			// remove the ones who are not capable for chatting
			if (!newNVM.Device.AllowChat) { return; }

			// remove already chatting participants
			foreach (NodeViewModel dvm in InvitedDvms)
			{
				if (newNVM.Device.MiniDashDevice.DeviceUID == dvm.Device.MiniDashDevice.DeviceUID)
				{
					Node removeNode = null;
					foreach (Node node in list)
					{
						if (node.DVM.Device.MiniDashDevice.DeviceUID == dvm.Device.MiniDashDevice.DeviceUID)
						{
							removeNode = node;
							break;
						}
					}
					// When no entry matches, removeNode stays null and List.Remove(null) just
					// returns false, leaving the list unchanged.
					list.Remove(removeNode);
					return;
				}
			}
			if (mIsRemoteDVMInChat && (newNVM.Device.MiniDashDevice.DeviceUID == RemoteDVM.Device.MiniDashDevice.DeviceUID))
			{
				Node removeNode = null;
				foreach (Node node in list)
				{
					if (node.DVM.Device.MiniDashDevice.DeviceUID == RemoteDVM.Device.MiniDashDevice.DeviceUID)
					{
						removeNode = node;
						break;
					}
				}
				list.Remove(removeNode);
				return;

			}

			// A device can report AllowChat and still be excluded here when its own chat command
			// cannot run.
			bool hasChatService = newNVM.CanExecuteChatCommand(newNVM);
			if (!hasChatService)
			{
				Node removeNode = null;
				foreach (Node node in list)
				{
					if (node.DVM.Device.MiniDashDevice.DeviceUID == newNVM.Device.MiniDashDevice.DeviceUID)
					{
						removeNode = node;
						break;
					}
				}
				list.Remove(removeNode);
				return;
			}

			// Deduplicates by DeviceUID, so a device already listed is not wrapped a second time.
			foreach (Node node in list)
			{
				if (node.DVM.Device.MiniDashDevice.DeviceUID == newNVM.Device.MiniDashDevice.DeviceUID) { return; }
			}

			// add the rest
			NodeViewModel dvmVar = new NodeViewModel(newNVM.Device);
			// The same hidden-name DeviceNode wrapper used by RemoteNode and
			// RemoveChatParticipantsList.
			Node nodeVar = new DeviceNode(dvmVar);
			nodeVar.DVM.ShowDeviceName = false;
			list.Add(nodeVar);
		}


		/// <summary>
		/// Invoked when the device list changes; logs on the UI thread whether the list of devices to add can be updated.
		/// </summary>
		/// <param name="args">Event args of the device list change</param>
		private void OnDeviceListChanged(DeviceListChangedEventArgs args)
		{
            // On the UI thread this only evaluates AddPaticipantBtnEnabled, which refreshes
            // mNodeList, and logs the outcome; no property-change notification is raised here.
            App.Current.Dispatcher.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
            {
				if (AddPaticipantBtnEnabled)
				{
                    Log.WriteToLog("ChatViewModel: Updating the list", Enum_LogEntrySeverity.LogInfo);
				}
				else
				{
                    Log.WriteToLog("ChatViewModel: Update failed.", Enum_LogEntrySeverity.LogInfo);
				}
			}));
		}

		/// <summary>
		/// When the socket is connected, we need to emit the ForwardSessionID packet.
		/// If we're the initiator, this takes care of assigning the SessionID for the first time.
		/// The recipient also uses this to confirm the arrangement, the recipient assigns the SessionID.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="newStatus"></param>
		private void Controller_ConnectionStatusChanged(object sender, Enum_ConnectionStatus newStatus)
		{
			//dispatch to UI thread
			App.Current.Dispatcher.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
			{
				// Only a SocketConnected change on a chat-type service starts the handshake; every
				// other status is ignored.
				MiniDashboardLib.Service service = sender as MiniDashboardLib.Service;
				if (	newStatus == Enum_ConnectionStatus.SocketConnected 
					&&	service.ServiceType == Enum_ServiceType.Chat)
				{
					// While SessionID is empty, ForwardSessionID returns at once, so a responder
					// that has not yet been given an ID sends nothing here.
					this.ForwardSessionID(service, SendToTarget.RemoteDVMOnly, null);
					this.ForwardSessionID(service, SendToTarget.AllInvitees, null);
                    ForwardListAllCurrentParticipants();

					// start a 333ms timer
					if (this.mTimer == null)
					{
						// The timer is created once and reused on later connections; only its tick
						// handler and start time change.
						this.mTimer = new DispatcherTimer();
						this.mTimer.Interval = TimeSpan.FromMilliseconds(333.0);
					}
					mTimer.Stop();
					// The handler captures this connection's service, and ForwardSessionID uses it
					// to pick which peer gets the ID.
					mTimer.Tick += new EventHandler((object s, EventArgs e) =>
					{
						this.ReForwardSessionIDAndParticipantList(service);
					});
					// Starts the 30-second window that ReForwardSessionIDAndParticipantList checks
					// on each tick.
					mTimerTimestamp = DateTime.Now;
					mTimer.Start();
				}
			}));
		}

		private void ReForwardSessionIDAndParticipantList(MiniDashboardLib.Service service)
		{
			// DateTime ticks are 100 ns, so 30000 * 10000 = 300,000,000 ticks = 30 s, about 90
			// ticks at 333 ms. The timer is stopped, but the current tick still sends once more.
			if (DateTime.Now.Ticks - mTimerTimestamp.Ticks > 30000 * 10000L) { mTimer.Stop(); }

			this.ForwardSessionID(service, SendToTarget.RemoteDVMOnly, null);
			this.ForwardSessionID(service, SendToTarget.AllInvitees, null);
			this.ForwardListAllCurrentParticipants();
		}

		private void ReForwardSessionIDSpecificNode(NodeViewModel nvm)
		{
			// 10000 * 10000 = 100,000,000 ticks = 10 s, about 100 resends at the 100 ms interval
			// set in AddInvitee.
			if (DateTime.Now.Ticks - mTimerTimestamp2.Ticks > 10000 * 10000L) { mTimer2.Stop(); }

			this.ForwardSessionID(null, SendToTarget.Specific, nvm);
		}

		/// <summary>
		/// Controller delegate implementation to receive bytes from other controllers
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="bytes"></param>
		private void Controller_OnReceiveBytes(object sender, byte[] bytes)
		{
            App.Current.Dispatcher.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
            {
				Log.WriteToLog("Enter ChatViewModel.Controller_OnReceiveBytes()", Enum_LogEntrySeverity.LogInfo);

				byte[] msg = bytes;

				MiniDashboardLib.Service service = sender as MiniDashboardLib.Service;
				// Null payloads and packets from non-chat services are ignored.
				if (msg != null && sender != null && service.ServiceType == Enum_ServiceType.Chat)
				{
					Log.WriteToLog(string.Format("ChatViewModel.Controller_OnReceiveBytes() - Receiving Chat packet from {0}",  service.Device.Name), Enum_LogEntrySeverity.LogInfo);

					ChatPacket packet = new ChatPacket();
					// FromBytes reports success as a bool. On failure, only a packet left typed as
					// Text produces a local "could not parse" system line.
					if (packet.FromBytes(msg))
					{
						// dispatch string to dialog
                        NewChatService.ChatPacketReceivedEventArgs e = new NewChatService.ChatPacketReceivedEventArgs();
						e.Packet = packet;
						// The service is passed on as sender; OnChatStringReceived uses it to
						// decide whether to relay the packet back to the remote device.
						OnChatStringReceived(service, e);
					}
					else if (packet == null || packet.MessageType == ChatPacket.EnumMessageType.Text)
					{
						SendSystemMessage((string)Application.Current.FindResource("Dlg_Chat_CouldNotParseIncomingMessage"), SendToTarget.Self);
					}
				}

				Log.WriteToLog("Exit  ChatViewModel.Controller_OnReceiveBytes()", Enum_LogEntrySeverity.LogInfo);
			});
		}

		/// <summary>
		/// Adds the chat string received to the list box of chat entries with a remote tag.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnChatStringReceived(object sender, NewChatService.ChatPacketReceivedEventArgs e)
		{
			Log.WriteToLog(string.Format("Enter OnChatStringReceived(type : {0} ; textMsg : {1} ; sessionID : {2})", e.Packet.MessageType, e.Packet.TextMsg, e.Packet.SessionID), Enum_LogEntrySeverity.LogInfo);
			ChatEntryType packetSource;

			// Duplicate message IDs are logged and dropped, which stops relayed packets from
			// circulating between peers.
			if (!mReceivedMessages.Contains(e.Packet.MessageID))
			{
				// A ForwardSessionID packet is adopted only when the local ID is still empty and
				// the incoming ID is not, so the first non-empty ID wins. These packets are never
				// recorded or relayed, so every timer resend is processed again but has no further
				// effect.
				if (e.Packet.MessageType == ChatPacket.EnumMessageType.ForwardSessionID)
				{
					Log.WriteToLog(string.Format("ChatViewModel::OnChatStringReceived() - Received ForwardSessionID packet from {0}.", e.Packet.Originator), Enum_LogEntrySeverity.LogInfo);
					// Comparing the string forms is the same as comparing the Guids themselves.
					if (this.SessionID.ToString() == Guid.Empty.ToString() && e.Packet.SessionID.ToString() != Guid.Empty.ToString())
					{
						this.SessionID = e.Packet.SessionID;
						Log.WriteToLog(string.Format("Assigned SessionID from 00...00 to {0}", e.Packet.SessionID.ToString()), Enum_LogEntrySeverity.LogInfo);
					}
				}
				else if (e.Packet.SessionID.ToString() == this.SessionID.ToString())
				{
					// Packets for a different session fall through without being recorded, so the
					// same ID can still be processed later once the session IDs match.
					Log.WriteToLog("Received message for this session", Enum_LogEntrySeverity.LogInfo);
					packetSource = ChatEntryType.Remote;
					if (e.Packet.MessageType == ChatPacket.EnumMessageType.DeviceJoinedLeftUpdate)
					{
						// ParticipantCmd true means joined and false means left. The local device
						// is matched through Controller.DeviceMeID; other devices are matched
						// through CCDeviceUID.
						bool hasJoined = e.Packet.ParticipantCmd;
						string participantID = e.Packet.ParticipantDeviceUid;
						string participantName = string.Empty;
						bool hasSomethingToSay = false;
						string broadcastContents = string.Empty;

						if (hasJoined == true)
						{
							Log.WriteToLog(string.Format("ChatViewModel::OnChatStringReceived() - Received DeviceJoinedLeftUpdate packet from {0} (device : {1} joined).", e.Packet.Originator, e.Packet.ParticipantDeviceUid), Enum_LogEntrySeverity.LogInfo);
							// display a system message to indicate participant ## has joined the chatting
							foreach (NodeViewModel nvm in App.DataStore.AllDevices)
							{
								if ((nvm.Device.MiniDashDevice.IsMe && App.DataStore.Controller.DeviceMeID == participantID)
									|| nvm.Device.CCDeviceUID == participantID)
								{
									// Only the "joined" line is produced here; membership itself
									// is changed when the AllParticipantsList packet arrives.
									if (!this.mAllParticipantsInOneSession.Contains(nvm))
									{
										participantName = nvm.DisplayName;

										// Reading both properties rebuilds the add and remove
										// lists.
										bool isOk1 = this.AddPaticipantBtnEnabled;
										bool isOk2 = this.RemovePaticipantBtnEnabled;

										StringBuilder msg = new StringBuilder();
										msg.AppendFormat((string)Application.Current.FindResource("Dlg_Chat_JoinedChat"), participantName);
										broadcastContents = msg.ToString();
										hasSomethingToSay = true;
										break;
									}
								}
							}
						}
						else
						{
							Log.WriteToLog(string.Format("ChatViewModel::OnChatStringReceived() - Received DeviceJoinedLeftUpdate packet from {0} (device : {1} left).", e.Packet.Originator, e.Packet.ParticipantDeviceUid), Enum_LogEntrySeverity.LogInfo);
							NodeViewModel matchedNvm = null;
							// A departure is looked up in the current participant list; the local
							// device is excluded from the match.
							foreach (NodeViewModel nvm in mAllParticipantsInOneSession)
							{
								if (!nvm.Device.MiniDashDevice.IsMe && nvm.Device.CCDeviceUID == participantID)
								{
									matchedNvm = nvm;
									break;
								}
							}
							if (matchedNvm != null)
							{
								participantName = matchedNvm.DisplayName;

								bool isOk1 = this.AddPaticipantBtnEnabled;
								bool isOk2 = this.RemovePaticipantBtnEnabled;

								StringBuilder msg = new StringBuilder();
								msg.AppendFormat((string)Application.Current.FindResource("Dlg_Chat_LeftChat"), matchedNvm.DisplayName);
								broadcastContents = msg.ToString();
								hasSomethingToSay = true;
							}
						}

						if (hasSomethingToSay == true)
						{
							// The system line is attributed to the packet's Originator, not to the
							// departed or joined device.
							this.AppendChatLine(new ChatLineEntry(e.Packet.Originator, broadcastContents, ChatEntryType.System));
						}
					}
					else if (e.Packet.MessageType == ChatPacket.EnumMessageType.AllParticipantsList)
					{
						Log.WriteToLog(string.Format("ChatViewModel::OnChatStringReceived() - Received AllParticipantsList packet from {0}. All participants: {1}", e.Packet.Originator, e.Packet.AllParticipants), Enum_LogEntrySeverity.LogInfo);
						// receiving a list of all participants' UIDs
						// add the new devices to show initialization "<< XXX has joined the chatting"
						string str = e.Packet.AllParticipants;
						// Format example: "a_X;b_Y;" splits on ';' into "a_X", "b_Y" and "". Each
						// non-empty entry is split on '_' and its second piece kept, giving UIDs X
						// and Y. Entries without '_' are skipped.
						char[] delimiters = new char[] { ';' };
						string[] pairs = str.Split(delimiters);

						char[] delimiters2 = new char[] { '_' };
						List<string> uids = new List<string>();
						foreach (string sub in pairs)
						{
							if (sub != string.Empty)
							{
								string[] uid = sub.Split(delimiters2);
								if (uid.Length > 1)
								{
									uids.Add(uid[1]);
								}
							}
						}
						Log.WriteToLog(string.Format("Received list of all participants: {0}", string.Join(";", uids)), Enum_LogEntrySeverity.LogInfo);

						//"XXX has joined the chatting"
						bool hasSomethingToSay = false;
						string broadcastContents = string.Empty;
						List<string> hasJoinedList = new List<string>();
						// Devices from AllDevices whose CCDeviceUID is listed, and who are not
						// already participants, are added.
						for (int i = 0; i < uids.Count; i++)
						{
							foreach (NodeViewModel nvm in App.DataStore.AllDevices)
							{
								if (nvm.Device.CCDeviceUID == uids[i])
								{
									if (!this.mAllParticipantsInOneSession.Contains(nvm))
									{
										hasJoinedList.Add(nvm.DisplayName);
										this.mAllParticipantsInOneSession.Add(nvm);
										hasSomethingToSay = true;
										break;
									}
								}
							}
						}

						//"XXX has left the chatting"
						List<NodeViewModel> allToRemove = new List<NodeViewModel>();
						// Any participant whose UID (DeviceMeID for the local device) is missing
						// from the received list is marked for removal. Removal happens in a
						// second pass because changing the collection inside this foreach would
						// throw.
						foreach (NodeViewModel nvm in this.mAllParticipantsInOneSession)
						{
							bool hasLeft = true;
							foreach (string uid in uids)
							{
								if ((nvm.Device.MiniDashDevice.IsMe && App.DataStore.Controller.DeviceMeID == uid)
									|| nvm.Device.CCDeviceUID == uid)
								{
									hasLeft = false;
									break;
								}
							}
							if (hasLeft)
							{
								allToRemove.Add(nvm);
								hasSomethingToSay = true;
							}
						}
						foreach (NodeViewModel nvm in allToRemove)
						{
							if (this.mAllParticipantsInOneSession.Contains(nvm))
							{
								this.mAllParticipantsInOneSession.Remove(nvm);
							}
						}

						// Only the name string is re-notified. Unlike the DeviceJoinedLeftUpdate
						// path, this path adds no history line.
						if (hasSomethingToSay == true)
						{
							base.OnPropertyChanged("AllChatParticipantDisplayNames");
						}
					}
					else if (e.Packet.MessageType == ChatPacket.EnumMessageType.Text)
					{
						Log.WriteToLog(string.Format("ChatViewModel::OnChatStringReceived() - Received Text packet from {0}. Message: {1}", e.Packet.Originator, e.Packet.TextMsg), Enum_LogEntrySeverity.LogInfo);
						packetSource = ChatEntryType.Remote;
					}


					// Text and any other message type except the two participant updates goes into
					// the history, with source Remote.
					if (e.Packet.MessageType != ChatPacket.EnumMessageType.DeviceJoinedLeftUpdate 
						&& e.Packet.MessageType != ChatPacket.EnumMessageType.AllParticipantsList)
					{
						Log.WriteToLog(string.Format("About to add the new message to the chat history: {0}", e.Packet.TextMsg), Enum_LogEntrySeverity.LogInfo);
						this.AppendChatLine(new ChatLineEntry(e.Packet.Originator, e.Packet.TextMsg, packetSource));
					}
					// Every recorded packet of this session flashes the home view, participant
					// updates included.
					App.HomeViewModel.Flash();
					// Recorded only after processing. The Contains check above keeps Hashtable.Add
					// from throwing on a duplicate key.
					this.mReceivedMessages.Add(e.Packet.MessageID, 0);

					//when this device is the recipient, and receiving a new chat message from originator, forward this message to ALL other
					//participants that I am chatting with, to notify them this chat message's source and content
					MiniDashboardLib.Service service = sender as MiniDashboardLib.Service;
					// Devices are compared by Name. A packet relayed in by an invitee goes on to
					// the remote device when its chat socket is connected, and is then sent to all
					// invitees. This includes the sender, which drops the copy because it already
					// recorded the ID.
					if (service.Device.Name != RemoteDVM.ChatService.Device.Name) // the message did not come from the remote dvm
					{
						if (RemoteDVM.Device.IsServiceSocketConnected(Enum_ServiceType.Chat))
						{
							SendTextToRecipient(e.Packet, SendToTarget.RemoteDVMOnly);
						}
					}

					if (InvitedDvms.Count > 0)
					{
						Log.WriteToLog(string.Format("About to send the message to the rest of the invitees: {0}", e.Packet.TextMsg), Enum_LogEntrySeverity.LogInfo);
						SendTextToRecipient(e.Packet, SendToTarget.AllInvitees);
					}
				}
			}
			else
			{
				Log.WriteToLog(string.Format("Chat history already had: messageID={0} - MessageType={1}", e.Packet.MessageID, e.Packet.MessageType), Enum_LogEntrySeverity.LogInfo);
			}

			Log.WriteToLog("Exit  OnChatStringReceived() ", Enum_LogEntrySeverity.LogInfo);
		}

		/// <summary>
		/// Appends chat line to window
		/// </summary>
		/// <param name="line"></param>
		private void AppendChatLine(ChatLineEntry line)
		{
			// The selection moves to the new last item so the history stays scrolled to the
			// bottom.
			ChatHistory.Add(line);
			//Scroll to the bottom
			ChatHistorySelectedIndex = ChatHistory.Count - 1;
			OnPropertyChanged("ChatHistory");
		}

		private void ForwardDeviceJoinedLeftUpdate(NodeViewModel inNode, SendToTarget target, bool hasJoined)
		{
			string deviceID = string.Empty;
			// The local device is identified by DeviceMeID and other devices by CCDeviceUID, the
			// same way receivers look participants up.
			if (inNode.Device.MiniDashDevice.IsMe)
			{
				deviceID = App.DataStore.Controller.DeviceMeID;
			}
			else
			{
				deviceID = inNode.Device.CCDeviceUID;
			}
			// The packet is built up front but only used for the RemoteDVMOnly and AllInvitees
			// targets.
			ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacketUpdateParticipant(this.SessionID, App.DataStore.LocalDevice.DisplayName, App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID, hasJoined, deviceID);

			if (target == SendToTarget.Self)
			{
				if (hasJoined)
				{
					StringBuilder msg = new StringBuilder();
					msg.AppendFormat((string)Application.Current.FindResource("Dlg_Chat_JoinedChat"), inNode.DisplayName);
					this.AppendChatLine(new ChatLineEntry((string)Application.Current.FindResource("Dlg_Chat_Me"), msg.ToString(), ChatEntryType.System));

					// A Self join adds the device to the participant list and refreshes everything
					// bound to it.
					this.mAllParticipantsInOneSession.Add(inNode);
					base.OnPropertyChanged("AllChatParticipantDisplayNames");
					base.OnPropertyChanged("RemovePaticipantBtnEnabled");
					base.OnPropertyChanged("RemoveChatParticipantsList");
				}
				else
				{
					StringBuilder msg = new StringBuilder();
					// The inviter removes just the one device. A responder treats losing a
					// connection as the end of the session.
					if (IsInvitor == true)
					{
						msg.AppendFormat((string)Application.Current.FindResource("Dlg_Chat_LeftChat"), inNode.DisplayName);
						this.AppendChatLine(new ChatLineEntry((string)Application.Current.FindResource("Dlg_Chat_Me"), msg.ToString(), ChatEntryType.System));

						this.mAllParticipantsInOneSession.Remove(inNode);
						base.OnPropertyChanged("AllChatParticipantDisplayNames");
					}
					else
					{
						msg.AppendFormat((string)Application.Current.FindResource("Dlg_Chat_EveryoneHasLeftChat"), inNode.DisplayName);
						this.AppendChatLine(new ChatLineEntry((string)Application.Current.FindResource("Dlg_Chat_Me"), msg.ToString(), ChatEntryType.System));

						this.mAllParticipantsInOneSession.Clear();
						this.mAllParticipantsInOneSession.Add(App.DataStore.LocalDevice);

						this.InactiveLightOn = true;
						this.SessionID = Guid.NewGuid();
						base.OnPropertyChanged("AllChatParticipantDisplayNames");
						base.OnPropertyChanged("InactiveLightOn");
					}
				}
			}
			else if (target == SendToTarget.RemoteDVMOnly)
			{
				// Nothing goes to the remote device once it has left the chat.
				if (mIsRemoteDVMInChat)
				{
					RemoteDVM.ChatService.SendText(packet);
				}
			}
			else if (target == SendToTarget.AllInvitees)
			{
				// Send results are not checked here, unlike in SendTextToRecipient.
				foreach (NodeViewModel nvm in mInvitedDvms)
				{
					nvm.ChatService.SendText(packet);
				}
			}
		}

		public void AddInvitee(NodeViewModel inNode)
		{
			// A null node is ignored.
			if (inNode == null) { return; }

			// Negotiate session ID 
			this.ForwardSessionID(null, SendToTarget.Specific, inNode);
			// add a timer to re-forward session to inNode, such that the bug about NodeViewModel not updated can be resolved
			if (this.mTimer2 == null)
			{
				this.mTimer2 = new DispatcherTimer();
				this.mTimer2.Interval = TimeSpan.FromMilliseconds(100.0);
			}
			mTimer2.Stop();
			mTimer2.Tick += new EventHandler((object s, EventArgs e) =>
			{
				this.ReForwardSessionIDSpecificNode(inNode);
			});
			mTimerTimestamp2 = DateTime.Now;
			mTimer2.Start();

			// Update other participants that new guy joined.
			// Others will refresh "All" chat window messages; also update their all-participant-list.
			// Also, this guy has received the list of current participants.
			this.ForwardDeviceJoinedLeftUpdate(inNode, SendToTarget.Self, true);
			this.ForwardDeviceJoinedLeftUpdate(inNode, SendToTarget.RemoteDVMOnly, true);
			// The AllInvitees update goes out before the newcomer is added to mInvitedDvms, so the
			// newcomer does not get its own join update; it learns the full membership from the
			// participant list sent last.
			this.ForwardDeviceJoinedLeftUpdate(inNode, SendToTarget.AllInvitees, true);

			// Add guy to invited list
			mInvitedDvms.Add(inNode);
			// Hooks this device's receive callback; RemoveInvitee unhooks it with false.
			HookReceiveBytes(inNode, true);
			base.OnPropertyChanged("AddChatParticipantsList");
			base.OnPropertyChanged("RemoveChatParticipantsList");
			base.OnPropertyChanged("RemovePaticipantBtnEnabled");
			base.OnPropertyChanged("AllChatParticipantDisplayNames");

			// update the all participant list to every other participant.Last to update those who have the same list as me.
			this.ForwardListAllCurrentParticipants();
		}

		private void ForwardListAllCurrentParticipants()
		{
			// The packet carries the whole mAllParticipantsInOneSession. It goes to the remote
			// device while it is in chat and to every invitee.
			ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacketAllParticipants(this.SessionID, App.DataStore.LocalDevice.DisplayName, App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID, mAllParticipantsInOneSession);
			if (mIsRemoteDVMInChat)
			{
				RemoteDVM.ChatService.SendText(packet);
			}
			foreach (NodeViewModel nvm in mInvitedDvms)
			{
				nvm.ChatService.SendText(packet);
			}
		}

		private void RemoveInvitee(NodeViewModel inNode)
		{
			// Only the invitee list and receive hook are undone. The participant list is updated
			// through ForwardDeviceJoinedLeftUpdate by the caller.
			if (inNode == null) { return; }

			// Remove guy from invitedDvm collection
			InvitedDvms.Remove(inNode);
			HookReceiveBytes(inNode, false);
			base.OnPropertyChanged("AddChatParticipantsList");
			base.OnPropertyChanged("RemoveChatParticipantsList");
		}

		public bool HasInvitee(NodeViewModel node)
		{
			if (InvitedDvms.Contains(node))
			{
				return true;
			}
			return false;
		}

		private void DisconnectAll()
		{
			// Each invitee is disconnected, and the remote device too if it is still in chat.
			foreach (NodeViewModel inviteeDvm in InvitedDvms)
			{
				App.ServiceController.Disconnect(inviteeDvm, Enum_ServiceType.Chat);
			}
			
			if (mIsRemoteDVMInChat)
			{
				App.ServiceController.Disconnect(mRemoteDVM, Enum_ServiceType.Chat);
			}
		}

		private void SendTextToRecipient(ChatPacket packet, SendToTarget target)
		{
			if (target == SendToTarget.Self)
			{
				// Local lines go through AppendChatLine or SendSystemMessage, never through this
				// method.
				throw new NotSupportedException();
			}
			else if (target == SendToTarget.RemoteDVMOnly)
			{
				Enum_EngineError err = RemoteDVM.ChatService.SendText(packet);
				// Only ErrorSocketNotAvailable is reported to the user; any other error code
				// passes silently.
				if (err == Enum_EngineError.ErrorSocketNotAvailable)
				{
					this.SendSystemMessage(String.Format((string)Application.Current.FindResource("Dlg_Chat_MessageNotDeliveredToRecipient"), RemoteDVM.ChatService.Device.Name), SendToTarget.Self);
				}
			}
			else if (target == SendToTarget.AllInvitees)
			{
				Enum_EngineError err;
				foreach (NodeViewModel nvm in mInvitedDvms)
				{
					err = nvm.ChatService.SendText(packet);
					if (err == Enum_EngineError.ErrorSocketNotAvailable)
					{
						this.SendSystemMessage(String.Format((string)Application.Current.FindResource("Dlg_Chat_MessageNotDeliveredToOneOrMoreRecipients"), nvm.ChatService.Device.Name), SendToTarget.Self);
					}
				}
			}
		}

		/// <summary>
		/// Execute the command for the "Clear" button in ChatView History pannel
		/// </summary>
		public void ClearChatHistory()
		{
			// Only the displayed history is cleared; mReceivedMessages keeps its IDs, so old
			// packets are still treated as duplicates.
			ChatHistory.Clear();
			OnPropertyChanged("ChatHistory");
		}

		private void Send()
		{
			// Same guard as ExecuteSend: null or empty input is not sent.
			if (!string.IsNullOrEmpty(ChatInput))
			{
				Send(ChatInput);
			}
		}
		
		/// <summary>
		/// Sends the text, adds it to the chat history and scrolls to the bottom of the output
		/// </summary>
		/// <param name="text"></param>
		private void Send(string text)
		{
			//Show my entries right away
			AppendChatLine(new ChatLineEntry((string)Application.Current.FindResource("Dlg_Chat_Me"), text, ChatEntryType.Local));

			//Send text via engine to current recipient
			ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacket(this.SessionID, text, App.DataStore.LocalDevice.DisplayName, App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID, ChatPacket.EnumMessageType.Text);
			// The local ID is recorded so that copies relayed back by other peers are dropped.
			this.mReceivedMessages.Add(packet.MessageID, 0);
			
			//send to the one who invited this device:
			if (mIsRemoteDVMInChat)
			{
				// Sends go to the remote device only while it is in chat and its chat socket is
				// connected.
				if (RemoteDVM.Device.IsServiceSocketConnected(Enum_ServiceType.Chat))
				{
					SendTextToRecipient(packet, SendToTarget.RemoteDVMOnly);
				}
			}

			//send to all other invited devices
			if (InvitedDvms.Count > 0)
			{
				SendTextToRecipient(packet, SendToTarget.AllInvitees);
			}

			// check this device is alone chatting
			if (!mIsRemoteDVMInChat && InvitedDvms.Count == 0)
			{
				// With no remote device and no invitees, the text is shown locally but reaches no
				// one, so the "everyone has left" notice is added.
				SendSystemMessage((string)Application.Current.FindResource("Dlg_Chat_EveryoneHasLeftChat"), SendToTarget.Self);
			}
			else
			{
				StringBuilder msg = new StringBuilder();
				// Reached with the remote device still marked in chat. If its socket is down and
				// there are no invitees, the message went nowhere.
				if (RemoteDVM.Device.IsServiceSocketConnected(Enum_ServiceType.Chat) == false && InvitedDvms.Count == 0)
				{
					SendSystemMessage((string)Application.Current.FindResource("Dlg_Chat_MessageNotDeliveredToOneOrMoreRecipients"), SendToTarget.Self);
				}
			}

			// Clearing through the setter raises the ChatInput notification so the text box
			// empties.
			ChatInput = string.Empty;
			//Scroll to the bottom
			ChatHistorySelectedIndex = ChatHistory.Count - 1;
		}

		private void ForwardSessionID(MiniDashboardLib.Service service, SendToTarget target, NodeViewModel node)
		{
			// An empty session ID means there is nothing to forward yet.
			if (this.SessionID.ToString() == Guid.Empty.ToString()) 
			{ 
				// it means: I am responding to a session invitation, I am assigning SessionID=00...00.
				// Another interpretation is that a session device has left the session, no longer needs SessionID.
				return; 
			}

			if (target == SendToTarget.RemoteDVMOnly)
			{
				if (mIsRemoteDVMInChat)
				{
					// For RemoteDVMOnly and AllInvitees, service must be non-null; only the peer
					// whose device matches that connected service gets the ID.
					if (service.Device.DeviceUID == RemoteDVM.Device.MiniDashDevice.DeviceUID)
					{
						ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacket(this.SessionID, null, App.DataStore.LocalDevice.DisplayName, App.DataStore.Controller.DeviceMeID, ChatPacket.EnumMessageType.ForwardSessionID);
						RemoteDVM.ChatService.SendText(packet);
					}
				}
			}
			else if (target == SendToTarget.AllInvitees)
			{
				ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacket(this.SessionID, null, App.DataStore.LocalDevice.DisplayName, App.DataStore.Controller.DeviceMeID, ChatPacket.EnumMessageType.ForwardSessionID);
				foreach (NodeViewModel nvm in mInvitedDvms)
				{
					// Of all invitees, only the one behind the newly connected service is sent the
					// packet.
					if (service.Device.DeviceUID == nvm.Device.MiniDashDevice.DeviceUID)
					{
						nvm.ChatService.SendText(packet);
					}
				}
			}
			else if (target == SendToTarget.Specific)
			{
				// For Specific the service argument is ignored and the node is the only target.
				if (node == null) 
				{
                    Log.WriteToLog("ForwardSessionID failed to send to a NULL node (SendToTarget.Specific)", Enum_LogEntrySeverity.LogInfo);
					return; 
				}
				
				ChatPacket packet = App.DataStore.LocalDevice.ChatService.GenerateChatPacket(this.SessionID, null, App.DataStore.LocalDevice.DisplayName, App.DataStore.Controller.DeviceMeID, ChatPacket.EnumMessageType.ForwardSessionID);
				node.ChatService.SendText(packet);
                Log.WriteToLog(string.Format("ForwaredSessionID to {0}", node.DisplayName), Enum_LogEntrySeverity.LogInfo);
			}
		}

		private void SendSystemMessage(string text, SendToTarget target)
		{
			if (target == SendToTarget.Self)
			{
				this.AppendChatLine(new ChatLineEntry((string)Application.Current.FindResource("Dlg_Chat_Me"), text, ChatEntryType.System));
			}
			else if (target == SendToTarget.RemoteDVMOnly)
			{
				// The packet is generated as Text and then retagged as System; receivers add it to
				// the history with its text.
				ChatPacket packet = RemoteDVM.ChatService.GenerateChatPacket(this.SessionID, text, App.DataStore.LocalDevice.DisplayName, App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID, ChatPacket.EnumMessageType.Text);
				packet.MessageType = ChatPacket.EnumMessageType.System;
				RemoteDVM.ChatService.SendText(packet);
			}
			else if (target == SendToTarget.AllInvitees)
			{
				ChatPacket packet1;
				foreach (NodeViewModel nvm in mInvitedDvms)
				{
					packet1 = nvm.ChatService.GenerateChatPacket(this.SessionID, text, App.DataStore.LocalDevice.DisplayName, App.DataStore.LocalDevice.Device.MiniDashDevice.DeviceUID, ChatPacket.EnumMessageType.Text);
					packet1.MessageType = ChatPacket.EnumMessageType.System;
					nvm.ChatService.SendText(packet1);
				}
			}
		}

		private void ResetSessionID()
		{
			// Counts connected chat sockets to the remote device and invitees. When none remain,
			// SessionID returns to empty, and ForwardSessionID then sends nothing.
			int count = 0;
			if (this.mRemoteDVM != null)
			{
				if (this.mRemoteDVM.Device.IsServiceSocketConnected(Enum_ServiceType.Chat)) { count++; }
			}
			
			foreach (NodeViewModel dvm in this.InvitedDvms)
			{
				if (dvm.Device.IsServiceSocketConnected(Enum_ServiceType.Chat)) { count++; }
			}

			if (count == 0)
			{
				this.SessionID = Guid.Empty;
			}
		}

		// subscribe to app.DataStore.AllDevices
		private void OnAllDevicesSubscribe(object source, DeviceListChangedEventArgs args)
		{
			// Both the subscribe and unsubscribe handlers do the same thing: they refresh through
			// OnDeviceListChanged.
			this.OnDeviceListChanged(args);
		}
		// unsubscribe to app.DataStore.AllDevices
		private void OnAllDevicesUnsubscribe(object source, DeviceListChangedEventArgs args)
		{
			this.OnDeviceListChanged(args);
		}
	}
}
