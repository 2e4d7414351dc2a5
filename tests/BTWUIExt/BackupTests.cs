using System;
using System.IO;
using System.Linq;
using BTWUIExt;
using Xunit;

namespace Suite.Tests.BTWUIExt
{
	/// <summary>Backup lists and search over a backup folder made by each test.</summary>
	[Collection("BTWUIExt")]
	public class BackupTests : IDisposable
	{
		/// <summary>
		/// Each instance gets its own temp root, and xUnit makes a new instance per test, so no
		/// test sees another's backups.
		/// </summary>
		readonly string _root = Path.Combine(Path.GetTempPath(), "btwuiext-" + Guid.NewGuid().ToString("N"));
		readonly string _backups;

		public BackupTests()
		{
			_backups = Path.Combine(_root, "backup");
			Directory.CreateDirectory(_backups);
			string settings = Path.Combine(_root, "settings.ini");
			File.WriteAllText(settings, "BackupRestorePath=" + _backups + "\n");
			// Set before the BTWConfig below is created. Dispose clears it so no later test is
			// pointed at a deleted folder.
			Environment.SetEnvironmentVariable("WBTAPI_SETTINGS", settings);
			wbtapiM.BTWConfig config = new wbtapiM.BTWConfig();
			// These config fields are static and shared by every list, so the BTWUIExt collection
			// keeps such tests from running at the same time.
			backupList.m_btwConfig = config;
			searchList.m_btwConfig = config;
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WBTAPI_SETTINGS", null);
			Directory.Delete(_root, true);
		}

		string Backup(string name, string vcard, string vcal)
		{
			string dir = Path.Combine(_backups, name);
			Directory.CreateDirectory(Path.Combine(dir, "pb"));
			Directory.CreateDirectory(Path.Combine(dir, "cal"));
			if (vcard != null) File.WriteAllText(Path.Combine(dir, "pb", "0001.vcf"), vcard);
			if (vcal != null) File.WriteAllText(Path.Combine(dir, "cal", "0001.vcs"), vcal);
			return dir;
		}

		static string Card(string n, string extra)
		{
			return "BEGIN:VCARD\r\nVERSION:2.1\r\nN:" + n + "\r\n" + extra + "END:VCARD\r\n";
		}

		static string Event(string summary, string description)
		{
			return "BEGIN:VCALENDAR\r\nVERSION:1.0\r\nBEGIN:VEVENT\r\nDTSTART:20090316T090000Z\r\nDTEND:20090316T100000Z\r\n" +
				"SUMMARY:" + summary + "\r\nDESCRIPTION:" + description + "\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";
		}

		/// <summary>
		/// Sorted so the order in which the lists add types does not matter, e.g.
		/// "typeCalendar,typeContact".
		/// </summary>
		static string Types(backupDetails d)
		{
			return string.Join(",", d._backupType.Select(t => t._typename.ToString()).OrderBy(t => t));
		}

		[Fact]
		public void ListsBackupsHoldingPhoneBookAndCalendar()
		{
			string full = Backup("Phone_20090315_1430", Card("Doe;Jane;;;", ""), Event("Dentist", ""));
			string calOnly = Backup("Phone_20090201_1200", null, Event("Review", ""));
			// Neither of these two is listed: one has only an empty pb folder, the other lacks the
			// name_date_time form.
			Directory.CreateDirectory(Path.Combine(_backups, "Phone_20090101_0900", "pb"));
			Directory.CreateDirectory(Path.Combine(_backups, "misc"));

			backupList list = new backupList();

			Assert.Equal(new[] { calOnly, full }, list.Select(d => d._path).OrderBy(p => p));
			backupDetails d1 = list.Single(d => d._path == full);
			Assert.Equal("typeCalendar,typeContact", Types(d1));
			// "Phone_20090315_1430" gives the prefix plus the stamp as a DateTime in the current
			// culture's format.
			Assert.Equal("Phone (" + new DateTime(2009, 3, 15, 14, 30, 0) + ")", d1.BackupDateName);
			Assert.Equal("typeCalendar", Types(list.Single(d => d._path == calOnly)));
		}

		[Fact]
		public void ListsLatestContactAndCalendarBackups()
		{
			Backup("Phone_20090315_1430", Card("Doe;Jane;;;", ""), Event("Dentist", ""));
			string latest = Backup("Phone_20090401_0800", Card("Smith;John;;;", ""), null);
			// This has the same stamp as the Phone backup above, so both count as latest.
			string sameStamp = Backup("PDA_20090401_0800", Card("Roe;Rick;;;", ""), null);
			string latestCal = Backup("Phone_20090501_0800", null, Event("Review", ""));
			backupList list = new backupList();

			list.RefreshLatestContactList();
			// The newest backup, from 20090501, has no contacts, so the latest contact stamp is
			// 20090401.
			Assert.Equal(new[] { sameStamp, latest }, list.Select(d => d._path).OrderBy(p => p));
			Assert.All(list, d => Assert.Equal("typeContact", Types(d)));

			list.RefreshLatestCalendarList();
			Assert.Equal(latestCal, Assert.Single(list)._path);
			Assert.Equal("typeCalendar", Types(list[0]));
		}

		[Fact]
		public void SearchFindsNameOrWordInContactsAndCalendar()
		{
			string a = Backup("Phone_20090315_1430",
				Card("Doe;Jane;;;", "ORG:Acme Corp\r\nNOTE;ENCODING=QUOTED-PRINTABLE:Met at the=\r\n fair\r\n"), Event("Dentist", ""));
			string b = Backup("Phone_20090401_0800", Card("Smith;John;;;", ""), Event("Review", "Quarterly review with ACME"));
			Backup("Phone_20090501_0800", Card("Roe;Rick;;;", ""), Event("Lunch", ""));
			searchList search = new searchList();

			search.searchPimItems("Acme");

			Assert.Equal(new[] { a, b }, search.Select(d => d._path).OrderBy(p => p));
			Assert.Equal("typeContact", Types(search.Single(d => d._path == a)));
			Assert.Equal("typeCalendar", Types(search.Single(d => d._path == b)));
			// The criteria is kept lower-cased, and matching ignores case: "ACME" in a description
			// is found.
			Assert.All(search, d => Assert.Equal("acme", d._searchCriteria));

			// A new search replaces the earlier results rather than adding to them.
			search.searchPimItems("smith");
			Assert.Equal(b, Assert.Single(search)._path);
		}

		[Fact]
		public void SearchAddsEachKindOncePerBackup()
		{
			// Three cards in two files and an event all match, yet the backup appears once, with
			// each type once.
			string dir = Backup("Phone_20090315_1430", Card("Doe;Jane;;;", "NOTE:fair\r\n") + Card("Roe;Rick;;;", "NOTE:fair\r\n"), Event("fair", ""));
			File.WriteAllText(Path.Combine(dir, "pb", "0002.vcf"), Card("Poe;Ann;;;", "NOTE:fair\r\n"));
			searchList search = new searchList();

			search.searchPimItems("fair");

			backupDetails d = Assert.Single(search);
			Assert.Equal("typeCalendar,typeContact", Types(d));
		}
	}
}
