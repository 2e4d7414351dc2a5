using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for NodeContextMenu.xaml
    /// </summary>
    public partial class NodeContextMenu
    {
        /// <summary>
        /// The context menu is defined in XAML, and InitializeComponent loads it.
        /// </summary>
        public NodeContextMenu()
        {
            this.InitializeComponent();
        }
    }
}
