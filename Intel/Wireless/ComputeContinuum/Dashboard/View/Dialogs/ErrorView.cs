using System.Windows;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Shows an error text in a modal message box with an OK button, owned by the window that holds
    /// the given element, or by the main window.
    /// </summary>
    public static class ErrorView
    {
        public static void ShowErrorMessage(string message)
        {
            ShowErrorMessage(null, message);
        }

        public static void ShowErrorMessage(DependencyObject owner, string message)
        {
            Window ownerWindow = (owner != null) ? Window.GetWindow(owner) : null;
            if (ownerWindow == null)
            {
                ownerWindow = Application.Current.MainWindow;
            }

            MessageBoxView.ShowMessageBox(ownerWindow, MessageBoxButton.OK, string.Empty, message, null, null, DontShowThisMessageAgainEnum.None, true);
        }
    }
}
