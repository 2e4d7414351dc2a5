using System;

namespace UltraSyncIIWrap
{
	#region enums

	/// <summary> 
	/// types of file-system information recognized by UltraSync II.
	/// </summary>
	public enum fsType
	{
		/// <summary>
		/// Invalid or unrecognized type.
		/// </summary>
		typeNone = 0,

		/// <summary>
		/// Root of the computer's file-system; "My Computer" in explorer.
		/// </summary>
		typeRoot,

		/// <summary>
		/// Logical or physical drive; local or remote.
		/// </summary>
		typeDrive,

		/// <summary>
		/// Directory or folder.
		/// </summary>
		typeDirectory,

		/// <summary>
		/// Regular file.
		/// </summary>
		typeFile,

		/// <summary>
		/// "My Documents" folder.
		/// </summary>
		typeMyDocs,

		/// <summary>
		/// "My Desktop" folder.
		/// </summary>
		typeMyDesktop,

		/// <summary>
		/// Other, as yet unknown, options.
		/// </summary>
		typeUnknown,
	}

	/// <summary> 
	/// Flags (bit-field) used to store information about a file or directory.
	/// </summary>
	public enum fsFlags
	{
		/// <summary>
		/// No attributes present, or unknown attributes.
		/// </summary>
		FSO_ATTR_NONE = 0x00,

		/// <summary>
		/// Read-only file (can be deleted).
		/// </summary>
		FSO_ATTR_READONLY = 0x01,

		/// <summary>
		/// Hidden file (might not be visible depending 
		/// on current settings).
		/// </summary>
		FSO_ATTR_HIDDEN = 0x02,

		/// <summary>
		/// System file (OS might make stricter 
		/// access limitations than for other files).
		/// </summary>
		FSO_ATTR_SYSTEM = 0x04,

		/// <summary>
		/// File system object is a directory / folder.
		/// </summary>
		FSO_ATTR_DIRECTORY = 0x10,

		/// <summary>
		/// Archive-related file (os no longer certain how 
		/// this should be used, but it is retained nonetheless).
		/// </summary>
		FSO_ATTR_ARCHIVE = 0x20,

		/// <summary>
		/// No attributes present, usually logically 
		/// consistent with FSO_ATTR_NONE.
		/// </summary>
		FSO_ATTR_NORMAL = 0x80,

		/// <summary>
		/// Symbolic link, which could be one of:<br></br>
		/// <ul>
		/// <li>hard, intra-volume, regular file link</li>
		/// <li>junction, so also a directory</li>
		/// <li>symbolic link to a file, so also a pointer contains 
		/// path information</li>
		/// <li>symbolic link to a directory, which may matter for 
		/// programs that actually follow links.</li>
		/// </ul>
		/// </summary>
		FSO_ATTR_SYMLINK = 0x400,

		/// <summary>
		/// File or directory uses NTFS compression.
		/// </summary>
		FSO_ATTR_COMPRESSED = 0x800,

		/// <summary>
		/// File or directory is encrypted.
		/// </summary>
		FSO_ATTR_ENCRYPTED = 0x4000,
	}

	/// <summary> __________________ LIST CODES ____________________
	/// Identifies different categories of file-related information.
	/// Different types of information can be retrieved simply by changing the 
	/// listType argument to a call to "SetDirList".<br></br>
	/// Note that "GetList" (0) and "PutList" (1) are both basic file-system 
	/// listings.  The difference is that "PutList" is a recommendation 
	/// for a quick file matching algorithm.<br></br>
	/// The remaining types, unrelated to "GetList" vs "PutList", specifically 
	/// refer to sub-lists of the comparison-list that would follow after 
	/// comparing the left-list with the right-list.  Note that in this sense the 
	/// word "list" is used not because it's a flat collection of files but instead 
	/// because it's a refined snapshot of the current (or most recent) comparison 
	/// results.  The refinements are not the same as filtering since always at least 
	/// "directory" type entries are also returned.
	/// </summary>
	public enum TransferListType
	{
		/// <summary>
		/// The basic left (or target) file-system listing; retrieveable 
		/// individually as a recommendation for a quick comparison algorithm.
		/// </summary>
		GetList = 0,

		/// <summary>
		/// The basic right (or source) file-system listing; retrieveable
		/// individually as a recommendation for a quick comparison algorithm.
		/// </summary>
		PutList,

		/// <summary>
		/// A refinement of the comparison-list containing the left-oriented items 
		/// that are considered (unmatched) for deletion.
		/// </summary>
		LeftDeleteList,

		/// <summary>
		/// A refinement of the comparison-list containing the right-oriented items 
		/// that are considered (unmatched) for deletion.
		/// </summary>
		RightDeleteList,

		/// <summary>
		/// A refinement of the comparison-list containing the left-oriented items 
		/// that are considered (unmatched) for copying or moving.
		/// </summary>
		LeftCopyMoveList,

		/// <summary>
		/// A refinement of the comparison-list containing the right-oriented items 
		/// that are considered (unmatched) for copying or moving.
		/// </summary>
		RightCopyMoveList,

		/// <summary>
		/// A refinement of the comparison-list containing the explicitly 
		/// skipped /suspended (unmatched) items.
		/// </summary>
		SkipList,

		/// <summary>
		/// A refinement of the comparison-list containing the left and 
		/// right items with conflicting equality (unmatched) items.
		/// </summary> 
		ConflictList,
	}
	#endregion // enums
}
