/*
 * Extracts dropped file paths from a drag event; null args, null data or a non-file drop yield
 * null.
 */
using System.Windows;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    public static class DragEventArgsExtensions
    {
        public static string[] GetFileDropNames(this DragEventArgs args)
        {
            return (args == null || args.Data == null) ? null : args.Data.GetData(DataFormats.FileDrop) as string[];            
        }
    }
}
