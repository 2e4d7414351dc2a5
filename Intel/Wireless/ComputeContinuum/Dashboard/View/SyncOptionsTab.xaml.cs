/*
 * Tab view with no behavior beyond loading its XAML layout.
 */
using System.Windows;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    public partial class SyncOptionsTab 
    {
        public SyncOptionsTab()
        {
            InitializeComponent();
        }
    }
}
