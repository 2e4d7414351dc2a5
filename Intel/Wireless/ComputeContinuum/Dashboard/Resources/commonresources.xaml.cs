/*
 * Code-behind for a WPF resource dictionary. When a drag enters either repeat button, that
 * button's bound Command runs once with a null parameter, the same command a click would run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Resources
{
    public partial class CommonResources : ResourceDictionary
    {
        public CommonResources()
        {
        }

        private void repeatButtonLeft_DragEnter(object sender, DragEventArgs e)
        {
            RepeatButton btn = sender as RepeatButton;
            btn.Command.Execute(null);
        }

        private void repeatButtonRight_DragEnter(object sender, DragEventArgs e)
        {
            RepeatButton btn = sender as RepeatButton;
            btn.Command.Execute(null);
        }
    }
}
