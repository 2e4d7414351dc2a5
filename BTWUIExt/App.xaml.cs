/*
 * Holds the state the whole UI shares. At startup it creates the single BTWConfig, hands it to the
 * backupList and searchList types, and points mainWindow at the help file in the program's folder.
 * Windows call SetFlowDirection to follow the UI language and GetString to read texts by an enum
 * key.
 */
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows;
using wbtapiM;

namespace BTWUIExt
{
	/// <summary>
	/// The program: one Bluetooth configuration shared by every window and list, the string table
	/// (Strings.resx) and the reading direction of the current UI language.
	/// </summary>
	public partial class App : Application
	{
		public static BTWConfig m_btwConfig;

		/// <summary>
		/// Member names are the resource keys, because GetString looks up id.ToString(). Renaming a
		/// member changes the key it looks for in Strings.resx.
		/// </summary>
		public enum BTWUIExtResourceIDS
		{
			stringContacts,
			stringCalendar,
			stringEmail,
			stringNotes,
			stringNoContactsFolderSelected,
			stringNoCalendarFolderSelected,
			stringNoEmailFolderSelected,
			stringNoNotesFolderSelected,
			stringDefault,
			stringFollowing,
			stringFolderSelected,
			stringCannotSelectFolder,
			stringPhonesyncWindowCaption,
			stringPDAsyncWindowCaption,
			stringComputersyncWindowCaption,
			stringModemsyncWindowCaption,
			stringUnknownDevicesyncWindowCaption,
			stringUniversalHstsyncWindowCaption,
			stringStereoHstsyncWindowCaption,
			stringHandsFreesyncWindowCaption
		}

		static ResourceManager m_strings = new ResourceManager("BTWUIExt.Strings", typeof(App).Assembly);

		void onStartup(object sender, StartupEventArgs e)
		{
			m_btwConfig = new BTWConfig();
			// These are assigned through the type names, so every list object uses this one
			// configuration.
			backupList.m_btwConfig = m_btwConfig;
			searchList.m_btwConfig = m_btwConfig;
			mainWindow.m_strHelpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BTWUIExt.chm");
		}

		public static void SetFlowDirection(Window w)
		{
			w.FlowDirection = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
		}

		public static string GetString(BTWUIExtResourceIDS id)
		{
			// ResourceManager picks the text for CurrentUICulture and returns null when the key is
			// absent.
			return m_strings.GetString(id.ToString());
		}
	}
}
