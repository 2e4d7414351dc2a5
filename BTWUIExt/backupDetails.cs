/*
 * Describes one backup folder by its name, which ends in a 13-character timestamp: yyyyMMdd, one
 * separator character, then HHmm. The two properties turn that tail into a display label and into
 * a 12-digit number. backupList and searchList fill in _path, _searchCriteria and the list of
 * backed-up data types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;


namespace BTWUIExt
{
	public class backupDetails
	{
		private string    _backupName;
		public string     _path;
		public string     _searchCriteria;

		public ObservableCollection<backupType> _backupType;
		public backupDetails(string backupName)
		{
			_backupName = backupName;
			_backupType = new ObservableCollection<backupType>();
		}

		public string 
		BackupDateName
		{
			get { 
				//parse backupName for date/time
				//get the month and day
				string newStr = _backupName.Substring(_backupName.Length - 13);
				// A name shorter than 13 characters makes the Substring above throw, and a
				// non-digit field makes Int16.Parse throw FormatException. Both exceptions reach
				// the caller.
				string 	strTmp = newStr.Substring(0, 4);
				int year = Int16.Parse(strTmp);
				strTmp = newStr.Substring(4, 2);
				int month = Int16.Parse(strTmp);
				strTmp = newStr.Substring(6, 2);
				int day = Int16.Parse(strTmp);

				strTmp = newStr.Substring(9, 2);
				int hour = Int16.Parse(strTmp);
				strTmp = newStr.Substring(11, 2);
				int minute = Int16.Parse(strTmp);

				// A month, day, hour or minute outside its valid range throws
				// ArgumentOutOfRangeException here.
				DateTime dt = new DateTime(year, month, day, hour, minute, 0);

				// Length - 14 also drops the one character before the timestamp. The label is the
				// name prefix followed by the culture-formatted date and time in parentheses.
				return (_backupName.Substring(0, _backupName.Length - 14) + " (" + dt.ToString() + ")");
			}
		}

		public string
		BackupDateTimeCommandLine
		{
			get {
				//parse backupName for date/time
				//get the month and day
				string newStr = _backupName.Substring(_backupName.Length - 13);
				string strTmp = newStr.Substring(0, 4);
				strTmp += newStr.Substring(4, 2);
				strTmp += newStr.Substring(6, 2);
				strTmp += newStr.Substring(9, 2);
				// The separator at offset 8 is skipped, leaving yyyyMMddHHmm: twelve digits whose
				// numeric order matches time order, so backupList can compare them as UInt64.
				strTmp += newStr.Substring(11, 2);
				return (strTmp);
			}
		}

		public ObservableCollection<backupType>
		BackupType
		{  
			get
			{
				return _backupType;
			}

		}
			
	}

}
