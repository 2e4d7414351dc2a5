/*
 * Code-behind for the scan progress user control, with no behavior added in code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Widgets
{
    /// <summary>
    /// Interaction logic for ScanProgress.xaml
    /// </summary>
    public partial class ScanProgress : UserControl
    {
        public ScanProgress()
        {
            // Loads the layout declared in the matching XAML file.
            InitializeComponent();
        }
    }
}
