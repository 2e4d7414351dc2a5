/*
 * Builds a display tree of sync items that pairs local and remote paths. A node either wraps a
 * SyncJobDetail, taking its paths and operation, or has no detail and is treated as a folder
 * holding Copy. Assigning Parent appends the node to the parent's child list, so the tree is built
 * by setting parents. Indent grows by eight per ancestor, and shell icons are fetched on demand
 * and cached per side. FolderMap is a null-checked pair of paths with value equality and a
 * matching hash.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using Intel.FileSync;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
  class FolderMap
  {
    public FolderMap(string l, string r)
    {
      if (l == null || r == null)
      {
	throw new System.ArgumentNullException();
      }
      this.L = l;
      this.R = r;
    }

    public string L { get; private set; }
    public string R { get;  private set; }

    public override int GetHashCode()
    {
      // XOR is symmetric, so the pairs (a,b) and (b,a) share a hash. Equals still tells them
      // apart.
      return this.L.GetHashCode() ^ this.R.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
	return false;
      }

      if (! (obj is FolderMap)) 
      {
	return false;
      }

      return Equals((FolderMap)obj);
    }

    public bool Equals(FolderMap obj)
    {
      // Despite their names, both flags are true when the parts match. The result is true only
      // when L and R each equal the other's.
      bool differsByName = this.L == obj.L;
      bool differByValue = this.R == obj.R;
      
      if (differsByName)
      {
	return differByValue;
      }

      return false;
    }
  }

  public class SyncItemTreeNode
  {
    List<SyncItemTreeNode> children;
    SyncItemTreeNode parent;
    BitmapSource localIcon;
    BitmapSource remoteIcon;

    public SyncJobDetail Detail { get; private set; }
    public int Indent { 
      get {
	int result = 0;
	// Counts ancestors by walking up the parent chain. A root gives 0, and a grandchild gives 2 ×
	// 8 = 16.
	for (SyncItemTreeNode up = Parent; up != null; up = up.parent)
	{
	  result++;
	}
	
	return (result * 8);
      }
    }

    /// <summary>
    /// detail is dereferenced here, so it must not be null. The node then keeps its own path
    /// values, which its setters can change without touching Detail.
    /// </summary>
    public SyncItemTreeNode(SyncJobDetail detail) : this()
    {
      this.Detail = detail;
      this.LocalPath = detail.LocalPath;
      this.RemotePath = detail.RemotePath;
    }
    public SyncItemTreeNode()
    {
      this.children = new List<SyncItemTreeNode>();
    }
      
    public SyncItemTreeNode Parent 
    {
      get
      {
	return this.parent;
      }
      set
      {
	// This appends the node to the new parent's children without removing it from an earlier
	// parent. Assigning the same parent again adds it a second time.
	this.parent = value;
	if (this.parent != null)
	{
	  this.parent.children.Add(this);
	}
      }
    }

    public SyncOperation Operation 
    {
      get
      {
	if (this.Detail != null) {
	  return Detail.Operation;
	} else {
	  return SyncOperation.Copy;
	}
      }
    }

    public bool IsSyncItem
    {
      get 
      {
	return (Detail != null);
      }
    }

    public bool IsFolder 
    {
      get 
      {
	// A node without a detail counts as a folder, so grouping nodes get folder icons.
	return (Detail == null || Detail.IsFolder);
      }
    }

    public IEnumerable<SyncItemTreeNode> Children 
    {
      get
      {
	return this.children;
      }
    }

    public string LocalPath { get; set; }

    public string RemotePath { get; set; }

    public string LocalName
    {
      get 
      {
	return System.IO.Path.GetFileName(LocalPath);
      }
    }

    public string RemoteName
    {
      get
      {
	return System.IO.Path.GetFileName(RemotePath);
      }
    }

    public BitmapSource LocalIcon 
    {
      get
      {
	if (localIcon == null) 
	{
	  // The icon is computed on first access and reused afterwards. A null result is fetched again
	  // on the next access.
	  localIcon = this.GetIcon(f => f.LocalPath);
	}
	return localIcon;
      }
    }

    public BitmapSource RemoteIcon
    {
      get
      {
	if(remoteIcon == null)
	{
	  remoteIcon = this.GetIcon(f => f.RemotePath);
	}
	return remoteIcon;
      }
    }

    public BitmapSource GetIcon(System.Func<SyncJobDetail, string> selector)
    {
      BitmapSource icon = null;

      // With no detail or no path on this side, the default folder icon for a fixed path is used.
      if (Detail == null || selector(Detail) == null) 
      {
	icon = ShellIcon.GetDefaultFolderIcon(@"C:\temp");
      }
      else if (IsFolder) 
      {
	icon = ShellIcon.GetDefaultFolderIcon(selector(Detail));
      } 
      else
      {
	icon = ShellIcon.GetDefaultFileIcon(selector(Detail));
      }

      return icon;
    }
  }
}
