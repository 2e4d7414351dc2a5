/*
 * Represents one kind of backed-up data inside a backup and supplies a localized label and an icon
 * for display. backupList and searchList create instances and set _path to the folder holding that
 * kind's files; for search hits they also set the search text. The icon getter either loads a
 * bitmap built into the application or extracts an icon from an installed Windows program into a
 * bitmap beside the assembly and loads that file. That work runs under a named mutex.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Threading;

namespace BTWUIExt
{
	public class backupType
	{
		public  typeName _typename;
		
		/// <summary>
		/// The numbers are explicit. searchList resets its current type to typeUnknown after
		/// recording a hit.
		/// </summary>
		public enum typeName
		{
			typeUnknown = 0,
			typeContact = 1,
			typeEmail = 2,
			typeCalendar = 3,
			typeNote = 4,
			typeSearchResults = 5
		}

		public  string _path;
		public  string _searchCriteria;

		public backupType(typeName typename)
		{
			_typename = typename;
		}

		public string
		TypeName
		{
			get {
				// Stays empty for typeUnknown, because no case sets it.
				string tname = "";
				switch (_typename)
				{
					case backupType.typeName.typeContact:
						tname = App.GetString(App.BTWUIExtResourceIDS.stringContacts);
						break;
					case backupType.typeName.typeCalendar:
						tname = App.GetString(App.BTWUIExtResourceIDS.stringCalendar);
						break;
					case backupType.typeName.typeEmail:
						tname = App.GetString(App.BTWUIExtResourceIDS.stringEmail);
						break;
					case backupType.typeName.typeNote:
						tname = App.GetString(App.BTWUIExtResourceIDS.stringNotes);
						break;
					case backupType.typeName.typeSearchResults:
						// The only label not taken from the localized resources.
						tname = "Search Results";
						break;
				}
				return tname;
			}
		}

		public BitmapImage
		backupTypeImage
		{
			get {
				BitmapImage backupTypeImage = null;

				wbtapiM.wbtOSUtils osutils = new wbtapiM.wbtOSUtils();

				//get program files directory
				string programFiles = System.Environment.GetEnvironmentVariable("programfiles");
				string windir = System.Environment.GetEnvironmentVariable("windir");
				//wab.exe
				string COMPLUS = programFiles + "\\Windows Mail\\wab.exe";
				//calendar
				string MSTIME = programFiles + "\\Windows Calendar\\wincal.exe";

				string assemblyFullPath = Assembly.GetExecutingAssembly().Location;
				string assemblyPath = System.IO.Path.GetDirectoryName(assemblyFullPath);

				// A named mutex is visible to other processes as well as threads, so concurrent
				// callers take turns extracting and loading the shared bitmap files. WaitOne gives
				// up after 1000 ms, and the work then goes ahead without the lock.
				System.Threading.Mutex m = new Mutex(false, "BTWbackupTypeImage");
				bool owned = m.WaitOne(1000, false);
				App.m_btwConfig.ODS(false, "Mutex BTWbackupTypeImage Wait");

				OperatingSystem osinfo = Environment.OSVersion;
				
				if (_typename == backupType.typeName.typeContact)
				{
					BitmapImage backupTypeContact = null;
					// On OS version 6.1 the image comes from a bitmap compiled into the
					// application. Every other version extracts the icon from the installed
					// program at run time.
					if (osinfo.Version.Major == 6 && osinfo.Version.Minor == 1)
					{
						//take from the resources directly
						backupTypeContact = new BitmapImage();
						backupTypeContact.BeginInit();
						backupTypeContact.UriSource = new Uri("pack://application:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute);
						backupTypeContact.EndInit();
					}
					else
					{
						// The icon at index 1 of wab.exe under Program Files is extracted to
						// Resources\contacts.bmp each time this getter runs for a contact type.
						osutils.ExtractIconToBitmap(1, COMPLUS, assemblyPath + "\\Resources\\contacts.bmp");
						backupTypeContact = new BitmapImage();
						backupTypeContact.BeginInit();
						backupTypeContact.UriSource = new Uri("pack://siteoforigin:,,,/Resources/contacts.bmp", UriKind.RelativeOrAbsolute);
						backupTypeContact.EndInit();
					}
					backupTypeImage = backupTypeContact;
				}

				if (_typename == backupType.typeName.typeCalendar)
				{
					BitmapImage backupTypeCal = null;
					if (osinfo.Version.Major == 6 && osinfo.Version.Minor == 1)
					{
						//take from the resources directly
						backupTypeCal = new BitmapImage();
						backupTypeCal.BeginInit();
						backupTypeCal.UriSource = new Uri("pack://application:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute);
						backupTypeCal.EndInit();
					}
					else
					{
						// Calendar and notes icons both come from the same wincal.exe path, at
						// different indexes.
						osutils.ExtractIconToBitmap(100, MSTIME, assemblyPath + "\\Resources\\calendar.bmp");
						backupTypeCal = new BitmapImage();
						backupTypeCal.BeginInit();
						backupTypeCal.UriSource = new Uri("pack://siteoforigin:,,,/Resources/calendar.bmp", UriKind.RelativeOrAbsolute);
						backupTypeCal.EndInit();
					}
					backupTypeImage = backupTypeCal;
					
				}

				if (_typename == backupType.typeName.typeEmail)
				{
					BitmapImage backupTypeEmail = null;
					if (osinfo.Version.Major == 6 && osinfo.Version.Minor == 1)
					{
						//take from the resources directly
						backupTypeEmail = new BitmapImage();
						backupTypeEmail.BeginInit();
						backupTypeEmail.UriSource = new Uri("pack://application:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute);
						backupTypeEmail.EndInit();
					}
					else
					{
						// This path is built only here because email is the only type that uses
						// winmail.exe.
						string WMIMail = programFiles + "\\Windows Mail\\winmail.exe";
						osutils.ExtractIconToBitmap(2, WMIMail, assemblyPath + "\\Resources\\email.bmp");
						backupTypeEmail = new BitmapImage();
						backupTypeEmail.BeginInit();
						backupTypeEmail.UriSource = new Uri("pack://siteoforigin:,,,/Resources/email.bmp", UriKind.RelativeOrAbsolute);
						backupTypeEmail.EndInit();
					}
					backupTypeImage = backupTypeEmail;
				}

				if (_typename == backupType.typeName.typeNote)
				{
					BitmapImage backupNote = null;
					if (osinfo.Version.Major == 6 && osinfo.Version.Minor == 1)
					{
						//take from the resources directly
						backupNote = new BitmapImage();
						backupNote.BeginInit();
						backupNote.UriSource = new Uri("pack://application:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute);
						backupNote.EndInit();
					}
					else
					{
						osutils.ExtractIconToBitmap(117, MSTIME, assemblyPath + "\\Resources\\notes.bmp");
						backupNote = new BitmapImage();
						backupNote.BeginInit();
						backupNote.UriSource = new Uri("pack://siteoforigin:,,,/Resources/notes.bmp", UriKind.RelativeOrAbsolute);
						backupNote.EndInit();
					}
					backupTypeImage = backupNote;
				}
				
				// ReleaseMutex is called only when WaitOne succeeded, because releasing a mutex
				// the thread does not own throws ApplicationException.
				if (owned)
				{
					m.ReleaseMutex();
				}
				App.m_btwConfig.ODS(false, "Mutex BTWbackupTypeImage Released");

				// Stays null for typeUnknown and typeSearchResults, which have no image branch.
				return backupTypeImage;
			}
		}
		
	}

}
