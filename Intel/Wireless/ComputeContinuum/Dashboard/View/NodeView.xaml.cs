/*
 * Code-behind for the node view user control; the constructor only loads its markup-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for NodeView.xaml
    /// </summary>
    public partial class NodeView : UserControl
    {
        public NodeView()
        {
            this.InitializeComponent();
        }
    }
}
