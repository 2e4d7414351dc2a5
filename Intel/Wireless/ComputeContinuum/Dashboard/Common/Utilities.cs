/*
 * Holds helpers for the WPF dashboard: searches down and up the visual tree, closing a service
 * dialog off the caller's thread, and checking a download folder. It also holds a Log class that
 * sends messages to a MiniDashboardLib controller created once in its static constructor. The
 * logging path never throws to the caller, and if the controller could not be created, messages
 * are dropped.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Threading;
using SWDash;
using System.IO;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    public static class Utilities
    {
        /// <summary>
        /// Searches the visual tree depth first. A child that is not of type T is searched
        /// recursively, while a child of type T is only compared by Name and its own subtree is not
        /// entered. The first match stops the loop.
        /// </summary>
        public static T FindChildByTypeAndName<T>(DependencyObject parent, string childName)
                where T : DependencyObject
        {
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);

                // If the child is not of the request child type child
                T childType = child as T;
                if (childType == null)
                {
                    // recursively drill down the tree
                    foundChild = FindChildByTypeAndName<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        // if the child's name is of the request name
                        foundChild = (T)child;
                        break;
                    }
                }
            }

            return foundChild;
        }

        /// <summary>
        /// Depth-first, pre-order search that returns the first descendant of type T, so a match
        /// deep in an early branch wins over a shallower one in a later branch.
        /// </summary>
        public static T FindChildByType<T>(DependencyObject parent)
            where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject v = (DependencyObject)VisualTreeHelper
                    .GetChild(parent, i);
                if (v != null && v is T)
                {
                    return (T)v;
                }
                else
                {
                    T descendent = FindChildByType<T>(v);
                    if (descendent != null)
                    { return descendent; }
                }
            }
            return null;
        }

        /// <summary>
        /// Climbs parent links until none is left and returns the last one, the root of the visual
        /// tree; returns null when control has no visual parent.
        /// </summary>
        public static DependencyObject GetTopControl(DependencyObject control)
        {
            DependencyObject parent = control;
            DependencyObject ret = null;
            while ((parent = VisualTreeHelper.GetParent(parent)) != null)
            {
                ret = parent;
            }

            return ret;
        }

        public enum FolderStatusEnum
        {
            Ok = 0,
            DoesNotExist = 1,
            NotWriteable = 2,
            NotSpecified = 3
        };

        public static void CloseServiceDialog(MiniDashboardLib.Enum_ServiceType serviceType, Window wnd)
        {
            App.ServiceController.ServiceWindowClosed(wnd);

            // BeginInvoke runs this on a thread-pool thread so the caller returns at once. The 50
            // ms pause happens there, and Close is then marshalled back to the window's own
            // dispatcher, since a window can only be closed on its UI thread.
            MethodInvoker Delegate1 = delegate
            {
                // Hack: Give time for the service to close
                // so as to prevent getting more progress events         
                Thread.Sleep(50);

                wnd.Dispatcher.Invoke(new MethodInvoker(() =>
                {
                    wnd.Close();
                }));
            };
            Delegate1.BeginInvoke(null, null);
        }

        public static FolderStatusEnum IsDownloadFolderValid(string folderPath)
        {
            // The checks run in order (empty path, missing folder, then write access), and the
            // first failure is returned.
            FolderStatusEnum result = FolderStatusEnum.Ok;

            if (string.IsNullOrEmpty(folderPath))
            {
                return FolderStatusEnum.NotSpecified;
            }

            if (System.IO.Directory.Exists(folderPath) == false)
            {
                return FolderStatusEnum.DoesNotExist;
            }
                            
            UserFileAccessRights userFileAccessRights = new UserFileAccessRights(folderPath);
            if (userFileAccessRights.canWrite() == false)
            {
                return FolderStatusEnum.NotWriteable;
            }

            return result;
        }
    }

    public static class Log
    {
        private static string ModuleName = "Dashboard";
        private static MiniDashboardLib.Controller _Controller;

        /// <summary>
        /// If creating the controller throws, _Controller stays null and WriteToLog returns without
        /// logging; the exception is swallowed so the first use of Log never fails.
        /// </summary>
        static Log()
        {
            try
            {
                Type classType = Type.GetTypeFromCLSID(new Guid("5CF0DE1F-520A-4A44-8166-0AB2C4AA8B75"));
                _Controller = new MiniDashboardLib.Controller();
                _Controller.Initialize();
            }
            catch (Exception)
            {
            }
        }

        public static void WriteToLog(string logMsg, MiniDashboardLib.Enum_LogEntrySeverity severity)
        {
            try
            {
                if (_Controller == null)
                {
                    return;
                }
                _Controller.DebugLog(ModuleName, logMsg, severity);
            }
            catch (Exception)
            {
            }
        }
    }
}
