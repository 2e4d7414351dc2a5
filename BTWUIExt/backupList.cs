/*
 * Fills an observable collection with the backup folders found one level under the configured
 * backup/restore path. A backup may hold a "pb" subfolder for contacts and a "cal" subfolder for
 * calendar data. The constructor scans at once, so the static configuration must be set before the
 * first instance is built. RefreshBackupList lists every qualifying backup. The two RefreshLatest
 * methods first find the newest timestamp among backups with a non-empty folder of their kind,
 * then rebuild the list from backups with that timestamp. Each refresh clears the collection
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;

namespace BTWUIExt
{
	public class backupList : ObservableCollection<backupDetails>
	{
		/// <summary>
		/// Shared by all instances and dereferenced by every refresh method, so it must be assigned
		/// before any instance is created.
		/// </summary>
		public static wbtapiM.BTWConfig m_btwConfig;
		public static bool m_isTest;
		public static bool m_backUpContacs;

		public backupList()
		{
			RefreshBackupList();
		}

		public void
		RefreshBackupList()
		{
			Clear();
            // Each immediate subfolder of this path is a candidate backup, and its name carries
            // the timestamp that backupDetails parses.
            DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());
			foreach (DirectoryInfo subDir in di.GetDirectories())
			{
				int numDirTokens = 0;
				backupDetails _backupDetails = new backupDetails(subDir.Name);
				foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
				{
					// This is set inside the loop, so a backup with no subfolders keeps a null
					// path. Such a backup counts zero tokens and is never added.
					_backupDetails._path = subDir.FullName;
					if (subSubDir.Name == "pb")
					{
						backupType _backupType = new backupType(backupType.typeName.typeContact);
						// An empty pb or cal folder still counts toward the two required
						// subfolders but adds no type. Such a backup can therefore be listed with
						// one type or none.
						if (subSubDir.GetFiles().Length > 0)
						{
							_backupDetails._backupType.Add(_backupType);
							_backupType._path = subSubDir.FullName;
						}
						numDirTokens++;
					}
					else if (subSubDir.Name == "cal")
					{
						backupType _backupType = new backupType(backupType.typeName.typeCalendar);
						if (subSubDir.GetFiles().Length > 0)
						{
							_backupDetails._backupType.Add(_backupType);
							_backupType._path = subSubDir.FullName;
						}
						numDirTokens++;
					}
				}
				// Only backups holding both a pb and a cal subfolder reach 2, and other subfolder
				// names are not counted. For example, pb, cal and a third folder give 2 and the
				// backup is listed; pb alone gives 1 and it is skipped.
				if (numDirTokens == 2)
				{
					Add(_backupDetails);
				}
			}
		}

		public void
		RefreshLatestContactList()
		{
			Clear();	//delete all items from collection
			
			backupDetails _backupDetails = null;
			backupDetails _backupLatest = null;
			bool _foundLatest = false;

			DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());
			foreach (DirectoryInfo subDir in di.GetDirectories())
			{
				_backupDetails = new backupDetails(subDir.Name);
				foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
				{
					if (subSubDir.Name == "pb")
					{
						if (subSubDir.GetFiles().Length > 0)
						{
							//determine if this one is latest
							ulong currentTime = 0, latestTime = 0;
							// If the folder name's tail is not a valid timestamp, an exception is
							// thrown here. Its message is shown and that backup takes no part in
							// choosing the latest.
							try
							{
								string thisDate = _backupDetails.BackupDateTimeCommandLine;
								currentTime = UInt64.Parse(thisDate);

								if (_backupLatest != null)
								{
									latestTime = UInt64.Parse(_backupLatest.BackupDateTimeCommandLine);
								}
								// Only a strictly newer timestamp replaces the current choice, so
								// when timestamps are equal the first folder seen stays latest.
								if (_backupLatest == null || currentTime > latestTime)
								{
									_backupLatest = new backupDetails(subDir.Name);
								}
							}
							catch (Exception ex)
							{
								System.Windows.Forms.MessageBox.Show(ex.Message);
							}
						}
					}
				}
			}

			// _backupDetails is non-null whenever at least one backup folder exists. _backupLatest
			// stays null when no backup has a non-empty pb folder, and the list is then left
			// empty.
			if (_backupDetails != null && _backupLatest != null)
			{
				foreach (DirectoryInfo subDir in di.GetDirectories())
				{
					int numDirTokens = 0;
					_backupDetails = new backupDetails(subDir.Name);
					ulong currentDateTime = 0;
					ulong latestTime = 0;
					try
					{
						string thisDate = _backupDetails.BackupDateTimeCommandLine;
						string latestDate = _backupLatest.BackupDateTimeCommandLine;
						currentDateTime = UInt64.Parse(thisDate);
						latestTime = UInt64.Parse(latestDate);
						// Matching is by timestamp, not by name, so every backup sharing the
						// latest timestamp is considered, including one without a pb folder.
						if (currentDateTime == latestTime)
						{
							_foundLatest = true;
						}
						else
						{
							_foundLatest = false;
						}
					}
					catch (Exception ex)
					{
						_foundLatest = false;
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}

					if (_foundLatest)
					{
						foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
						{
							_backupDetails._path = subDir.FullName;
							if (subSubDir.Name == "pb")
							{
								backupType _backupType = new backupType(backupType.typeName.typeContact);
								if (subSubDir.GetFiles().Length > 0)
								{
									_backupDetails._backupType.Add(_backupType);
									_backupType._path = subSubDir.FullName;
								}
							}
							// Unlike RefreshBackupList, this counts every subfolder, so a backup
							// is added only when it has exactly two subfolders of any names. Only
							// pb contributes a type.
							numDirTokens++;
						}
						if (numDirTokens == 2)
						{
							Add(_backupDetails);
						}
					}
				}
			}
		}
		
		public void
		RefreshLatestCalendarList()
		{
			// Follows RefreshLatestContactList step for step, with the cal folder and the calendar
			// type in place of pb and contacts.
			Clear();	//delete all items from collection

			backupDetails _backupDetails = null;
			backupDetails _backupLatest = null;
			bool _foundLatest = false;

			DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());
			foreach (DirectoryInfo subDir in di.GetDirectories())
			{
				_backupDetails = new backupDetails(subDir.Name);
				foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
				{
					if (subSubDir.Name == "cal")
					{
						if (subSubDir.GetFiles().Length > 0)
						{
							//determine if this one is latest
							ulong currentTime = 0, latestTime = 0;
							try
							{
								string thisDate = _backupDetails.BackupDateTimeCommandLine;
								currentTime = UInt64.Parse(thisDate);

								if (_backupLatest != null)
								{
									latestTime = UInt64.Parse(_backupLatest.BackupDateTimeCommandLine);
								}
								if (_backupLatest == null || currentTime > latestTime)
								{
									_backupLatest = new backupDetails(subDir.Name);
								}
							}
							catch (Exception ex)
							{
								System.Windows.Forms.MessageBox.Show(ex.Message);
							}
						}
					}
				}
			}

			if (_backupDetails != null && _backupLatest != null)
			{
				foreach (DirectoryInfo subDir in di.GetDirectories())
				{
					int numDirTokens = 0;
					_backupDetails = new backupDetails(subDir.Name);
					ulong currentDateTime = 0;
					ulong latestTime = 0;
					try
					{
						string thisDate = _backupDetails.BackupDateTimeCommandLine;
						string latestDate = _backupLatest.BackupDateTimeCommandLine;
						currentDateTime = UInt64.Parse(thisDate);
						latestTime = UInt64.Parse(latestDate);
						if (currentDateTime == latestTime)
						{
							_foundLatest = true;
						}
						else
						{
							_foundLatest = false;
						}
					}
					catch (Exception ex)
					{
						_foundLatest = false;
						System.Windows.Forms.MessageBox.Show(ex.Message);
					}

					if (_foundLatest)
					{
						foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
						{
							_backupDetails._path = subDir.FullName;
							if (subSubDir.Name == "cal")
							{
								backupType _backupType = new backupType(backupType.typeName.typeCalendar);
								if (subSubDir.GetFiles().Length > 0)
								{
									_backupDetails._backupType.Add(_backupType);
									_backupType._path = subSubDir.FullName;
								}
							}
							// This too counts every subfolder, so the latest backup is listed only
							// when it has exactly two subfolders.
							numDirTokens++;
						}
						if (numDirTokens == 2)
						{
							Add(_backupDetails);
						}
					}
				}
			}
		}
	}

}
