/*
 * Shows a dialog in which the user picks an Outlook folder of one kind for synchronization. The
 * constructor falls back to Outlook's default folder for that kind when no name is given. It then
 * builds the myolFolder tree for the matching message class, binds it to the tree control, and
 * sets the caption and icon for the connected device type. onOK copies the node in
 * myolFolder.g_selectedFolder into the public fields and sets _changed only when the name differs.
 * onCancel closes without touching them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media.Imaging;
using System.Threading;

namespace BTWUIExt
{
	public partial class syncWindow : Window
	{
		/// <summary>
		/// Stays false unless onOK sees a different folder name.
		/// </summary>
		public  bool			_changed;
		private myolFolder      _olFolder;

		public syncWindow(folderType flType, string selectedFolder)
		{
			App.m_btwConfig.ODS(false, "+syncWindow.syncWindow");
			App.SetFlowDirection(this);
							
			InitializeComponent();

			_selectedFolder = selectedFolder;

			// Null or empty means no folder was chosen before, so Outlook's default folder name
			// for the kind is used instead.
			if (_selectedFolder == null ||
				_selectedFolder.Length == 0)
			{
				_selectedFolder = GetOutlookDefaultFolder(flType);
			}
			
			// (int)flType indexes _folderType, which the field initializers filled before this
			// body runs. The enum's numeric value therefore picks the message class, and a value
			// past the last element throws IndexOutOfRangeException.
			_olFolder = new myolFolder(null, _folderType[(int)flType], _selectedFolder);
			NavigatorTree.DataContext = _olFolder;

			// The named mutex is shared across processes. The wait gives up after 1000 ms and
			// customization then runs unguarded; the mutex is released only when the wait
			// succeeded.
			Mutex m = new Mutex(false, "BTWsyncWindow");
			bool owned = m.WaitOne(1000, false);
			App.m_btwConfig.ODS(false, "Mutex BTWsyncWindow Wait");

			//UI customization based on device type.
			UICustomizeForDeviceType();
			if (owned)
			{
				m.ReleaseMutex();
			}
			App.m_btwConfig.ODS(false, "Mutex BTWsyncWindow Released");
			App.m_btwConfig.ODS(false, "-syncWindow.syncWindow");
		}

		/// <summary>
		/// Order matters: index 0 is mail, 1 appointments, 2 contacts and so on. Each value is
		/// compared against every Outlook folder's DefaultMessageClass.
		/// </summary>
		private string[]	_folderType = new string[] { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Tasks", "IPM.Journal", "IPM.StickyNote" };
		public string       _selectedFolder = "";
		/// <summary>
		/// Set only in onOK, and only when the chosen name changed.
		/// </summary>
		public string       _selectedFolderPath = "";

		public void 
		onOK(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+syncWindow.onOK");

			// g_selectedFolder is null when no folder of this window's tree matched or was checked.
			if (myolFolder.g_selectedFolder != null)
			{
				// The comparison is by display name, so picking a different folder with the same
				// name does not count as a change.
				if (_selectedFolder != myolFolder.g_selectedFolder.Name)
				{
					_selectedFolder = myolFolder.g_selectedFolder.Name;
					_selectedFolderPath = myolFolder.g_selectedFolder.Path;
					_changed = true;
				}
			}

			this.Close();
			App.m_btwConfig.ODS(false, "-syncWindow.onOK");
		}

		public void
		onCancel(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+syncWindow.onCancel");
			this.Close();
			App.m_btwConfig.ODS(false, "-syncWindow.onCancel");
		}

		string GetOutlookDefaultFolder(folderType flType)
		{
			Microsoft.Office.Interop.Outlook.ApplicationClass app = new Microsoft.Office.Interop.Outlook.ApplicationClass();
			Microsoft.Office.Interop.Outlook.NameSpace ns = app.GetNamespace("MAPI");
			Microsoft.Office.Interop.Outlook.MAPIFolder folder = null;

			// olNote maps to the Inbox, matching the mail message class. Any other value leaves
			// folder null and yields an empty name.
			switch (flType)
			{
				case folderType.olNote:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderInbox);
					break;
				case folderType.olCalendar:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar);
					break;
				case folderType.olContact:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);
					break;
				case folderType.olTasks:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderTasks);
					break;
				case folderType.olJournal:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderJournal);
					break;
				case folderType.olStickyNote:
					folder = ns.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderNotes);
					break;

			}
			if (folder != null)
			{
				return folder.Name;
			}
			return "";
		}

		private void UICustomizeForDeviceType()
		{
			App.m_btwConfig.ODS(false, "+syncWindow.UICustomizeForDeviceType");

			Uri iconUri = null;
			wbtapiM.BTW_DEVICE_TYPE deviceType = App.m_btwConfig.GetDeviceType();

			// Each known device type sets both an icon file and a caption. PC and LAPTOP share a
			// caption, and HANDSFREE reuses the stereo icon.
			switch (deviceType)
			{
				case wbtapiM.BTW_DEVICE_TYPE.PHONE:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPhonesyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.PDA:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringPDAsyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.PC:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputersyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.LAPTOP:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/laptop_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringComputersyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.MODEM:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/modem_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringModemsyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.UNKNOWN:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/unknown_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUnknownDevicesyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.UNIVERSAL:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/universal_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringUniversalHstsyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.STEREO:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringStereoHstsyncWindowCaption);
					break;
				case wbtapiM.BTW_DEVICE_TYPE.HANDSFREE:
					iconUri = new Uri("pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute);
					txtCaption.Text = App.GetString(App.BTWUIExtResourceIDS.stringHandsFreesyncWindowCaption);
					break;
				// Other values leave the window's icon and caption as they were.
				default:
					break;

			}

			// The icon is set only when one of the known types chose a URI.
			if (iconUri != null)
			{
				Icon = BitmapFrame.Create(iconUri);
			}
			App.m_btwConfig.ODS(false, "-syncWindow.UICustomizeForDeviceType");
		}
	}
}
