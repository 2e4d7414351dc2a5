// Stand-in for Outlook (its object model, Microsoft.Office.Interop.Outlook), with the members the PIM
// sync folder picker uses. Outlook's message stores are the subfolders of the folder named by the
// environment variable OUTLOOK_STORES (the first, by name, is the default store); each folder below
// is an Outlook folder. A folder's file ".messageclass" holds its DefaultMessageClass on the first
// line (none: "IPM.Note", a mail folder) and, on a second line, "default" for the default folder of
// that kind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlDefaultFolders
	{
		olFolderInbox = 6,
		olFolderCalendar = 9,
		olFolderContacts = 10,
		olFolderJournal = 11,
		olFolderNotes = 12,
		olFolderTasks = 13
	}

	public class ApplicationClass
	{
		string m_storesDir;

		public ApplicationClass()
		{
			m_storesDir = Environment.GetEnvironmentVariable("OUTLOOK_STORES");
			if (string.IsNullOrEmpty(m_storesDir) || !Directory.Exists(m_storesDir))
			{
				throw new COMException("Outlook is not available (OUTLOOK_STORES names no folder).");
			}
		}

		/// <summary>
		/// Type is ignored here: any value gives the namespace of the store folders, while Outlook
		/// supports only "MAPI".
		/// </summary>
		public NameSpace GetNamespace(string Type)
		{
			return new NameSpace(new DirectoryInfo(m_storesDir));
		}
	}

	public class NameSpace
	{
		DirectoryInfo m_dir;

		internal NameSpace(DirectoryInfo dir)
		{
			m_dir = dir;
		}

		public Folders Folders
		{
			get { return new Folders(m_dir, null); }
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			string messageClass;
			switch (FolderType)
			{
				case OlDefaultFolders.olFolderCalendar: messageClass = "IPM.Appointment"; break;
				case OlDefaultFolders.olFolderContacts: messageClass = "IPM.Contact"; break;
				case OlDefaultFolders.olFolderJournal: messageClass = "IPM.Activity"; break;
				case OlDefaultFolders.olFolderNotes: messageClass = "IPM.StickyNote"; break;
				case OlDefaultFolders.olFolderTasks: messageClass = "IPM.Task"; break;
				default: messageClass = "IPM.Note"; break;
			}
			Folder store = (Folder)Folders.GetFirst();
			Folder found = store == null ? null : Find(store, messageClass, true) ?? Find(store, messageClass, false);
			if (found == null)
			{
				throw new COMException("The default store has no " + messageClass + " folder.");
			}
			return found;
		}

		static Folder Find(Folder parent, string messageClass, bool markedDefault)
		{
			foreach (Folder f in parent.Folders)
			{
				if (f.DefaultMessageClass == messageClass && (!markedDefault || f.m_isDefault))
				{
					return f;
				}
				Folder sub = Find(f, messageClass, markedDefault);
				if (sub != null)
				{
					return sub;
				}
			}
			return null;
		}
	}

	public interface MAPIFolder
	{
		string Name { get; }
	}

	public class Folder : MAPIFolder
	{
		DirectoryInfo m_dir;
		Folder m_parent;
		string m_messageClass = "IPM.Note";
		internal bool m_isDefault;

		internal Folder(DirectoryInfo dir, Folder parent)
		{
			m_dir = dir;
			m_parent = parent;
			string classFile = Path.Combine(dir.FullName, ".messageclass");
			if (File.Exists(classFile))
			{
				string[] lines = File.ReadAllLines(classFile);
				m_messageClass = lines.Length > 0 ? lines[0].Trim() : m_messageClass;
				m_isDefault = lines.Length > 1 && lines[1].Trim() == "default";
			}
		}

		public string Name
		{
			get { return m_dir.Name; }
		}

		public Folders Folders
		{
			get { return new Folders(m_dir, this); }
		}

		public string DefaultMessageClass
		{
			get { return m_messageClass; }
		}

		/// <summary>E.g. \\Personal Folders\Contacts.</summary>
		public string FolderPath
		{
			get { return m_parent == null ? "\\\\" + Name : m_parent.FolderPath + "\\" + Name; }
		}

		public string FullFolderPath
		{
			get { return FolderPath; }
		}
	}

	public class Folders : IEnumerable
	{
		List<Folder> m_folders = new List<Folder>();

		internal Folders(DirectoryInfo dir, Folder parent)
		{
			DirectoryInfo[] subDirs = dir.GetDirectories();
			Array.Sort(subDirs, (a, b) => string.CompareOrdinal(a.Name, b.Name));
			foreach (DirectoryInfo d in subDirs)
			{
				m_folders.Add(new Folder(d, parent));
			}
		}

		public int Count
		{
			get { return m_folders.Count; }
		}

		public MAPIFolder GetFirst()
		{
			return m_folders.Count > 0 ? m_folders[0] : null;
		}

		public IEnumerator GetEnumerator()
		{
			return m_folders.GetEnumerator();
		}
	}
}
