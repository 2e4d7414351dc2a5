using System;

namespace BTWUIExt
{
	/// <summary>
	/// Kinds of Outlook folder; the order is the index into syncWindow._folderType.
	/// </summary>
	public enum folderType
	{
		olNote,
		olCalendar,
		olContact,
		olTasks,
		olJournal,
		olStickyNote
	}
}
