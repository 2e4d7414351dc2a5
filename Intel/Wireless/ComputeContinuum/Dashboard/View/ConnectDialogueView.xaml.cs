/*
 * Dialog window that animates in and out through the ShowState and HideState visual states of its
 * template's grid. Loading plays ShowState, shifts the window 30 units right, and hooks the
 * HideState storyboard so that the window closes only when that animation completes. Connect and
 * Cancel set DialogResult and then start HideState, and the link opens the PIN help popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    public partial class ConnectDialogueView : Window
    {
        public ConnectDialogueView()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowWindow();

            Left += 30;

            // The grid is part of the window's template, so it is found with Template.FindName
            // rather than through a generated field.
            var grid = ConnectDialogueWindow.Template.FindName("grid", ConnectDialogueWindow) as Grid;
            foreach (var group in VisualStateManager.GetVisualStateGroups(grid))
            {
                var stateGroup = (VisualStateGroup)group;
                foreach (VisualState state in stateGroup.States)
                {
                    if (state.Name == "HideState")
                    {
                        // Only HideState is hooked, so finishing ShowState closes nothing.
                        state.Storyboard.Completed += new EventHandler(HideAnimationCompleted);
                    }
                }
            }
        }

        public void ShowWindow()
        {
            VisualStateManager.GoToState(ConnectDialogueWindow, "ShowState", true);
        }

        public void HideWindow()
        {
            VisualStateManager.GoToState(ConnectDialogueWindow, "HideState", true);
        }

        private void HideAnimationCompleted(object sender, EventArgs e)
        {
            Close();
        }

        private void OnLinkClicked(object sender, System.EventArgs arg)
        {
            WhereCanIFindMyPINPopup.IsOpen = true;
        }

        private void OnConnectClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            HideWindow();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            HideWindow();
        }
    }
}
