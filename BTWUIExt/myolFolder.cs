/*
 * Builds a tree of Outlook folders that share one default message class, starting from the first
 * store in the MAPI namespace. It marks as checked any folder whose name matches the given name.
 * The static g_selectedFolder holds the node checked last, whether during construction or later
 * through IsNodeChecked. syncWindow reads it when OK is pressed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.Outlook;

namespace BTWUIExt
{
	public class myolFolder
	{
		private Folder        _f;
		private string        _messageClass;
		private List<myolFolder> _childs = new List<myolFolder>();
		private bool          _fChecked;

		public static myolFolder g_selectedFolder;
		
		public myolFolder(Folder rootFolder, string sMessageClass, string selectedFolder)
		{
			_messageClass = sMessageClass;
			_f = rootFolder;
			Microsoft.Office.Interop.Outlook.ApplicationClass app = new Microsoft.Office.Interop.Outlook.ApplicationClass();
			Folders f;
			// Only the top-level call passes null. For that node _f stays null, because it was
			// assigned before the first store was fetched, so Name and Path cannot be read on the
			// root.
			if (rootFolder == null)
			{
				// A new tree starts with no selection, so an earlier window's pick is not taken.
				g_selectedFolder = null;
				Microsoft.Office.Interop.Outlook.NameSpace ns = app.GetNamespace("MAPI");
				f = ns.Folders;
				rootFolder = (Microsoft.Office.Interop.Outlook.Folder)f.GetFirst();
				f = rootFolder.Folders;
			}
			else
			{
				f = rootFolder.Folders;
			}
						
			// Matching is by name only. With duplicate names, the last matching folder constructed
			// in depth-first order becomes g_selectedFolder.
			if (rootFolder.Name == selectedFolder)
			{
				_fChecked = true;
				g_selectedFolder = this;
			}
			if (f.Count > 0)
			{
				foreach (Folder ol_f in f)
				{
					// A folder of another message class is skipped together with all its
					// subfolders, even ones whose class would match.
					if (ol_f.DefaultMessageClass == sMessageClass)
					{
						myolFolder thefolder = new myolFolder(ol_f, sMessageClass, selectedFolder);
						if (_f != null)
						{
							Console.WriteLine(_f.Name + "/" + ol_f.Name + " " + ol_f.DefaultMessageClass.ToString());
							Console.WriteLine("FolderPath=" + ol_f.FolderPath);
							Console.WriteLine("Full FolderPath=" + ol_f.FullFolderPath);
						}
						else
						{
							Console.WriteLine("*/" + ol_f.Name + " " + ol_f.DefaultMessageClass.ToString());
							Console.WriteLine("FolderPath=" + ol_f.FolderPath);
							Console.WriteLine("Full FolderPath=" + ol_f.FullFolderPath);
						}

						_childs.Add(thefolder);
					}
				}
			}
		}

		

		public string 
		Name
		{
			get {
				return _f.Name;
			}
		}

		public string 
		Path
		{
			get {
				return _f.FolderPath;
			}
		}

		public bool 
		IsNodeExpanded
		{
			get { 
				return true;
			}

		}

		public bool 
		IsNodeChecked
		{
			get { 
				return _fChecked; 
			}
			// Unchecking does not clear g_selectedFolder, which keeps pointing at this node until
			// another node is checked.
			set {
				_fChecked = value;
				if (_fChecked)
				{
					g_selectedFolder = this;
				}
			}
		}
		
		public List<myolFolder> 
		Childs
		{ 
			get {
				return _childs; 
			}

		}

	}
}
