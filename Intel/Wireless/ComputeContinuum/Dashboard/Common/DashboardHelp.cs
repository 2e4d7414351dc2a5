using System.Windows;
using System.Windows.Input;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
    /// <summary>
    /// Handles ApplicationCommands.Help for every window. No help file ships with the dashboard, so
    /// help answers the way the dialogs' "?" button does.
    /// </summary>
    public static class DashboardHelp
    {
        public static void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ErrorView.ShowErrorMessage(sender as DependencyObject, "This feature is not yet implemented.");
            e.Handled = true;
        }

        public static void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
            e.Handled = true;
        }
    }
}
