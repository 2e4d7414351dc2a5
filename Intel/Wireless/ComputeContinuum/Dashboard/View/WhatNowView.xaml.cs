/*
 * A user control that sets a new WhatCanIDoNowViewModel as its data context right after loading
 * its markup.
 */
using System.Windows.Controls;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for WhatNowView.xaml
    /// </summary>
    public partial class WhatNowView : UserControl
    {
        public WhatNowView()
        {
            InitializeComponent();
            DataContext = new Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.WhatCanIDoNowViewModel();
        }
    }
}
