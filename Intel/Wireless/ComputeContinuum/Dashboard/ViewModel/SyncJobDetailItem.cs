/*
 * Wraps a SyncJobDetail for display, passing through its folder flag and operation and showing the
 * file-name part of each path. No property checks the detail for null, and a null or empty path
 * shows as question marks.
 */
using System.IO;
using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class SyncJobDetailItem
    {
	public SyncJobDetail Detail { get; private set; }
	public bool IsFolder { get { return this.Detail.IsFolder; } }
	public SyncOperation Operation { get { return this.Detail.Operation; } }

	public string LocalName {
	  get 
	  {
	    if (string.IsNullOrEmpty(this.Detail.LocalPath))
	    {
	      return "?????";
	    }
	    return Path.GetFileName(this.Detail.LocalPath);
	  }
	}

	public string RemoteName
	{
	  get 
	  {
	    if (string.IsNullOrEmpty(this.Detail.RemotePath))
	    {
	      return "?????";
	    }
	    return Path.GetFileName(this.Detail.RemotePath);
	  }	  
	}

      public SyncJobDetailItem(SyncJobDetail detail)
      {
	  this.Detail = detail;
      }
    }
}
