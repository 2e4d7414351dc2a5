// Stand-in for the Bluetooth stack's managed API (wbtapiM): BTWConfig, the stack's configuration as
// the PIM sync dialogs and backup lists use it. The stack keeps it in its own store; here it is one
// text file of Key=Value lines, named by the environment variable WBTAPI_SETTINGS (default:
// <local application data>/wbtapiM/settings.ini). Keys: DeviceType (a BTW_DEVICE_TYPE name),
// BackupRestorePath, AcceptBizCards/AcceptCalendarItems/AcceptEmailMessages/AcceptNotes (0 or 2),
// BizCardPim/CalendarPim/EmailMessagesPim/NotesPim (program ID), and one line per program that can
// store an item kind: PhoneStore/CalendarStore/MessageStore/NotesStore=ID|Name|Folder|FolderPath|
// FolderSelectionAllowed (1 or 0).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace wbtapiM
{
	public class BTWConfig
	{
		public ArrayList m_PhoneStorePIMs = new ArrayList(), m_PhoneStorePIMIDs = new ArrayList(),
			m_PhoneStoreFolders = new ArrayList(), m_PhoneStoreFolderPaths = new ArrayList(),
			m_PhoneFolderSelectionAllowed = new ArrayList();
		public ArrayList m_CalendarStorePIMs = new ArrayList(), m_CalendarStorePIMIDs = new ArrayList(),
			m_CalendarStoreFolders = new ArrayList(), m_CalendarStoreFolderPaths = new ArrayList(),
			m_CalendarFolderSelectionAllowed = new ArrayList();
		public ArrayList m_MessageStorePIMs = new ArrayList(), m_MessageStorePIMIDs = new ArrayList(),
			m_MessageStoreFolders = new ArrayList(), m_MessageStoreFolderPaths = new ArrayList(),
			m_MessageFolderSelectionAllowed = new ArrayList();
		public ArrayList m_NotesStorePIMs = new ArrayList(), m_NotesStorePIMIDs = new ArrayList(),
			m_NotesStoreFolders = new ArrayList(), m_NotesStoreFolderPaths = new ArrayList(),
			m_NotesFolderSelectionAllowed = new ArrayList();

		string m_settingsFile;
		int m_acceptBizCards, m_acceptCalendarItems, m_acceptEmailMessages, m_acceptNotes;
		uint m_bizCardPim, m_calendarPim, m_emailMessagesPim, m_notesPim;

		static readonly string[] s_storeKeys = { "PhoneStore", "CalendarStore", "MessageStore", "NotesStore" };
		static readonly string[] s_pimKeys = { "AcceptBizCards", "AcceptCalendarItems", "AcceptEmailMessages", "AcceptNotes",
			"BizCardPim", "CalendarPim", "EmailMessagesPim", "NotesPim" };

		public BTWConfig()
		{
			m_settingsFile = Environment.GetEnvironmentVariable("WBTAPI_SETTINGS");
			if (string.IsNullOrEmpty(m_settingsFile))
			{
				m_settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "wbtapiM", "settings.ini");
			}
		}

		/// <summary>Debug trace (the stack writes it with OutputDebugString).</summary>
		public void ODS(bool bError, string sText)
		{
			if (bError)
			{
				Trace.TraceError(sText);
			}
			else
			{
				Trace.WriteLine(sText);
			}
		}

		public BTW_DEVICE_TYPE GetDeviceType()
		{
			string s = Setting("DeviceType");
			return s == null ? BTW_DEVICE_TYPE.DEVICE_TYPE_NONSPECIFIED : (BTW_DEVICE_TYPE)Enum.Parse(typeof(BTW_DEVICE_TYPE), s, true);
		}

		/// <summary>The folder that holds one subfolder per backup; default: Backup beside the settings file.</summary>
		public string getBackupRestorePath()
		{
			string s = Setting("BackupRestorePath");
			if (s == null)
			{
				s = Path.Combine(Path.GetDirectoryName(m_settingsFile), "Backup");
				Directory.CreateDirectory(s);
			}
			return s;
		}

		public int GetAcceptBizCards() { return m_acceptBizCards; }
		public int GetAcceptCalendarItems() { return m_acceptCalendarItems; }
		public int GetAcceptEmailMessages() { return m_acceptEmailMessages; }
		public int GetAcceptNotes() { return m_acceptNotes; }
		public void SetAcceptBizCards(int n) { m_acceptBizCards = n; }
		public void SetAcceptCalendarItems(int n) { m_acceptCalendarItems = n; }
		public void SetAcceptEmailMessages(int n) { m_acceptEmailMessages = n; }
		public void SetAcceptNotes(int n) { m_acceptNotes = n; }
		public uint GetBizCardPim() { return m_bizCardPim; }
		public uint GetCalendarPim() { return m_calendarPim; }
		public uint GetEmailMessagesPim() { return m_emailMessagesPim; }
		public uint GetNotesPim() { return m_notesPim; }
		public void SetBizCardPim(uint id) { m_bizCardPim = id; }
		public void SetCalendarPim(uint id) { m_calendarPim = id; }
		public void SetEmailMessagesPim(uint id) { m_emailMessagesPim = id; }
		public void SetNotesPim(uint id) { m_notesPim = id; }

		public void ReadPIMSyncSettings()
		{
			ArrayList[][] stores = StoreLists();
			foreach (ArrayList[] lists in stores)
			{
				foreach (ArrayList l in lists)
				{
					l.Clear();
				}
			}
			foreach (KeyValuePair<string, string> kv in ReadSettings())
			{
				int store = Array.IndexOf(s_storeKeys, kv.Key);
				if (store >= 0)
				{
					string[] f = kv.Value.Split('|');
					stores[store][0].Add(f[1]);
					stores[store][1].Add(UInt32.Parse(f[0]));
					stores[store][2].Add(f[2]);
					stores[store][3].Add(f[3]);
					stores[store][4].Add(f[4] == "1");
					continue;
				}
				switch (kv.Key)
				{
					case "AcceptBizCards": m_acceptBizCards = Int32.Parse(kv.Value); break;
					case "AcceptCalendarItems": m_acceptCalendarItems = Int32.Parse(kv.Value); break;
					case "AcceptEmailMessages": m_acceptEmailMessages = Int32.Parse(kv.Value); break;
					case "AcceptNotes": m_acceptNotes = Int32.Parse(kv.Value); break;
					case "BizCardPim": m_bizCardPim = UInt32.Parse(kv.Value); break;
					case "CalendarPim": m_calendarPim = UInt32.Parse(kv.Value); break;
					case "EmailMessagesPim": m_emailMessagesPim = UInt32.Parse(kv.Value); break;
					case "NotesPim": m_notesPim = UInt32.Parse(kv.Value); break;
				}
			}
		}

		/// <summary>Rewrites the PIM sync lines of the settings file; other lines are kept.</summary>
		public void WritePIMSyncSettings()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in ReadSettings())
			{
				if (Array.IndexOf(s_storeKeys, kv.Key) < 0 && Array.IndexOf(s_pimKeys, kv.Key) < 0)
				{
					lines.Add(kv.Key + "=" + kv.Value);
				}
			}
			object[] values = { m_acceptBizCards, m_acceptCalendarItems, m_acceptEmailMessages, m_acceptNotes,
				m_bizCardPim, m_calendarPim, m_emailMessagesPim, m_notesPim };
			for (int i = 0; i < s_pimKeys.Length; i++)
			{
				lines.Add(s_pimKeys[i] + "=" + values[i]);
			}
			ArrayList[][] stores = StoreLists();
			for (int s = 0; s < stores.Length; s++)
			{
				for (int i = 0; i < stores[s][0].Count; i++)
				{
					lines.Add(s_storeKeys[s] + "=" + stores[s][1][i] + "|" + stores[s][0][i] + "|" + stores[s][2][i] + "|" +
						stores[s][3][i] + "|" + ((bool)stores[s][4][i] ? "1" : "0"));
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_settingsFile)));
			File.WriteAllLines(m_settingsFile, lines.ToArray());
		}

		/// <summary>Calls callback once for each vCard in the file.</summary>
		public void ParseVCard(string fileName, _ObjectParseCallback callback, ref object o)
		{
			BTWPIMObject obj = null;
			foreach (VProperty p in VObjectReader.Read(fileName))
			{
				if (p.Name == "BEGIN" && p.Value.Trim().ToUpperInvariant() == "VCARD")
				{
					obj = new BTWPIMObject();
				}
				else if (obj != null && p.Name == "END" && p.Value.Trim().ToUpperInvariant() == "VCARD")
				{
					callback(0, obj, o);
					obj = null;
				}
				else if (obj != null)
				{
					SetContactProperty(obj, p);
				}
			}
		}

		/// <summary>Calls callback once for each event or to-do in the vCalendar file.</summary>
		public void ParseVCAL(string fileName, _ObjectParseVCalCallback callback, ref object o)
		{
			BTWVCalObject obj = null;
			foreach (VProperty p in VObjectReader.Read(fileName))
			{
				string v = p.Value.Trim().ToUpperInvariant();
				if (p.Name == "BEGIN" && (v == "VEVENT" || v == "VTODO"))
				{
					obj = new BTWVCalObject();
				}
				else if (obj != null && p.Name == "END" && (v == "VEVENT" || v == "VTODO"))
				{
					callback(0, obj, o);
					obj = null;
				}
				else if (obj != null)
				{
					switch (p.Name)
					{
						case "DTSTART": obj.m_startDate = p.Text(); break;
						case "DTEND": case "DUE": obj.m_endDate = p.Text(); break;
						case "SUMMARY": obj.m_summary = p.Text(); break;
						case "DESCRIPTION": obj.m_description = p.Text(); break;
					}
				}
			}
		}

		static void SetContactProperty(BTWPIMObject obj, VProperty p)
		{
			switch (p.Name)
			{
				case "N":
					string[] n = p.Components();
					obj.m_lastName = n[0];
					obj.m_firstName = n.Length > 1 ? n[1] : "";
					obj.m_title = n.Length > 3 ? n[3] : "";
					obj.m_suffix = n.Length > 4 ? n[4] : "";
					break;
				case "TITLE": obj.m_jobTitle = p.Text(); break;
				case "ORG": obj.m_company = p.Components()[0]; break;
				case "NOTE": obj.m_note = p.Text(); break;
				case "EMAIL":
					if (obj.m_email.Length == 0) obj.m_email = p.Text();
					break;
				case "TEL":
					if (p.Types.Contains("FAX")) { if (obj.m_businessFax.Length == 0) obj.m_businessFax = p.Text(); }
					else if (p.Types.Contains("CELL")) { if (obj.m_mobilePhone.Length == 0) obj.m_mobilePhone = p.Text(); }
					else if (p.Types.Contains("WORK")) { if (obj.m_businessPhone.Length == 0) obj.m_businessPhone = p.Text(); }
					else if (obj.m_homePhone.Length == 0) obj.m_homePhone = p.Text();
					break;
				case "ADR":
					List<string> parts = new List<string>();
					foreach (string c in p.Components())
					{
						if (c.Length > 0) parts.Add(c);
					}
					if (p.Types.Contains("WORK")) obj.m_businessAddress = string.Join(", ", parts);
					else obj.m_homeAddress = string.Join(", ", parts);
					break;
			}
		}

		ArrayList[][] StoreLists()
		{
			return new ArrayList[][] {
				new ArrayList[] { m_PhoneStorePIMs, m_PhoneStorePIMIDs, m_PhoneStoreFolders, m_PhoneStoreFolderPaths, m_PhoneFolderSelectionAllowed },
				new ArrayList[] { m_CalendarStorePIMs, m_CalendarStorePIMIDs, m_CalendarStoreFolders, m_CalendarStoreFolderPaths, m_CalendarFolderSelectionAllowed },
				new ArrayList[] { m_MessageStorePIMs, m_MessageStorePIMIDs, m_MessageStoreFolders, m_MessageStoreFolderPaths, m_MessageFolderSelectionAllowed },
				new ArrayList[] { m_NotesStorePIMs, m_NotesStorePIMIDs, m_NotesStoreFolders, m_NotesStoreFolderPaths, m_NotesFolderSelectionAllowed } };
		}

		string Setting(string key)
		{
			string value = null;
			foreach (KeyValuePair<string, string> kv in ReadSettings())
			{
				if (kv.Key == key)
				{
					value = kv.Value;
				}
			}
			return value;
		}

		List<KeyValuePair<string, string>> ReadSettings()
		{
			List<KeyValuePair<string, string>> settings = new List<KeyValuePair<string, string>>();
			if (File.Exists(m_settingsFile))
			{
				foreach (string line in File.ReadAllLines(m_settingsFile))
				{
					int eq = line.IndexOf('=');
					if (eq > 0 && !line.StartsWith(";"))
					{
						settings.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
					}
				}
			}
			return settings;
		}
	}
}
