/*
 * Shows a WPF dialog for choosing which of four item kinds (business cards, calendar items, e-mail
 * messages, notes) are accepted, which program stores each kind, and which folder in that program
 * receives them. The constructor copies the stored settings from BTWConfig into checkboxes and
 * combo boxes, sets the window icon from the device type, and loads four images. Each combo's
 * SelectedIndex is the key into several parallel lists on m_btwConfig (names, IDs, folders, folder
 * paths, folder-selection flags), so every handler reads those lists at the same index. Checkbox
 * and combo handlers update the controls or the config and call UISetPIMFolderSelection to redraw
 * the folder rows. Folder pickers save at once, while checkbox states reach the config only in
 * onClickApply.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Reflection;
using wbtapiM;
using System.Threading;

namespace BTWUIExt
{
	/// <summary>
	/// Interaction logic for syncSettingsDlg.xaml
	/// </summary>

	public partial class syncSettingsDlg : Window
	{
		/// <summary>
		/// False from construction until the last step of UISetPIMSyncConfig. Nothing in this class
		/// sets it back, so after loading every selection change is treated as a user edit.
		/// </summary>
		bool m_fPIMConfigLoaded;
		/// <summary>
		/// Config object passed in by the caller and kept for the dialog's whole life. Besides its
		/// Get and Set methods, it holds per-kind lists such as m_PhoneStorePIMs,
		/// m_PhoneStorePIMIDs, m_PhoneStoreFolders, m_PhoneStoreFolderPaths and
		/// m_PhoneFolderSelectionAllowed, which this class treats as parallel: entry n of each
		/// belongs to combo item n.
		/// </summary>
		BTWConfig m_btwConfig;
		
		public syncSettingsDlg(BTWConfig oConfig)
		{
			App.SetFlowDirection( this );

			// The named controls used from here on, such as the checkboxes, combos, image elements
			// and text blocks, exist only after this call, so it must come before every step that
			// touches them.
			InitializeComponent();

			m_btwConfig = oConfig;
			// Trace calls throughout pass false and the method name, prefixed with + on entry and
			// - on exit. The catch blocks below pass true instead.
			m_btwConfig.ODS(false, "+syncSettingsDlg.syncSettingsDlg");
			
			// The named mutex is shared by every process that opens this dialog, so the setup
			// below, including the bitmap files written under Resources, runs in one process at a
			// time. The wait gives up after 1000 ms, and setup then goes ahead anyway.
			Mutex BTWsyncSettingsDlgMutex = new Mutex( false, "BTWsyncSettingsDlg" );
			// fMutexOwned is false when the wait times out. It is checked at the end so that
			// ReleaseMutex runs only for a mutex this thread holds, because releasing one it does
			// not hold throws.
			bool fMutexOwned = BTWsyncSettingsDlgMutex.WaitOne( 1000, false );
			m_btwConfig.ODS(false, "Mutex BTWsyncSettingsDlg Wait");
			
			// This must run before the images load. It fills the combo boxes and sets
			// m_fPIMConfigLoaded, and SelectionChanged handlers do nothing until that flag is
			// true.
			UISetPIMSyncConfig();
			// Sets only the window icon, from the application-wide device type. It does not depend
			// on the PIM settings loaded just before.
			UICustomizeForDeviceType();
			
			// Only Major and Minor are compared, so 6.1 with any build number takes the
			// packed-image branch, while 6.0 or 10.0 takes the extraction branch.
			OperatingSystem osInfo = Environment.OSVersion;
			
			// Version 6.1 loads the four images packed into the application. Every other version
			// extracts icons from the Windows Mail and Windows Calendar executables into bitmap
			// files first, then loads those files.
			if( osInfo.Version.Major == 6 && osInfo.Version.Minor == 1 )
			{
				// Each image follows the same pattern: create a BitmapImage, set UriSource between
				// BeginInit and EndInit, then assign it to one of the four Image controls. These
				// application pack URIs resolve against the application's own resources, unlike
				// the siteoforigin URIs in the other branch.
				BitmapImage btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://application:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageContact.Source = btmpImage;
				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://application:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageCalendar.Source = btmpImage;
				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://application:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageEmail.Source = btmpImage;
				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://application:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageNotes.Source = btmpImage;
			}
			else
			{
				// Each image is produced in two steps. ExtractIconToBitmap writes a bitmap file
				// from an icon in an executable, picked by its first argument, and a BitmapImage
				// then loads that file. The calls run in sequence, so each load follows its own
				// extraction.
				wbtOSUtils wbtosutils = new wbtOSUtils();

				// Paths below are built by plain concatenation with this value. If the variable is
				// not set it is null, and concatenation treats it as empty, leaving paths that
				// start with a backslash.
				string sProgramFilesDir = Environment.GetEnvironmentVariable( "programfiles" );
				String sslocalpath = Environment.GetEnvironmentVariable( "windir" );

				String sPath = sProgramFilesDir + "\\Windows Mail\\wab.exe";
	
				// Location is the full path of the assembly running this code. Only its folder is
				// kept, and every bitmap target below is built from it.
				String file = Assembly.GetExecutingAssembly().Location;
				String dirName = Path.GetDirectoryName(file);

				// The icon is written into the Resources folder beside the executing assembly, and
				// the siteoforigin pack URI below reads it from there. The two paths have to name
				// the same file, or the image will be stale or missing.
				wbtosutils.ExtractIconToBitmap( 1, sPath, dirName + "\\Resources\\contacts.bmp" );

				BitmapImage btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://siteoforigin:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageContact.Source = btmpImage;

				// strPath is used again below for the notes icon.
				String strPath = sProgramFilesDir + "\\Windows Calendar\\wincal.exe";
	
				wbtosutils.ExtractIconToBitmap( 100, strPath, dirName + "\\Resources\\calendar.bmp" );

				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://siteoforigin:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageCalendar.Source = btmpImage;

				String sWindowsMailPath = sProgramFilesDir + "\\Windows Mail\\winmail.exe";
	
				wbtosutils.ExtractIconToBitmap( 2, sWindowsMailPath, dirName + "\\Resources\\email.bmp" );

				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://siteoforigin:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageEmail.Source = btmpImage;

				// The notes image comes from wincal.exe, the same file as the calendar image,
				// using a different icon index.
				wbtosutils.ExtractIconToBitmap( 117, strPath, dirName + "\\Resources\\notes.bmp" );
								
				btmpImage = new BitmapImage();
				btmpImage.BeginInit();
				btmpImage.UriSource = new Uri( "pack://siteoforigin:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute );
				btmpImage.EndInit();
				imageNotes.Source = btmpImage;
			}
			// Release comes only after every image has been extracted and loaded. A second process
			// waiting on the mutex is therefore held until this point, up to its 1000 ms timeout.
			if( fMutexOwned )
			{
				BTWsyncSettingsDlgMutex.ReleaseMutex();
			}
			// This message is logged whether or not the mutex was owned.
			m_btwConfig.ODS(false, "Mutex BTWsyncSettingsDlg Released");
			m_btwConfig.ODS(false, "-syncSettingsDlg.syncSettingsDlg");
		}
		//-----------------------------------------------------------------
		public void onClickHelp(object sender, RoutedEventArgs e) 
		{
			// Opens the help topic for this page. The first argument of ShowHelp is null, so no
			// parent control is given.
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickHelp");
			// The help topic is opened from the help file path held by mainWindow.
			System.Windows.Forms.Help.ShowHelp(null, mainWindow.m_strHelpFilePath, "sharepim.htm" );
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickHelp");
		}	
		//-----------------------------------------------------------------
		public void onMouseEnter_Image(object sender, RoutedEventArgs e) 
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseEnter");
			// The top help image is drawn at full opacity while the pointer is over it.
			// onMouseLeave_Image sets it back to 0.5.
			TopHelp.Opacity = 1.0;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseEnter");
		}	
		//-----------------------------------------------------------------
		public void onMouseLeave_Image(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseLeave");
			TopHelp.Opacity = 0.5;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseLeave");
		}	
		//-----------------------------------------------------------------
		public void onCancel(object sender, RoutedEventArgs e)
		{
			// Closing does not undo program IDs already pushed into m_btwConfig by the selection
			// handlers. They stay in the config object unsaved until something calls
			// WritePIMSyncSettings.
			m_btwConfig.ODS(false, "+syncSettingsDlg.onCancel");
			// The dialog closes without writing. Choices already saved by the folder pickers stay
			// saved.
			Close();
			m_btwConfig.ODS(false, "-syncSettingsDlg.onCancel");
		}	
		//-----------------------------------------------------------------
		public void onClickchkAcceptBizCards(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptBizCards");
			// A checkbox click changes nothing in the config. It redraws the folder rows, which
			// also enables or disables the matching combo to follow the checkbox, and it turns on
			// Apply. The new checked state is saved only by onClickApply.
			UISetPIMFolderSelection();
			btnApplySyncSettings.IsEnabled = true;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptBizCards");
		}	
		//-----------------------------------------------------------------
		public void onClickchkAcceptCalendarItems(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptCalendarItems");
			// Same steps as onClickchkAcceptBizCards, for the calendar checkbox.
			UISetPIMFolderSelection();
			btnApplySyncSettings.IsEnabled = true;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptCalendarItems");
		}	
		//-----------------------------------------------------------------
		public void onClickchkAcceptEmailMessages(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptEmailMessages");
			UISetPIMFolderSelection();
			btnApplySyncSettings.IsEnabled = true;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptEmailMessages");
		}	
		//-----------------------------------------------------------------
		public void onClickchkAcceptNotes(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickchkAcceptNotes");
			UISetPIMFolderSelection();
			btnApplySyncSettings.IsEnabled = true;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickchkAcceptNotes");
		}	
		//-----------------------------------------------------------------
		public void onSelChangedBizCards(object sender, RoutedEventArgs e)
		{
			// Runs when the business-card program combo changes. Before m_fPIMConfigLoaded is
			// true, only the trace lines run.
			m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedBizCards");
			if( m_fPIMConfigLoaded == true )
			{
				int nIndex = comboBizCards.SelectedIndex;
				// SelectedIndex is used directly as a list index. This handler only acts after
				// loading, when the combo has items and a selection.
				UInt32 uiPimId= (UInt32)m_btwConfig.m_PhoneStorePIMIDs[nIndex];
				// The chosen program is pushed into the config as soon as the selection changes,
				// before Apply, so UISetPIMFolderSelection shows the folder for the new program.
				m_btwConfig.SetBizCardPim( uiPimId );
				UISetPIMFolderSelection();
				btnApplySyncSettings.IsEnabled = true;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedBizCards");
		}	
		//-----------------------------------------------------------------
		public void onSelChangedCalendarItems(object sender, RoutedEventArgs e) 
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedCalendarItems");
			if( m_fPIMConfigLoaded == true )
			{
				int nIndex = comboCalendarItems.SelectedIndex;
				// The calendar ID comes from m_CalendarStorePIMIDs at the combo's index. The steps
				// match onSelChangedBizCards.
				UInt32 uiPimId = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[nIndex];
				m_btwConfig.SetCalendarPim( uiPimId );
				UISetPIMFolderSelection();
				btnApplySyncSettings.IsEnabled = true;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedCalendarItems");
		}	
		//-----------------------------------------------------------------
		public void onSelChangedEmailMessages(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedEmailMessages");
			if( m_fPIMConfigLoaded == true )
			{
				int nIndex = comboEmailMessages.SelectedIndex;
				// The e-mail program ID comes from m_MessageStorePIMIDs at the combo's index.
				UInt32 uiPimId= (UInt32)m_btwConfig.m_MessageStorePIMIDs[nIndex];
				m_btwConfig.SetEmailMessagesPim( uiPimId );
				UISetPIMFolderSelection();
				btnApplySyncSettings.IsEnabled = true;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedEmailMessages");
		}	
		//-----------------------------------------------------------------
		public void onSelChangedNotes(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onSelChangedNotes");
			if( m_fPIMConfigLoaded == true )
			{
				int nIndex = comboNotes.SelectedIndex;
				// The notes program ID comes from m_NotesStorePIMIDs at the combo's index.
				UInt32 uiPimId = (UInt32)m_btwConfig.m_NotesStorePIMIDs[nIndex];
				m_btwConfig.SetNotesPim( uiPimId );
				UISetPIMFolderSelection();
				btnApplySyncSettings.IsEnabled = true;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onSelChangedNotes");
		}	
		//-----------------------------------------------------------------
		public void onClickChangeContactFolder(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeContactFolder");
			
			// A folder can be picked only while its item kind is accepted. A click on an unchecked
			// row does nothing.
			if( chkAcceptBizCards.IsChecked == true )
			{
				try
				{
					// The current folder for the selected program is handed to the picker as its
					// starting value. An entry that is not a string becomes null through "as".
					String sFolder = m_btwConfig.m_PhoneStoreFolders[comboBizCards.SelectedIndex] as String;
					syncWindow syncWnd = new syncWindow( folderType.olContact, sFolder );
					// Setting Owner ties the picker to this dialog. ShowDialog blocks until the
					// picker closes, so the _changed check below reads its final state.
					syncWnd.Owner = this;
					syncWnd.ShowDialog();

					// The folder and path are stored only when the picker reports a change, and
					// they are written to the settings right away rather than waiting for Apply.
					if( syncWnd._changed == true )
					{
						// Folder and path are kept per program entry, at the same index as the
						// selected combo item.
						m_btwConfig.m_PhoneStoreFolders[comboBizCards.SelectedIndex] = syncWnd._selectedFolder;
						m_btwConfig.m_PhoneStoreFolderPaths[comboBizCards.SelectedIndex] = syncWnd._selectedFolderPath;
						m_btwConfig.WritePIMSyncSettings();
						// The row is redrawn from the list entry just updated, so the new folder
						// name appears at once.
						UISetPIMFolderSelection();
					}
				}
				catch( Exception excep )
				{
					// Any exception from the list lookups, the picker or the write lands here. It
					// is logged with true as the first argument, and the dialog stays open. The
					// folder lists keep whatever was assigned before the failure.
					m_btwConfig.ODS(true, "Error getting folder list." + excep.ToString() );
				}
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeContactFolder");
		}	
		//-----------------------------------------------------------------
		public void onClickChangeCalendarFolder(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeCalendarFolder");
			
			// Same flow as onClickChangeContactFolder, using the calendar lists and the olCalendar
			// folder type.
			if( chkAcceptCalendarItems.IsChecked == true )
			{
				try
				{
					String sFolder = m_btwConfig.m_CalendarStoreFolders[comboCalendarItems.SelectedIndex] as String;
					syncWindow syncWnd = new syncWindow( folderType.olCalendar, sFolder );
					syncWnd.Owner = this;
					syncWnd.ShowDialog();

					if( syncWnd._changed == true )
					{
						m_btwConfig.m_CalendarStoreFolders[comboCalendarItems.SelectedIndex] = syncWnd._selectedFolder;
						m_btwConfig.m_CalendarStoreFolderPaths[comboCalendarItems.SelectedIndex] = syncWnd._selectedFolderPath;
						m_btwConfig.WritePIMSyncSettings();
						UISetPIMFolderSelection();
					}
				}
				catch( Exception excep )
				{
					m_btwConfig.ODS(true, "Error getting folder list." + excep.ToString() );
				}
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeCalendarFolder");
		}	
		//-----------------------------------------------------------------
		public void onClickChangeEmailFolder(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeEmailFolder");
			
			// Same flow as onClickChangeContactFolder, using the message lists.
			if( chkAcceptEmailMessages.IsChecked == true )
			{
				try
				{
					String sFolder = m_btwConfig.m_MessageStoreFolders[comboEmailMessages.SelectedIndex] as String;
					// E-mail folders are picked with the olNote folder type.
					syncWindow syncWnd = new syncWindow( folderType.olNote, sFolder );
					syncWnd.Owner = this;
					syncWnd.ShowDialog();

					if( syncWnd._changed == true )
					{
						m_btwConfig.m_MessageStoreFolders[comboEmailMessages.SelectedIndex] = syncWnd._selectedFolder;
						m_btwConfig.m_MessageStoreFolderPaths[comboEmailMessages.SelectedIndex] = syncWnd._selectedFolderPath;
						m_btwConfig.WritePIMSyncSettings();
						UISetPIMFolderSelection();
					}
				}
				catch( Exception excep )
				{
					m_btwConfig.ODS(true, "Error getting folder list." + excep.ToString() );
				}
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeEmailFolder");
		}	
		//-----------------------------------------------------------------
		public void onClickChangeNotesFolder(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickChangeNotesFolder");
			
			// Same flow as onClickChangeContactFolder, using the notes lists.
			if( chkAcceptNotes.IsChecked == true )
			{
				try
				{
					String sFolder = m_btwConfig.m_NotesStoreFolders[comboNotes.SelectedIndex] as String;
					// Notes use the sticky-note folder type, not the olNote type used for e-mail
					// above.
					syncWindow syncWnd = new syncWindow( folderType.olStickyNote, sFolder );
					syncWnd.Owner = this;
					syncWnd.ShowDialog();

					if( syncWnd._changed == true )
					{
						m_btwConfig.m_NotesStoreFolders[comboNotes.SelectedIndex] = syncWnd._selectedFolder;
						m_btwConfig.m_NotesStoreFolderPaths[comboNotes.SelectedIndex] = syncWnd._selectedFolderPath;
						m_btwConfig.WritePIMSyncSettings();
						UISetPIMFolderSelection();
					}
				}
				catch( Exception excep )
				{
					m_btwConfig.ODS(true, "Error getting folder list." + excep.ToString() );
				}
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickChangeNotesFolder");
		}	
		//-----------------------------------------------------------------
		public void onMouseEnter(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseEnter");
			// Underlines the hyperlink under the pointer. The sender is cast with "as", so a
			// sender that is not a Hyperlink is ignored instead of throwing.
			Hyperlink hLink = sender as Hyperlink;

			if( hLink != null )
			{
				hLink.TextDecorations = TextDecorations.Underline;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseEnter");
		}	
		//-----------------------------------------------------------------
		public void onMouseLeave(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onMouseLeave");
			Hyperlink hLink = sender as Hyperlink;

			if( hLink != null )
			{
				// Setting TextDecorations to null removes the underline added by onMouseEnter.
				hLink.TextDecorations = null;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.onMouseLeave");
		}	
		//-----------------------------------------------------------------
		public void onClickApply(object sender, RoutedEventArgs e)
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.onClickApply");
			int nPIMIndex;
			int nEnabled = 0;

			// The four kinds are handled in a fixed order, each the same way. A checked box stores
			// 2 through its SetAccept method and saves the program ID again. An unchecked box
			// stores 0 and leaves the program ID as it was.
			if( chkAcceptBizCards.IsChecked == true )
			{
				nEnabled++;
				// The program ID is written again from the current combo index, so the saved
				// choice matches what is shown even if no selection event fired.
				m_btwConfig.SetAcceptBizCards( 2 );
				nPIMIndex = comboBizCards.SelectedIndex;
				// SelectedIndex is -1 when the combo has no items, which happens when no program
				// can store this kind. The program ID is then left unchanged even if the box is
				// checked.
				if( nPIMIndex != -1 )
				{
					UInt32 uiPimId= (UInt32)m_btwConfig.m_PhoneStorePIMIDs[nPIMIndex];
					m_btwConfig.SetBizCardPim( uiPimId );
				}
			}
			else
			{
				m_btwConfig.SetAcceptBizCards( 0 );
			}
			if( chkAcceptCalendarItems.IsChecked == true )
			{
				nEnabled++;
				m_btwConfig.SetAcceptCalendarItems( 2 );
				nPIMIndex = comboCalendarItems.SelectedIndex;
				if( nPIMIndex != -1 )
				{
					UInt32 uiPimId = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[nPIMIndex];
					m_btwConfig.SetCalendarPim( uiPimId );
				}
			}
			else
			{
				m_btwConfig.SetAcceptCalendarItems( 0 );
			}
			if( chkAcceptEmailMessages.IsChecked == true )
			{
				nEnabled++;
				m_btwConfig.SetAcceptEmailMessages( 2 );
				nPIMIndex = comboEmailMessages.SelectedIndex;
				if( nPIMIndex != -1 )
				{
					UInt32 uiPimId= (UInt32)m_btwConfig.m_MessageStorePIMIDs[nPIMIndex];
					m_btwConfig.SetEmailMessagesPim( uiPimId );
				}
			}
			else
			{
				m_btwConfig.SetAcceptEmailMessages( 0 );
			}
			if( chkAcceptNotes.IsChecked == true )
			{
				nEnabled++;
				m_btwConfig.SetAcceptNotes( 2 );
				nPIMIndex = comboNotes.SelectedIndex;
				if( nPIMIndex != -1 )
				{
					UInt32 uiPimId = (UInt32)m_btwConfig.m_NotesStorePIMIDs[nPIMIndex];
					m_btwConfig.SetNotesPim( uiPimId );
				}
			}
			else
			{
				m_btwConfig.SetAcceptNotes( 0 );
			}
			// A single write saves all four kinds together. Apply is then disabled until the next
			// change.
			m_btwConfig.WritePIMSyncSettings();
			btnApplySyncSettings.IsEnabled = false;
			m_btwConfig.ODS(false, "-syncSettingsDlg.onClickApply");
		}	
		//-----------------------------------------------------------------
		void UISetPIMSyncConfig()
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.UISetPIMSyncConfig");
			int nEnabled = 0;
			
			// The stored settings are read into m_btwConfig before any of its values are copied
			// into the controls.
			m_btwConfig.ReadPIMSyncSettings();

			// Any nonzero stored value shows as checked. So the 2 that onClickApply writes for a
			// checked box reads back as checked, and 0 reads back as unchecked.
			if( m_btwConfig.GetAcceptBizCards() != 0 )
			{
				chkAcceptBizCards.IsChecked = true;
				nEnabled++;
			}
			else
			{
				chkAcceptBizCards.IsChecked = false;
			}
			if( m_btwConfig.GetAcceptCalendarItems() != 0 )
			{
				chkAcceptCalendarItems.IsChecked = true;
				nEnabled++;
			}
			else
			{
				chkAcceptCalendarItems.IsChecked = false;
			}
			if( m_btwConfig.GetAcceptEmailMessages() != 0 )
			{
				chkAcceptEmailMessages.IsChecked = true;
				nEnabled++;
			}
			else
			{
				chkAcceptEmailMessages.IsChecked = false;
			}
			if( m_btwConfig.GetAcceptNotes() != 0 )
			{
				chkAcceptNotes.IsChecked = true;
				nEnabled++;
			}
			else
			{
				chkAcceptNotes.IsChecked = false;
			}

			// Each combo defaults to its first entry when no stored program ID matches. If two IDs
			// match, the last one wins.
			int nSelectedIndex = 0;
			
			// With no program that can store this kind of item, the checkbox is disabled and the
			// combo stays empty, so SelectedIndex remains -1.
			if( m_btwConfig.m_PhoneStorePIMs.Count == 0 )
			{
				// Only IsEnabled changes here. IsChecked keeps the value set from the stored flag
				// above, so a disabled box can still show as checked.
				chkAcceptBizCards.IsEnabled = false;
			}
			else
			{
				// Items are added in list order, so item n matches entry n of m_PhoneStorePIMIDs.
				// Example: with IDs 5, 9 and 12, a stored program ID of 9 selects index 1. A
				// stored ID of 7 matches none and leaves index 0.
				for( int nLoop = 0; nLoop < m_btwConfig.m_PhoneStorePIMs.Count; nLoop++ )
				{
					ComboBoxItem newCBI = new ComboBoxItem();

					newCBI.Content = ( m_btwConfig.m_PhoneStorePIMs[nLoop] );
					comboBizCards.Items.Add( newCBI );
					UInt32 uiPimId= (UInt32)m_btwConfig.m_PhoneStorePIMIDs[nLoop];
					if( uiPimId == m_btwConfig.GetBizCardPim() )
					{
						nSelectedIndex = nLoop;
					}
				}
				comboBizCards.SelectedIndex = nSelectedIndex;
			}
			
			// The index is reset before each kind. Without this, a match found for business cards
			// would become the calendar default whenever no calendar ID matches.
			nSelectedIndex = 0;

			if( m_btwConfig.m_CalendarStorePIMs.Count == 0 )
			{
				chkAcceptCalendarItems.IsEnabled = false;
			}
			else
			{
				for( int nLoop = 0; nLoop < m_btwConfig.m_CalendarStorePIMs.Count; nLoop++ )
				{
					ComboBoxItem newCBI = new ComboBoxItem();

					newCBI.Content = ( m_btwConfig.m_CalendarStorePIMs[nLoop] );
					comboCalendarItems.Items.Add( newCBI );
					UInt32 uiPimId = (UInt32)m_btwConfig.m_CalendarStorePIMIDs[nLoop];
					if( uiPimId == m_btwConfig.GetCalendarPim() )
					{
						nSelectedIndex = nLoop;
					}
				}
				comboCalendarItems.SelectedIndex = nSelectedIndex;
			}
			
			nSelectedIndex = 0;
			
			if( m_btwConfig.m_MessageStorePIMs.Count == 0 )
			{
				chkAcceptEmailMessages.IsEnabled = false;
			}
			else
			{
				for( int nLoop = 0; nLoop < m_btwConfig.m_MessageStorePIMs.Count; nLoop++ )
				{
					ComboBoxItem newCBI = new ComboBoxItem();

					newCBI.Content = ( m_btwConfig.m_MessageStorePIMs[nLoop] );
					comboEmailMessages.Items.Add( newCBI );
					UInt32 uiPimId= (UInt32)m_btwConfig.m_MessageStorePIMIDs[nLoop];
					if( uiPimId == m_btwConfig.GetEmailMessagesPim() )
					{
						nSelectedIndex = nLoop;
					}
				}
				comboEmailMessages.SelectedIndex = nSelectedIndex;
			}
			
			nSelectedIndex = 0;
			
			if( m_btwConfig.m_NotesStorePIMs.Count == 0 )
			{
				chkAcceptNotes.IsEnabled = false;
			}
			else
			{
				for( int nLoop = 0; nLoop < m_btwConfig.m_NotesStorePIMs.Count; nLoop++ )
				{
					ComboBoxItem newCBI = new ComboBoxItem();

					newCBI.Content = ( m_btwConfig.m_NotesStorePIMs[nLoop] );
					comboNotes.Items.Add( newCBI );
					UInt32 uiPimId = (UInt32)m_btwConfig.m_NotesStorePIMIDs[nLoop];
					if( uiPimId == m_btwConfig.GetNotesPim() )
					{
						nSelectedIndex = nLoop;
					}
				}
				comboNotes.SelectedIndex = nSelectedIndex;
			}
			// The folder rows are drawn only after all four combos have their selections, because
			// each row reads its combo's SelectedIndex.
			UISetPIMFolderSelection();
			// Loading the saved state counts as no change, so Apply starts disabled even though
			// the checkbox and combo setup above raised change events.
			btnApplySyncSettings.IsEnabled = false;
			// This is set only after all combo boxes are filled and selected, so the
			// SelectionChanged events raised while loading don't write a program choice back to
			// the config or enable Apply.
			m_fPIMConfigLoaded = true;
			m_btwConfig.ODS(false, "-syncSettingsDlg.UISetPIMSyncConfig");
		}
		//---------------------------------------------------------------------
		void SetHyperLinkText( TextBlock t, String sText, Brush b )
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.SetHyperLinkText");

			// Sets the text block's Text to sText, between the usual entry and exit trace lines.
			t.Text = sText;

			m_btwConfig.ODS(false, "-syncSettingsDlg.SetHyperLinkText");
		}
		//---------------------------------------------------------------------
		void UISetPIMFolderSelection()
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.UISetPIMFolderSelection");
			
			// All four folder rows are redrawn in the same sequence. First comes the row for the
			// selected program, then a reset when the combo is empty, then the combo's enabled
			// state from its checkbox. A selected index of -1 skips the first step.
			if( comboBizCards.SelectedIndex != -1 )
			{
				// The row has three states. If the program does not allow folder selection, the
				// row is hidden. If it does and the stored folder is empty, the extended caption
				// shows the no-folder text and the link shows the default text. Otherwise the link
				// shows the folder name and the extended caption shows the folder-selected text.
				bool bFolderSelectAllowed = (bool)m_btwConfig.m_PhoneFolderSelectionAllowed[comboBizCards.SelectedIndex];

				if( bFolderSelectAllowed == true )
				{
					txtsyncFolderContactsCaption.Visibility = Visibility.Visible;
					txtsyncFolderContacts.Visibility = Visibility.Visible;
					// An empty string means no folder has been chosen for this program. The text
					// is read with "as", so an entry that is not a string comes back null.
					String sTempText = m_btwConfig.m_PhoneStoreFolders[comboBizCards.SelectedIndex] as String;

					if( sTempText.Length == 0 )
					{
						txtsyncFolderContactsCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringNoContactsFolderSelected );
						txtsyncFolderContactsCaptionExt.Visibility = Visibility.Visible;
						// This color matches the #FF477597 foreground the XAML gives the folder
						// links.
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderContacts, App.GetString( App.BTWUIExtResourceIDS.stringDefault ), useBrush );
						// The main caption is collapsed in both branches, so only the extended
						// caption and the link take up space in the row.
						txtsyncFolderContactsCaption.Visibility = Visibility.Collapsed;
					}
					else
					{
						txtsyncFolderContactsCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringFollowing );
						txtsyncFolderContactsCaption.Visibility = Visibility.Collapsed;
						txtsyncFolderContacts.Text = sTempText;
						txtsyncFolderContactsCaptionExt.Visibility = Visibility.Visible;
						txtsyncFolderContactsCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringFolderSelected );
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderContacts, sTempText, useBrush );
					}
				}
				else
				{
					// Hidden, unlike Collapsed, keeps the row's space in the layout, so the dialog
					// does not shift when a program without folder selection is chosen.
					txtsyncFolderContactsCaption.Visibility = Visibility.Hidden;
					txtsyncFolderContacts.Visibility = Visibility.Hidden;
					txtsyncFolderContactsCaptionExt.Visibility = Visibility.Hidden;
					txtsyncFolderContacts.Text = "";
					txtsyncFolderContactsCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
				}
			}
			// This runs after the selection check, so a combo with no programs always ends with
			// the row hidden, whatever the branch above did.
			if( comboBizCards.Items.Count == 0 )
			{
				txtsyncFolderContactsCaption.Visibility = Visibility.Hidden;
				txtsyncFolderContacts.Visibility = Visibility.Hidden;
				txtsyncFolderContactsCaptionExt.Visibility = Visibility.Hidden;
				txtsyncFolderContacts.Text = "";
				txtsyncFolderContactsCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
			}
			// The combo is enabled only while its checkbox is checked. A null IsChecked fails the
			// == true test and counts as unchecked.
			if( chkAcceptBizCards.IsChecked == true )
			{
				comboBizCards.IsEnabled = true;
			}
			else
			{
				comboBizCards.IsEnabled = false;
			}
			// The calendar row is drawn with the same states as the business-card row, from the
			// calendar lists.
			if( comboCalendarItems.SelectedIndex != -1 )
			{
				bool bFolderSelectAllowed = (bool)m_btwConfig.m_CalendarFolderSelectionAllowed[comboCalendarItems.SelectedIndex];

				if( bFolderSelectAllowed == true )
				{
					txtsyncFolderCalendarCaption.Visibility = Visibility.Visible;
					txtsyncFolderCalendar.Visibility = Visibility.Visible;
					String sTempText = m_btwConfig.m_CalendarStoreFolders[comboCalendarItems.SelectedIndex] as String;

					if( sTempText.Length == 0 )
					{
						txtsyncFolderCalendarCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringNoCalendarFolderSelected );
						txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Visible;
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderCalendar, App.GetString( App.BTWUIExtResourceIDS.stringDefault ), useBrush );
						txtsyncFolderCalendarCaption.Visibility = Visibility.Collapsed;
					}
					else
					{
						txtsyncFolderCalendarCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringFollowing );
						txtsyncFolderCalendarCaption.Visibility = Visibility.Collapsed;
						txtsyncFolderCalendar.Text = sTempText;
						txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Visible;
						txtsyncFolderCalendarCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringFolderSelected );
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderCalendar, sTempText, useBrush );
					}
				}
				else
				{
					txtsyncFolderCalendarCaption.Visibility = Visibility.Hidden;
					txtsyncFolderCalendar.Visibility = Visibility.Hidden;
					txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Hidden;
					txtsyncFolderCalendar.Text = "";
					txtsyncFolderCalendarCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
				}
			}
			if( comboCalendarItems.Items.Count == 0 )
			{
				txtsyncFolderCalendarCaption.Visibility = Visibility.Hidden;
				txtsyncFolderCalendar.Visibility = Visibility.Hidden;
				txtsyncFolderCalendarCaptionExt.Visibility = Visibility.Hidden;
				txtsyncFolderCalendar.Text = "";
				txtsyncFolderCalendarCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
			}
			if( chkAcceptCalendarItems.IsChecked == true )
			{
				comboCalendarItems.IsEnabled = true;
			}
			else
			{
				comboCalendarItems.IsEnabled = false;
			}
			// The e-mail row follows the same pattern, from the message lists.
			if( comboEmailMessages.SelectedIndex != -1 )
			{
				bool bFolderSelectAllowed = (bool)m_btwConfig.m_MessageFolderSelectionAllowed[comboEmailMessages.SelectedIndex];

				if( bFolderSelectAllowed == true )
				{
					txtsyncFolderEmailCaption.Visibility = Visibility.Visible;
					txtsyncFolderEmail.Visibility = Visibility.Visible;
					String sTempText = m_btwConfig.m_MessageStoreFolders[comboEmailMessages.SelectedIndex] as String;

					if( sTempText.Length == 0 )
					{
						txtsyncFolderEmailCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringNoEmailFolderSelected );
						txtsyncFolderEmailCaptionExt.Visibility = Visibility.Visible;
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderEmail, App.GetString( App.BTWUIExtResourceIDS.stringDefault ), useBrush );
						txtsyncFolderEmailCaption.Visibility = Visibility.Collapsed;
					}
					else
					{
						txtsyncFolderEmailCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringFollowing );
						txtsyncFolderEmailCaption.Visibility = Visibility.Collapsed;
						txtsyncFolderEmail.Text = sTempText;
						txtsyncFolderEmailCaptionExt.Visibility = Visibility.Visible;
						txtsyncFolderEmailCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringFolderSelected );
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderEmail, sTempText, useBrush );
					}
				}
				else
				{
					txtsyncFolderEmailCaption.Visibility = Visibility.Hidden;
					txtsyncFolderEmail.Visibility = Visibility.Visible;
					txtsyncFolderEmailCaptionExt.Visibility = Visibility.Hidden;
					txtsyncFolderEmail.Text = "";
					txtsyncFolderEmailCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
				}
			}
			if( comboEmailMessages.Items.Count == 0 )
			{
				txtsyncFolderEmailCaption.Visibility = Visibility.Hidden;
				txtsyncFolderEmail.Visibility = Visibility.Hidden;
				txtsyncFolderEmailCaptionExt.Visibility = Visibility.Hidden;
				txtsyncFolderEmail.Text = "";
				txtsyncFolderEmailCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
			}
			if( chkAcceptEmailMessages.IsChecked == true )
			{
				comboEmailMessages.IsEnabled = true;
			}
			else
			{
				comboEmailMessages.IsEnabled = false;
			}
			// The notes row follows the same pattern, from the notes lists.
			if( comboNotes.SelectedIndex != -1 )
			{
				bool bFolderSelectAllowed = (bool)m_btwConfig.m_NotesFolderSelectionAllowed[comboNotes.SelectedIndex];

				if( bFolderSelectAllowed == true )
				{
					txtsyncFolderNotesCaption.Visibility = Visibility.Visible;
					txtsyncFolderNotes.Visibility = Visibility.Visible;
					String sTempText = m_btwConfig.m_NotesStoreFolders[comboNotes.SelectedIndex] as String;

					if( sTempText.Length == 0 )
					{
						txtsyncFolderNotesCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringNoNotesFolderSelected );
						txtsyncFolderNotesCaptionExt.Visibility = Visibility.Visible;
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderNotes, App.GetString( App.BTWUIExtResourceIDS.stringDefault ), useBrush );
						txtsyncFolderNotesCaption.Visibility = Visibility.Collapsed;
					}
					else
					{
						txtsyncFolderNotesCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringFollowing );
						txtsyncFolderNotesCaption.Visibility = Visibility.Collapsed;
						txtsyncFolderNotes.Text = sTempText;
						txtsyncFolderNotesCaptionExt.Visibility = Visibility.Visible;
						txtsyncFolderNotesCaptionExt.Text = App.GetString( App.BTWUIExtResourceIDS.stringFolderSelected );
						Color c1 = System.Windows.Media.Color.FromRgb( (byte)71, (byte)117, (byte)151 );
						SolidColorBrush useBrush = new SolidColorBrush( c1 );
						SetHyperLinkText( txtsyncFolderNotes, sTempText, useBrush );
					}
				}
				else
				{
					txtsyncFolderNotesCaption.Visibility = Visibility.Hidden;
					txtsyncFolderNotes.Visibility = Visibility.Hidden;
					txtsyncFolderNotesCaptionExt.Visibility = Visibility.Hidden;
					txtsyncFolderNotes.Text = "";
					txtsyncFolderNotesCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
				}
			}
			if( comboNotes.Items.Count == 0 )
			{
				txtsyncFolderNotesCaption.Visibility = Visibility.Hidden;
				txtsyncFolderNotes.Visibility = Visibility.Hidden;
				txtsyncFolderNotesCaptionExt.Visibility = Visibility.Hidden;
				txtsyncFolderNotes.Text = "";
				txtsyncFolderNotesCaption.Text = App.GetString( App.BTWUIExtResourceIDS.stringCannotSelectFolder );
			}
			if( chkAcceptNotes.IsChecked == true )
			{
				comboNotes.IsEnabled = true;
			}
			else
			{
				comboNotes.IsEnabled = false;
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.UISetPIMFolderSelection");
		}
		//-----------------------------------------------------------------
		void UICustomizeForDeviceType()
		{
			m_btwConfig.ODS(false, "+syncSettingsDlg.UICustomizeForDeviceType");
			// Maps the device type to a bitmap file in the Resources folder beside the
			// application, read through a siteoforigin pack URI.
			Uri uri = null;
			// The window icon follows the device type read from the application-wide config, not
			// from the config passed to this dialog.
			BTW_DEVICE_TYPE devicetype =  ( (BTWConfig) (App.m_btwConfig) ).GetDeviceType();

			// Device types not listed here leave uri null, and the window keeps its default icon.
			switch( devicetype )
			{
				case BTW_DEVICE_TYPE.DEVICE_TYPE_CELLPHONE:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/phone_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_POCKETPC:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/pda_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_COMPUTER:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/desktop_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_LAPTOP:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/laptop_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_MODEM:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/modem_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_NONSPECIFIED:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/unknown_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_UNIVERSAL_PHONE:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/universal_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				// The headset and audio gateway types share one icon.
				case BTW_DEVICE_TYPE.DEVICE_TYPE_BLUETOOTH_HEADSET:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
				case BTW_DEVICE_TYPE.DEVICE_TYPE_AUDIO_GATEWAY:
				{
					uri = new Uri( @"pack://siteoforigin:,,,/Resources/stereo_reg.bmp", UriKind.RelativeOrAbsolute );
					break;
				}
			}
			if( uri != null )
			{
				// BitmapFrame.Create decodes the file the URI names, and the frame becomes the
				// window icon.
				this.Icon=BitmapFrame.Create(uri);
			}
			m_btwConfig.ODS(false, "-syncSettingsDlg.UICustomizeForDeviceType");
		}
	}
}
