/*
 * Declares the three invitation kinds, Chat, FileTransfer and Connect, which take the implicit
 * values 0, 1 and 2.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Net.NetworkInformation;

using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public enum InvitationType
    {
        Chat,
        FileTransfer,
        Connect,
    }
}
