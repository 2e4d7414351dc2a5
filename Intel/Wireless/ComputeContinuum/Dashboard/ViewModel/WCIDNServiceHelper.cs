using System.Windows;
using MiniDashboardLib;
using Microsoft.Win32;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
	/// <summary>
	/// What the what-can-I-do-now links do, and the texts of the per-service links.
	/// </summary>
	public static class WCIDNServiceHelper
	{
		public static bool DeviceSupportsService(NodeViewModel dvm, Enum_ServiceType serviceType)
		{
			// A device supports a service when it returns a non-null service object for that type.
			return dvm.Device.GetMiniDashService(serviceType) != null;
		}

		/// <summary>
		/// Chat and connect start the service with the device; file transfer first asks for the
		/// files to send.
		/// </summary>
		public static void ExecuteCommandForService(WCIDNDeviceType wcidnDevice)
		{
			// Looks the device up again in the data store; if it is gone, the link does nothing.
			NodeViewModel dvm = App.DataStore.FindDevice(wcidnDevice.DVM.Device.MiniDashDevice);
			if (dvm == null)
			{
				return;
			}

			if (wcidnDevice.ServiceType == Enum_ServiceType.FileSharing)
			{
				OpenFileDialog fileDialog = new OpenFileDialog();
				fileDialog.Multiselect = true;
				// ShowDialog returns a nullable bool, so cancelling or closing the dialog sends
				// nothing.
				if (fileDialog.ShowDialog(Application.Current.MainWindow) == true)
				{
					dvm.SendFiles(fileDialog.FileNames);
				}
			}
			else
			{
				App.ServiceController.Connect(dvm, wcidnDevice.ServiceType);
			}
		}

		public static void ExecuteCommandForAddLegacyDevice()
		{
			App.HomeViewModel.StartAddLegacyDeviceBranchCommand.Execute(null);
		}

		public static void ExecuteCommandForShareMyInternetConnection()
		{
			App.PanLibrary.IsICSEnabled = true;
		}

		public static void ExecuteCommandForTurnOnHotSpot()
		{
			App.PanLibrary.IsHotSpotEnabled = true;
		}

		public static string GetLinkText(Enum_ServiceType serviceType)
		{
			// For Chat the key is "MainUI_WCIDN_Link_Chat"; FindResource throws when the key is
			// missing.
			return (string)Application.Current.FindResource("MainUI_WCIDN_Link_" + serviceType.ToString());
		}

		public static string GetSubPanelHeaderText(Enum_ServiceType serviceType)
		{
			return (string)Application.Current.FindResource("MainUI_WCIDN_SubPanelHeader_" + serviceType.ToString());
		}
	}
}
