using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	public partial class ChatViewModel
	{
		private _IServiceEvents_OnReceiveBytesEventHandler mReceiveBytes;

		/// <summary>
		/// The inviting side makes the session ID; the invited side takes it from the first
		/// ForwardSessionID packet. The participants start as the local device (index 0) and the
		/// remote device (index 1).
		/// </summary>
		public ChatViewModel(ChatView view, NodeViewModel remote, bool isInvitor)
		{
			mChatView = view;
			mRemoteDVM = remote;
			IsInvitor = isInvitor;
			SessionID = isInvitor ? Guid.NewGuid() : Guid.Empty;
			mIsRemoteDVMInChat = true;
			mChatHistory = new ObservableCollection<ChatLineEntry>();
			mReceivedMessages = new Hashtable();
			mInvitedDvms = new List<NodeViewModel>();
			mNodeList = new List<Node>();
			mAllParticipantsInOneSession = new ObservableCollection<NodeViewModel>();
			mAllParticipantsInOneSession.Add(App.DataStore.LocalDevice);
			mAllParticipantsInOneSession.Add(remote);

			// The chat service hands its bytes over as a VARIANT; the handler takes a byte array.
			mReceiveBytes = new _IServiceEvents_OnReceiveBytesEventHandler((sender, bytes) => Controller_OnReceiveBytes(sender, bytes as byte[]));
			HookReceiveBytes(remote, true);
			App.DataStore.Controller.OnConnectionStatusChanged += Controller_ConnectionStatusChanged;
			App.DataStore.DeviceListChangedEvent += OnAllDevicesSubscribe;
		}

		private void Cleanup()
		{
			if (mTimer != null) { mTimer.Stop(); }
			if (mTimer2 != null) { mTimer2.Stop(); }
			App.DataStore.DeviceListChangedEvent -= OnAllDevicesSubscribe;
			App.DataStore.Controller.OnConnectionStatusChanged -= Controller_ConnectionStatusChanged;
			HookReceiveBytes(mRemoteDVM, false);
			foreach (NodeViewModel dvm in mInvitedDvms)
			{
				HookReceiveBytes(dvm, false);
			}
		}

		private void HookReceiveBytes(NodeViewModel dvm, bool hookup)
		{
			_IServiceEvents_Event chatService = dvm.Device.GetMiniDashService(Enum_ServiceType.Chat) as _IServiceEvents_Event;
			if (chatService == null) { return; }
			if (hookup)
			{
				chatService.OnReceiveBytes += mReceiveBytes;
			}
			else
			{
				chatService.OnReceiveBytes -= mReceiveBytes;
			}
		}
	}
}
