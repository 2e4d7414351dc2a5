/*
 * Code-behind for the main dashboard window. It restores and saves the window position through
 * App.DB and hooks the Win32 message loop so that a registered message can bring the window
 * forward. It builds the drop-down menu at run time and forwards key, mouse and button events to
 * HomeViewModel commands. The view model is taken from DataContext once the window has loaded, so
 * handlers that use mHVM assume Loaded has run, while others go through App.HomeViewModel. Closing
 * asks for confirmation when connections exist, plays an animation and then closes, and OnClosing
 * stores the position at that point.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using Intel.Wireless.ComputeContinuum.Dashboard.Properties;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : Window
    {
        /// <summary>
        /// Set in OnHomeViewLoaded; stays null if DataContext is not a HomeViewModel.
        /// </summary>
        HomeViewModel mHVM = null;

        // Due to updates in the informaiton related to favorite set (for example Notification arrives for a device that has favorite set, but the device is not displayed at the 
        // moment) the Favorites selected in the FavoriteTab may get unselected.
        private int mCurrentTab = -1;

        #region Construction

        public HomeView()
        {
            this.InitializeComponent();

            Point startupLocation = App.DB.AppStartupLocation;
            // A stored coordinate of -1 means there is no saved position, so the saved point
            // replaces the default startup location only when both coordinates differ from -1.
            if ((startupLocation.X != -1) && (startupLocation.Y != -1))
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = startupLocation.X;
                Top = startupLocation.Y;
            }

            this.Loaded += new RoutedEventHandler(OnHomeViewLoaded);
        }

        #endregion
        
        #region Event Handlers

        private void BrowseBackCommandHandler(object source, ExecutedRoutedEventArgs args)
        {
            DeviceTabs.tabControl.SelectedIndex = 0;        // go back to My WiFi tab
        }  

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only once the source is initialized, which is why the hook
            // is added here and not in the constructor.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WndProc));
        }
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == 71)
            {
                handled = false; // we don't really want to make any use of this
            }
            else if (msg == App.WM_OPENCCDASH)
            {
                // A minimized window is restored first so that raising it actually shows it;
                // handled is left unchanged here.
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }

                // Setting Topmost to true and then back to its saved value raises the window above
                // others without leaving it pinned on top.
                bool topMostCash = Topmost;

                Topmost = true;
                Topmost = topMostCash;
            }

            // Returning zero without setting handled lets WPF continue its own processing of the
            // message.
            return IntPtr.Zero;
        }

        protected override void OnActivated(EventArgs e)
        {
            App.HomeViewModel.StopFlash();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // While minimized, Left and Top do not give the normal position, so RestoreBounds
            // supplies where the window reappears on the next start.
            if (this.WindowState == WindowState.Minimized)
                App.DB.AppStartupLocation = new Point(this.RestoreBounds.Left, this.RestoreBounds.Top);
            else
                App.DB.AppStartupLocation = new Point(this.Left, this.Top);
        }
        
        private void OnHomeViewLoaded(object sender, RoutedEventArgs e)
        {
            this.mHVM = this.DataContext as HomeViewModel;  
        }  
      
        private void OnCloseBtnClicked(object sender, EventArgs e)
        {
            // Only turns off the blur effect; the window is not closed here.
            GlassHelper.DisableBlurBehindWindow(this);
        }
        
        private void OnOptionsBtnClicked(object sender, RoutedEventArgs e)
        {
            App.HomeViewModel.OptionsCommand.Execute(0);
        }

        /// <summary>
        /// Builds a fresh context menu on every click, with Add legacy device, About and Exit
        /// divided by separators and headers taken from application resources.
        /// </summary>
        private void OnMenuBtnClicked(object sender, RoutedEventArgs e)
        {
            var context = new ContextMenu();

            var item = new MenuItem();
            item.Command = this.mHVM.StartAddLegacyDeviceBranchCommand;
            item.Header = (string) Application.Current.FindResource("MainUI_Menu_AddLegacyDevice");
            context.Items.Add(item);

            context.Items.Add(new Separator());

            item = new MenuItem();
            item.Header = (string) Application.Current.FindResource("MainUI_Menu_About");
            item.Command = this.mHVM.AboutCommand;
            context.Items.Add(item);

            context.Items.Add(new Separator());


            item = new MenuItem();
            item.Command = this.mHVM.ExitCommand;
            item.CommandTarget = this;
            item.Header = (string) Application.Current.FindResource("MainUI_Menu_Exit");
            context.Items.Add(item);

            context.Placement = System.Windows.Controls.Primitives.PlacementMode.Absolute;

            // pt is the button's bottom-right corner in screen coordinates, and with Absolute
            // placement the offsets are screen positions. For a 28 by 20 button whose corner is at
            // (128, 70), the menu opens at (128 - 20, 70 - 4) = (108, 66).
            Point pt = BTN_Menu.PointToScreen(new Point(BTN_Menu.ActualWidth, BTN_Menu.ActualHeight));
            context.HorizontalOffset = pt.X - BTN_Menu.ActualWidth / 1.4;
            context.VerticalOffset = pt.Y - BTN_Menu.ActualHeight / 5;

            context.IsOpen = true;
        }
        
        private void OnMyDeviceDoubleClicked(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking a local device node runs its downloads command; nodes without a Node
            // data context or without a DVM are ignored.
            NodeView nv = sender as NodeView;
            if (nv != null)
            {
                Node node = nv.DataContext as Node;
                if ((node != null) && (node.DVM != null))
                {
                    node.DVM.LocalDeviceMenu_DownloadsCommand.Execute(null);
                }
            }
        }  

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.F5:
                    // F5 triggers a refresh; every other key is ignored.
                    this.mHVM.RefreshCommand.Execute(null);
                    break;
                default:
                    break;
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged from any area that routes this event here.
            this.DragMove();
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DashboardHelp.Help_Executed(sender, e);
        }

        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DashboardHelp.Help_CanExecute(sender, e);
        }   

        private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // When connections exist, the user must answer Yes before all of them are
            // disconnected; any other answer cancels the close.
            if (App.DataStore.DoesConnectionExist(false, true))
            {
                MessageBoxView.ShowMessageBox(Application.Current.MainWindow,
                    MessageBoxButton.YesNo,
                    (string)Application.Current.FindResource("MainUI_PromptExitAppExistingConnectionsHeader"),
                    (string)Application.Current.FindResource("MainUI_PromptExitAppExistingConnectionsMessage"),
                    null, null, DontShowThisMessageAgainEnum.None, true);

                if (MessageBoxView.Result != MessageBoxResult.Yes) return;
                
                App.DataStore.DisconnectAll(false, true);
            }

            // Handle application shutdown
            Storyboard storyBoard = this.FindResource("SB_AppClose") as Storyboard;
            // Cloned so the Completed handler goes on a private copy instead of the shared
            // storyboard resource, which may be frozen.
            storyBoard = storyBoard.Clone();
            storyBoard.Completed += (src, args) =>
            {
                // Close runs only after the animation finishes, and it then triggers OnClosing,
                // which saves the position.
                Close();
            };

            storyBoard.Begin(this);
        }  

        private void ToggleMyHotSpotButton(object sender, MouseButtonEventArgs e)
        {
            App.HomeViewModel.ToggleHotSpotCommand.Execute(null);
        }  

        private void ToggleMyWiFiButton(object sender, MouseButtonEventArgs e)
        {
            App.HomeViewModel.ToggleMyWiFiCommand.Execute(null);
        }     

        #endregion
    }
}
