/*
 * Main window. Its two trees show a backupList and a searchList, and its buttons only forward to
 * them. The backup buttons reload the backup tree in one of three ways. The search buttons fill,
 * clear or prune the search tree, and one button opens the sync settings dialog on the shared
 * App.m_btwConfig. Every handler writes an entry trace and an exit trace through ODS, marked with
 * + and -.
 */
using System;
using System.Windows;

namespace BTWUIExt
{
	/// <summary>
	/// The backups of the phone (all, or the latest contacts or calendar backup), a search through
	/// them, and the PIM sync settings.
	/// </summary>
	public partial class mainWindow : Window
	{
		public static string m_strHelpFilePath;

		backupList m_backupList;
		searchList m_searchList;

		public mainWindow()
		{
			// Set before InitializeComponent, so the window is right to left from its first layout
			// when the UI language reads that way.
			App.SetFlowDirection(this);
			InitializeComponent();

			m_backupList = new backupList();
			m_searchList = new searchList();
			// The trees show the list objects themselves. The handlers below change those lists
			// and never reassign ItemsSource.
			treeBackups.ItemsSource = m_backupList;
			treeSearch.ItemsSource = m_searchList;
		}

		public void onClickAllBackups(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickAllBackups");
			m_backupList.RefreshBackupList();
			App.m_btwConfig.ODS(false, "-mainWindow.onClickAllBackups");
		}

		public void onClickLatestContacts(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickLatestContacts");
			m_backupList.RefreshLatestContactList();
			App.m_btwConfig.ODS(false, "-mainWindow.onClickLatestContacts");
		}

		public void onClickLatestCalendar(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickLatestCalendar");
			m_backupList.RefreshLatestCalendarList();
			App.m_btwConfig.ODS(false, "-mainWindow.onClickLatestCalendar");
		}

		public void onClickSearch(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickSearch");
			m_searchList.searchPimItems(txtSearch.Text);
			App.m_btwConfig.ODS(false, "-mainWindow.onClickSearch");
		}

		public void onClickClearSearch(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickClearSearch");
			m_searchList.clearSearch();
			App.m_btwConfig.ODS(false, "-mainWindow.onClickClearSearch");
		}

		public void onClickRemoveResult(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickRemoveResult");
			// Nothing happens when no item is selected or when the selection is not a
			// backupDetails.
			backupDetails selected = treeSearch.SelectedItem as backupDetails;
			if (selected != null)
			{
				m_searchList.DeleteBackupNode(selected);
			}
			App.m_btwConfig.ODS(false, "-mainWindow.onClickRemoveResult");
		}

		public void onClickSyncSettings(object sender, RoutedEventArgs e)
		{
			App.m_btwConfig.ODS(false, "+mainWindow.onClickSyncSettings");
			syncSettingsDlg dlg = new syncSettingsDlg(App.m_btwConfig);
			// Owner keeps the dialog over this window. ShowDialog blocks until the dialog closes,
			// so the exit trace comes after the user is done.
			dlg.Owner = this;
			dlg.ShowDialog();
			App.m_btwConfig.ODS(false, "-mainWindow.onClickSyncSettings");
		}
	}
}
