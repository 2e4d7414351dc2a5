/*
 * Shows a custom message box window through the static ShowMessageBox, which fills in the header,
 * the prompt, an optional tip and the button set, then shows the window modally or not. Each
 * button handler writes its choice to the static Result and closes the window; closing through the
 * close button leaves Result at None. On close, a checked "don't show again" box sets an App.DB
 * flag chosen by the dontShow value passed in. Because Result and that value are static, they hold
 * whatever the most recently shown box set, so a caller should read Result right after a modal
 * ShowMessageBox returns.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for MessageBoxView.xaml
    /// </summary>
    public partial class MessageBoxView : Window
    {
        /// <summary>
        /// Says which stored flag the checkbox controls. It is static, so a newer box replaces it
        /// for any box still open.
        /// </summary>
        private static DontShowThisMessageAgainEnum _DontShowThisMessageAgain;

        #region Properties

        /// <summary>
        /// Reset to None at the start of every ShowMessageBox. When modal is false the method
        /// returns before any button is pressed, so Result is still None at that point.
        /// </summary>
        public static MessageBoxResult Result { get; set; }
        #endregion

        #region Constructor

        public MessageBoxView()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        public static void ShowMessageBox(Window owner, MessageBoxButton type, String header, String promptText, object promptContent, String tip, DontShowThisMessageAgainEnum dontShow, bool modal = true)
        {
            Result = MessageBoxResult.None;

            MessageBoxView view = new MessageBoxView();

            // Custom content takes precedence: when promptContent is given, promptText is ignored
            // and the text box is collapsed.
            if (promptContent != null)
            {
                view.PromptContent.Content = promptContent;
                view.PromptTextBox.Visibility = Visibility.Collapsed;
                view.PromptContent.Visibility = Visibility.Visible;
            }
            else
            {
                view.PromptTextBox.Text = promptText;
                view.PromptTextBox.Visibility = Visibility.Visible;
                view.PromptContent.Visibility = Visibility.Collapsed;
            }

            view.HeaderTextBlock.Text = header;
            // A null or empty tip hides the tip area. Otherwise only its text is set, and its
            // visibility is left as it is.
            if (string.IsNullOrEmpty(tip))
            {
                view.TipTextBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                view.TipTextBox.Text = tip;
            }

            _DontShowThisMessageAgain = dontShow;
            // None hides the checkbox, and then nothing is stored on close.
            if (dontShow == DontShowThisMessageAgainEnum.None)
            {
                view.DontShowThisMessageAgainCheckbox.Visibility = Visibility.Collapsed;
            }

            // Only the buttons in the chosen set are made visible here; this switch hides none.
            switch (type)
            {
                case MessageBoxButton.OK:
                    view.OkBtn.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.OKCancel:
                    view.OkBtn.Visibility = Visibility.Visible;
                    view.CancelBtn.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNo:
                    view.YesBtn.Visibility = Visibility.Visible;
                    view.NoBtn.Visibility = Visibility.Visible;
                    break;
                case MessageBoxButton.YesNoCancel:
                    view.YesBtn.Visibility = Visibility.Visible;
                    view.NoBtn.Visibility = Visibility.Visible;
                    view.CancelBtn.Visibility = Visibility.Visible;
                    break;
            };

            // Owner is set before either show call, so the dialog is tied to that window from the
            // start.
            view.Owner = owner;

            if (modal)
            {
                view.ShowDialog();
            }
            else
            {
                view.Show();
            }
        }

        /// <summary>
        /// Lets the window be moved by dragging it with the left button.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void OnYesClicked(object sender, RoutedEventArgs e)
        {
            MessageBoxView.Result = MessageBoxResult.Yes;

            this.Close();
        }

        private void OnNoClicked(object sender, RoutedEventArgs e)
        {
            MessageBoxView.Result = MessageBoxResult.No;

            this.Close();
        }

        private void OnOkClicked(object sender, RoutedEventArgs e)
        {
            MessageBoxView.Result = MessageBoxResult.OK;

            this.Close();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            MessageBoxView.Result = MessageBoxResult.Cancel;

            this.Close();
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            // Runs however the window closes, including through the close button.
            if (DontShowThisMessageAgainCheckbox.IsChecked.Value)
            {
                // Only the two listed values store a flag. Any other value stores nothing, even
                // when the box is checked.
                switch (_DontShowThisMessageAgain)
                {
                    case DontShowThisMessageAgainEnum.InternetConnectionSharing:
                        App.DB.DontShowICSPopup = true;
                        break;

                    case DontShowThisMessageAgainEnum.HotSpot:
                        App.DB.DontShowHotSpotPopup = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Execute the Help.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A ExecutedRoutedEventArgs that contains the event data.</param>
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dashboard.Common.DashboardHelp.Help_Executed(sender, e);
        }

        /// <summary>
        /// Checks if Help can execute. 
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A CanExecuteRoutedEventArgs that contains the event data.</param>
        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Dashboard.Common.DashboardHelp.Help_CanExecute(sender, e);
        }

        #endregion
    }
}
