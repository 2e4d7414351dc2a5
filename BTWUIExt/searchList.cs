/*
 * Searches every backup under the configured path for contacts and calendar items containing a
 * text, ignoring case. It collects one backupDetails per backup that has a hit, with one
 * backupType per matching kind. searchPimItems walks the backup folders, sets the fields naming
 * the current backup and type, and hands each file to the configuration's vCard or vCal parser.
 * Each parse gets a callback plus this list as its object argument. The callback tests each item
 * and records the first hit of each kind.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;

namespace BTWUIExt
{
	public class searchList : ObservableCollection<backupDetails>
	{
		string _sCurPath;
		string _sCurName;
		backupType.typeName _curTypeName;
		string _sCurTypePath;
		bool _stopParsing;

		public  searchList()
        {
			
		}

		/// <summary>
		/// Reset to null for each backup folder, so a backup gets an entry only when its first hit
		/// arrives.
		/// </summary>
		backupDetails _backupDetails;
		public  string _strSearchPattern;

		/// <summary>
		/// Works on the list passed in as o rather than on this.
		/// </summary>
		public void ParseVCalCallback(long bda, wbtapiM.BTWVCalObject obj, object o)
		{
			searchList p = (searchList)o;
			p.ParseCallbackInt(obj);
		}

		public void ParseCallbackInt(wbtapiM.BTWVCalObject o)
		{
			// Both the pattern and the fields are lower-cased, so matching ignores case. An empty
			// pattern matches any item, since every string contains the empty string.
			if (!_stopParsing && (o.GetEndDate().ToLower().Contains(_strSearchPattern) ||
				o.GetEventDescription().ToLower().Contains(_strSearchPattern) ||
				o.GetEventSummary().ToLower().Contains(_strSearchPattern) ||
				o.GetStartDate().ToLower().Contains(_strSearchPattern)))
			{
				if (_backupDetails == null)
				{
					
					_backupDetails = new backupDetails(_sCurName);
					_backupDetails._path = _sCurPath;
					_backupDetails._searchCriteria = _strSearchPattern;
					
					Add(_backupDetails);
				}
				//add typename if it is not there
				backupType _backupType = new backupType(_curTypeName);
				_backupDetails._backupType.Add(_backupType);
				_backupType._path = _sCurTypePath;
				_backupType._searchCriteria = _strSearchPattern;

				// Setting _stopParsing skips the rest of the current file's items and stops the file
				// loop after it, so each type is added at most once per backup.
				_curTypeName = backupType.typeName.typeUnknown;
				_sCurTypePath = null;
				_stopParsing = true;
			}
			
		}

		public static wbtapiM.BTWConfig m_btwConfig;

		/// <summary>
		/// This callback is static, so the list instance reaches it through the object argument
		/// that searchPimItems passes by ref.
		/// </summary>
		public static void ParseCallback(long bda, wbtapiM.BTWPIMObject obj, object o)
		{
			searchList p = (searchList)o;
			p.ParseCallbackInt(obj);
		}

		public void ParseCallbackInt(wbtapiM.BTWPIMObject o)
		{
			if (!_stopParsing && (o.GetTitle().ToLower().Contains(_strSearchPattern) ||
			    o.GetLastName().ToLower().Contains(_strSearchPattern) ||
				o.GetFirstName().ToLower().Contains(_strSearchPattern) ||
				o.GetSuffix().ToLower().Contains(_strSearchPattern) ||
				o.GetJobTitle().ToLower().Contains(_strSearchPattern) ||
				o.GetCompany().ToLower().Contains(_strSearchPattern) ||
				o.GetBusinessPhone().ToLower().Contains(_strSearchPattern) ||
				o.GetHomePhone().ToLower().Contains(_strSearchPattern) ||
				o.GetBusinessFax().ToLower().Contains(_strSearchPattern) ||
				o.GetBusinessAddress().ToLower().Contains(_strSearchPattern) ||
				o.GetHomeAddress().ToLower().Contains(_strSearchPattern) ||
				o.GetEmail().ToLower().Contains(_strSearchPattern) ||
				o.GetNote().ToLower().Contains(_strSearchPattern) ||
				o.GetMobilePhone().ToLower().Contains(_strSearchPattern)
				))
			{
				if (_backupDetails == null)
				{
					_backupDetails = new backupDetails(_sCurName);
					_backupDetails._path = _sCurPath;
					_backupDetails._searchCriteria = _strSearchPattern;
					Add(_backupDetails);
				}
				//add typename if it is not there

				backupType _backupType = new backupType(_curTypeName);
				_backupDetails._backupType.Add(_backupType);

				_backupType._path = _sCurTypePath;

				_backupType._searchCriteria = _strSearchPattern;

				_curTypeName = backupType.typeName.typeUnknown;
				_sCurTypePath = null;
				_stopParsing = true;
			}

		}

		public void
		searchPimItems(string strSearchPattern)
		{
			// A null pattern throws here, before the collection is cleared.
			_strSearchPattern = strSearchPattern.ToLower();

			Clear();

			//look in backup folders
			DirectoryInfo di = new DirectoryInfo(m_btwConfig.getBackupRestorePath());

			foreach (DirectoryInfo subDir in di.GetDirectories())
			{
				_backupDetails = null;

				_sCurPath = subDir.FullName;
				_sCurName = subDir.Name;

				foreach (DirectoryInfo subSubDir in subDir.GetDirectories())
				{
					if (subSubDir.Name == "pb")
					{
						//add this info subsubDir into the collection
						DirectoryInfo di2 = new DirectoryInfo(subSubDir.FullName);
						// Reset before each pb or cal folder, so a hit in one kind does not stop
						// the search of the other.
						_stopParsing = false;
						_curTypeName = backupType.typeName.typeContact;
						_sCurTypePath = subSubDir.FullName;

						foreach (FileInfo subFile in di2.GetFiles())
						{
							object o = this;
							m_btwConfig.ParseVCard(subFile.FullName, new wbtapiM._ObjectParseCallback(ParseCallback), ref o);
							if (_stopParsing)
							{
								break;
							}
						}
					}
					else if (subSubDir.Name == "cal")
					{
						DirectoryInfo di2 = new DirectoryInfo(subSubDir.FullName);
						_stopParsing = false;
						_curTypeName = backupType.typeName.typeCalendar;
						_sCurTypePath = subSubDir.FullName;

						foreach (FileInfo subFile in di2.GetFiles())
						{
							object o = this;
							m_btwConfig.ParseVCAL(subFile.FullName, new wbtapiM._ObjectParseVCalCallback(ParseVCalCallback), ref o);
							if (_stopParsing)
							{
								break;
							}
						}
					}
				}
			}
		}

		public void
		clearSearch()
		{
			Clear();
		}

		internal void DeleteBackupNode(backupDetails backupDetail)
		{
			foreach (backupDetails chk in this)
			{
				// CompareTo is a culture-sensitive comparison, and a result of 0 marks the entry
				// with the same path.
				if (backupDetail._path.CompareTo(chk._path) == 0)
				{
					// The break right after Remove is required: continuing a foreach over a
					// collection that was just modified throws InvalidOperationException.
					Remove(chk);
					break;
				}
			}
		}
	}
}
