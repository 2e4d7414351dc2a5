using System;
using System.IO;
using System.Linq;
using BTWUIExt;
using Xunit;

namespace Suite.Tests.BTWUIExt
{
	/// <summary>The Outlook folder tree the sync window offers, over a folder tree made by each test.</summary>
	[Collection("BTWUIExt")]
	public class OutlookFolderTests : IDisposable
	{
		readonly string _root = Path.Combine(Path.GetTempPath(), "btwuiext-ol-" + Guid.NewGuid().ToString("N"));

		public OutlookFolderTests()
		{
			Folder("Personal Folders/Inbox", "IPM.Note\ndefault");
			Folder("Personal Folders/Inbox/Clients", "IPM.Contact");
			Folder("Personal Folders/Contacts", "IPM.Contact\ndefault");
			Folder("Personal Folders/Contacts/Family", "IPM.Contact");
			Folder("Personal Folders/Calendar", "IPM.Appointment\ndefault");
			Folder("Public Folders/Contacts", "IPM.Contact");
			// Each test builds its own tree and points the variable at it before any myolFolder is
			// made.
			Environment.SetEnvironmentVariable("OUTLOOK_STORES", _root);
		}

		void Folder(string path, string messageClass)
		{
			string dir = Path.Combine(_root, path);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, ".messageclass"), messageClass);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("OUTLOOK_STORES", null);
			// The selection is static, so it is cleared for the next test.
			myolFolder.g_selectedFolder = null;
			Directory.Delete(_root, true);
		}

		[Fact]
		public void OffersFoldersOfTheKindAndMarksTheSelectedOne()
		{
			// Inbox/Clients and Public Folders/Contacts are contact folders too, yet only the
			// Personal Folders Contacts branch is offered.
			myolFolder tree = new myolFolder(null, "IPM.Contact", "Family");

			myolFolder contacts = Assert.Single(tree.Childs);
			Assert.Equal("Contacts", contacts.Name);
			myolFolder family = Assert.Single(contacts.Childs);
			Assert.True(family.IsNodeChecked);
			Assert.Same(family, myolFolder.g_selectedFolder);
			// The path starts with two backslashes, then the store and folders joined by one.
			Assert.Equal("\\\\Personal Folders\\Contacts\\Family", myolFolder.g_selectedFolder.Path);
		}

		[Fact]
		public void NewTreeDropsAnEarlierWindowsPick()
		{
			new myolFolder(null, "IPM.Contact", "Family");

			myolFolder tree = new myolFolder(null, "IPM.Appointment", "Holidays");

			Assert.Equal("Calendar", Assert.Single(tree.Childs).Name);
			// No folder is named "Holidays", so the earlier pick is cleared rather than kept.
			Assert.Null(myolFolder.g_selectedFolder);
		}
	}
}
