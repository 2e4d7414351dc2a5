/*
 * User control that only loads its XAML; any animation comes from that markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets
{
    public partial class FileTransferProgressAnimation : UserControl
    {
        public FileTransferProgressAnimation()
        {
            InitializeComponent();
        }
    }
}
