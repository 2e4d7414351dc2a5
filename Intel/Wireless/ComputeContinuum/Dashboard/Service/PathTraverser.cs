/*
 * Walks a list of files and folders, returning one entry per Next call and expanding each existing
 * folder depth-first. Next first resumes the walk of the current folder; when that runs dry it
 * takes the next list item, skipping items that no longer exist. Inside a folder, the folder
 * itself comes first, then its files in sorted order, then each subfolder in ascending order,
 * handled the same way. A stack of pending folders and a linked list of the current folder's files
 * are the shared state. Reset restarts from the list given to the constructor, and each step is
 * reported through the Log event.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    public class PathTraverser
    {
        /// <summary>
        /// Kept untouched so Reset can rebuild remainingListOfPaths; the constructor copies the
        /// caller's list, so later changes to that list do not affect the walk.
        /// </summary>
        private List<string> originalListOfPaths;
        private List<string> remainingListOfPaths;

        /// <summary>
        /// True while the current list item is a folder, which tells Next to keep draining
        /// directoriesOnStack before taking another list item.
        /// </summary>
        private bool directoryListEntry;
        /// <summary>
        /// Null until a folder walk starts; GetNextDirectoryEntry seeds it with the list item, and
        /// GetNextEntryInRemainingListOfPaths clears it for each new item.
        /// </summary>
        private Stack<string> directoriesOnStack;
        /// <summary>
        /// Null when the current folder has no files left, which sends GetNextDirectoryEntry on to
        /// pop the next folder.
        /// </summary>
        private LinkedList<string> filesInCurrentDirectory;

        private string currentListEntry = string.Empty;
        private string currentDirectoryEntry = string.Empty;

        // Message to be logged
        public event LogEventHandler Log;

        #region Class Constructor Method

        public PathTraverser(List<String> pathList)
        {
            this.originalListOfPaths = new List<string>(pathList);
            Reset();
        }

        #endregion

        #region Base Log Event Methods

        private void OnLog(object sender, LogEventArgs e)
        {
            if (Log != null)
            {
                Log(sender, e);
            }
        }

        /// <summary>
        /// Formats the message and writes it to the common log only when a Log handler is attached;
        /// with no subscriber nothing is written.
        /// </summary>
        private void OnLog(string format, params object[] arguments)
        {
            if (Log != null)
            {
                LogEventArgs logEventArgs = new LogEventArgs();
                logEventArgs.text = string.Format(format, arguments);
                Common.Log.WriteToLog(logEventArgs.text, MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
                Log(this, logEventArgs);
            }
        }

        #endregion

        #region Helper Methods

        public void Reset()
        {
            this.remainingListOfPaths = new List<string>(this.originalListOfPaths);
            this.currentListEntry = string.Empty;
            this.currentDirectoryEntry = string.Empty;
            this.filesInCurrentDirectory = null;
            this.directoriesOnStack = null;
            this.directoryListEntry = false;
        }

        /// <summary>
        /// Returns null once the list is used up. Example: for the list [C:\d], where d holds
        /// b.txt, a.txt and subfolder s containing x.txt, the calls return d, a.txt, b.txt, s,
        /// x.txt, then null. A plain-file item uses the one-argument PathInfo; folder entries pass
        /// the list item along with the entry.
        /// </summary>
        public PathInfo Next()
        {
            PathInfo nextPath = null;

            // Continues the folder walk in progress; when it runs dry, the else branch moves on to
            // the next list item within the same call.
            if (directoryListEntry && GetNextDirectoryEntry())
            {
                nextPath = new PathInfo(currentListEntry, currentDirectoryEntry);
            }
            else if (GetNextEntryInRemainingListOfPaths())
            {
                // first time we are getting a path from the remainingListOfPaths...
                if (directoryListEntry && GetNextDirectoryEntry())
                {
                    nextPath = new PathInfo(currentListEntry, currentDirectoryEntry);
                }
                else
                {
                    nextPath = new PathInfo(currentListEntry);
                }
            }

            if (nextPath != null)
            {
                this.OnLog("PathTraverser.Next: {0} (Directory: {1})", nextPath.Info.FullName, nextPath.IsDirectory);
            }
            else
            {
                this.OnLog("PathTraverser.Next: No more entries");
            }

            return nextPath;
        }

        /// <summary>
        /// Method will return first accessible file or directory entry in remainingListOfPaths 
        /// and remove that entry
        /// </summary>
        /// <returns>true if found a valid entry; false if not</returns>
        private bool GetNextEntryInRemainingListOfPaths()
        {
            bool nextEntryFound = false;
            currentListEntry = string.Empty;
            directoriesOnStack = null;

            if (remainingListOfPaths.Count > 0)
            {
                // Consumes items from the front until one exists as a folder or a file; missing
                // items are removed from remainingListOfPaths along the way.
                do
                {
                    currentListEntry = remainingListOfPaths[0];
                    remainingListOfPaths.RemoveAt(0);

                    // The folder check comes first so that a folder item starts a walk;
                    // directoryListEntry stays false for a plain file, and Next then returns that
                    // file directly.
                    directoryListEntry = Directory.Exists(currentListEntry);
                    if (directoryListEntry)
                    {
                        nextEntryFound = true;
                    }
                    else
                    {
                        nextEntryFound = File.Exists(currentListEntry);
                    }

                } while (!nextEntryFound && remainingListOfPaths.Count > 0);
            }

            // return true if nextEntry found; false if not
            return nextEntryFound;
        }

        /// <summary>
        /// Method returns the next directory entry that is either (1) equal to the directory
        /// entry passed into this constructor; or (2) is any of the subdirectories of this 
        /// directory entry.
        /// </summary>
        /// <returns>true if found a valid directory or subdirectory; false if not</returns>
        private bool GetNextDirectoryEntry()
        {
            bool nextEntryFound = false;

            // Seeded lazily with the list item itself, so the first pop in GetNextDirectoryName
            // returns the top folder before its contents.
            if (directoriesOnStack == null)
            {
                directoriesOnStack = new Stack<string>(30);
                directoriesOnStack.Push(currentListEntry);
            }

            // The current folder's files are used up before another folder is popped, which keeps
            // a folder's files ahead of its subfolders.
            nextEntryFound = GetNextFileName(out currentDirectoryEntry);

            if (!nextEntryFound)
            {
                nextEntryFound = GetNextDirectoryName(out currentDirectoryEntry);
            }

            // return true if currentDirectoryEntry found; false if not
            return nextEntryFound;
        }

        /// <summary>
        /// Pops folders until one exists, loads its sorted files and pushes its subfolders; a false
        /// return means the stack is empty. The only call passes the currentDirectoryEntry field as
        /// the out argument, so assigning that field after the pop also sets name.
        /// </summary>
        private bool GetNextDirectoryName(out string name)
        {
            bool directoryFound = false;
            filesInCurrentDirectory = null;

            do
            {
                name = string.Empty;

                if (directoriesOnStack.Count <= 0)
                {
                    break;
                }

                currentDirectoryEntry = directoriesOnStack.Pop();

                if (Directory.Exists(currentDirectoryEntry))
                {
                    // Get all of the files in current directory & sort. Store sorted files in linked list
                    try
                    {
                        // A failure here is logged and leaves filesInCurrentDirectory null, so the
                        // folder is still returned, with no files; a failure listing subfolders
                        // likewise just leaves them out.
                        string[] files = Directory.GetFiles(currentDirectoryEntry);
                        Array.Sort(files);
                        filesInCurrentDirectory = new LinkedList<string>(files);
                    }
                    catch (Exception error)
                    {
                        this.OnLog("PathTraverser.GetNextDirectoryEntry: Exception [{0}]", error);
                    }

                    // Get all of the subdirectories in current directory; sort subdirectories; 
                    // reverse sort subdirectories; and push subdirectories onto stack
                    try
                    {
                        string[] subDirs = Directory.GetDirectories(currentDirectoryEntry);
                        Array.Sort(subDirs);
                        // Reversing before pushing makes the stack pop subfolders in ascending
                        // order: sorted [a, b, c] is pushed c, b, a, so a is popped first.
                        Array.Reverse(subDirs);

                        foreach (string subDir in subDirs)
                        {
                            directoriesOnStack.Push(subDir);
                        }
                    }
                    catch (Exception error)
                    {
                        this.OnLog("PathTraverser.GetNextDirectoryEntry: Exception [{0}]", error);
                    }

                    directoryFound = true;
                }
                else
                {
                    // A folder that no longer exists is logged and skipped, and the loop keeps
                    // popping.
                    this.OnLog("PathTraverser.GetNextFileName: Directory [{0}] is not accessible", name);
                }

            } while (!directoryFound);

            return directoryFound;
        }

        /// <summary>
        /// Takes files from the front of the list, logging and skipping any that no longer exist;
        /// returns false with name empty when the list is absent or used up.
        /// </summary>
        private bool GetNextFileName(out string name)
        {
            bool fileFound = false;

            do
            {
                name = string.Empty;

                if (filesInCurrentDirectory == null || filesInCurrentDirectory.Count <= 0)
                {
                    break;
                }

                name = filesInCurrentDirectory.First.Value;
                filesInCurrentDirectory.RemoveFirst();

                if (File.Exists(name))
                {
                    fileFound = true;
                }
                else
                {
                    this.OnLog("PathTraverser.GetNextFileName: File [{0}] is not accessible", name);
                }

            } while (!fileFound);

            // Drops an emptied list so that its null state marks this folder's files as finished.
            if (filesInCurrentDirectory != null && filesInCurrentDirectory.Count <= 0)
            {
                filesInCurrentDirectory = null;
            }

            return fileFound;
        }

        #endregion
    }
}
