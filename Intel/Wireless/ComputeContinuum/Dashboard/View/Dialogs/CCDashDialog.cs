/*
 * Builds and runs the application's modal dialogs. Each Show method creates a view model and a
 * content control, binds the two, and wraps them in a BaseDialog with a title looked up in the
 * application resources and up to three button types. It sets the main window as owner and blocks
 * in ShowDialog. Afterwards it reads the content's controls into out parameters and returns the
 * button the dialog recorded. The PIN and invitation dialogs are kept in static fields so the
 * Close methods and the invitation timer can reach them. Everything touches WPF objects, so calls
 * must run on the UI thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading; // For invitation dialog's time out mechanism
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Reflection;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Static helpers that build, show and read back each modal dialog. Every dialog is owned by
    /// the main window and blocks until it closes.
    /// </summary>
    public class CCDashDialog
    {
        /// <summary>
        /// Kept as fields so ClosePINDisplayDlg, ClosePINEnterDlg and the timeout can close a
        /// dialog that is already open from elsewhere.
        /// </summary>
        static BaseDialog mShowPINDisplayDialog;
        /// <summary>
        /// Holds the most recently created PIN entry dialog. It is overwritten on each
        /// ShowPINEnterDlg call and is never reset, so it still refers to the last dialog after
        /// that dialog closes.
        /// </summary>
        static BaseDialog mShowPINEnterDialog;
        /// <summary>
        /// Set to null and then reassigned by each ShowInvitationDlg call. The timer handler reads
        /// it to find the dialog to dismiss.
        /// </summary>
        static BaseDialog mInvitationDialog;

        /// <summary>
        /// Returns the button the user pressed, Add or Cancel, and outputs the typed group name.
        /// The name is trimmed, so "  Work " becomes "Work". Whitespace-only input becomes an empty
        /// string. No validation happens here.
        /// </summary>
        public static DialogButtonType ShowAddGroupDlg(out String newFolderName)
        {
            // The view model is created empty. The text box starts with whatever
            // AddGroupDialogContent puts in it.
            AddGroupDialogViewModel newViewModel = new AddGroupDialogViewModel();
            AddGroupDialogContent newDockPanel = new AddGroupDialogContent();
            newDockPanel.DataContext = newViewModel;

            // The BaseDialog arguments are the title, three button slots in order, and the
            // content. NONE in a slot means no button there. FindResource throws if the key is
            // missing, and the String cast throws if the resource is not a string.
            BaseDialog newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_AddFolder"),
                DialogButtonType.Add,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);

            // Because the main window owns the dialog, the dialog stays above it. Owner is set
            // before ShowDialog for the dialog's whole lifetime.
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;
            newBaseDialog.ShowDialog();

            // The text box is read after the dialog closes, even on Cancel, so callers must check
            // the returned button first.
            newFolderName = newDockPanel.GroupNameTextBox.Text.Trim();
            // This is BaseDialog's own DialogResult, typed as DialogButtonType. It is not the
            // bool? of a plain WPF window, so callers compare it with DialogButtonType values.
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Same flow as adding a group, with Save and Cancel buttons. The node's current
        /// DisplayName seeds the view model. If the user saves without editing, the old name comes
        /// back, so any comparison with the current name is left to the caller.
        /// </summary>
        public static DialogButtonType ShowRenameGroupDlg(Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node nodeToBeRenamed, out String newFolderName)
        {
            RenameGroupDialogViewModel newViewModel = new RenameGroupDialogViewModel();
            newViewModel.GroupName = nodeToBeRenamed.DisplayName;
            // The node is passed to the view model as well as its name, so the content can show
            // details of the folder being renamed.
            newViewModel.TheNode = nodeToBeRenamed;
            RenameGroupDialogContent newDockPanel = new RenameGroupDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_RenameFolder"),
                DialogButtonType.Save,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            // Trimmed as in ShowAddGroupDlg, and read whichever button closed the dialog.
            newFolderName = newDockPanel.GroupNameTextBox.Text.Trim();
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Asks for confirmation only and changes nothing itself. The caller blocks the device only
        /// if Block comes back.
        /// </summary>
        public static DialogButtonType ShowBlockDeviceDlg(Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node nodeToBeBlocked)
        {
            BlockDeviceDialogViewModel newViewModel = new BlockDeviceDialogViewModel();
            newViewModel.TheNode = nodeToBeBlocked;
            BlockDeviceDialogContent newDockPanel = new BlockDeviceDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_ConfirmBlockDevice"),
                DialogButtonType.Block,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Fills the view model from the executing assembly's metadata. The assembly must carry
        /// both AssemblyCopyrightAttribute and AssemblyTitleAttribute. Otherwise GetCustomAttribute
        /// returns null and the property access throws before the dialog opens.
        /// </summary>
        public static DialogButtonType ShowAboutDlg()
        {
            AboutDialogViewModel newViewModel = new AboutDialogViewModel();

            // read from assembly info
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyCopyrightAttribute));
            newViewModel.CopyrightText = copyright.Copyright;
            
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            newViewModel.TitleText = title.Title;

            newViewModel.VersionText = String.Format(null, (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_VersionColon"), System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

            AboutDialogContent copyrightDockPanel = new AboutDialogContent();
            copyrightDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                // No Title for this dialog
                "",
                // No buttons
                DialogButtonType.NONE,
                DialogButtonType.NONE,
                DialogButtonType.NONE,
                copyrightDockPanel);
            // With no buttons, the only way out is closing the window. DialogResult is then
            // whatever BaseDialog leaves when no button is pressed; the invitation code treats
            // that value as NONE.
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Returns the dialog result
        /// </summary>
        public static DialogButtonType ShowPINDisplayDlg(ViewModel.Node node, String pin)
        {
            // The window is restored from minimised or maximised so the PIN prompt can be seen
            // before it is flashed.
            if (System.Windows.Application.Current.MainWindow.WindowState != WindowState.Normal)
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Normal;
            }
            // Called after the restore step and before the dialog is built, so any effect of Flash
            // happens on the visible window.
            App.HomeViewModel.Flash();

            // The caller supplies the PIN. This dialog only shows it; it is not checked or changed
            // here.
            PINDisplayDialogViewModel newViewModel = new PINDisplayDialogViewModel();
            newViewModel.TheNode = node;
            newViewModel.PIN = pin;
            PINDisplayDialogContent newDockPanel = new PINDisplayDialogContent();
            newDockPanel.DataContext = newViewModel;

            // Stored in the static field rather than a local, so ClosePINDisplayDlg can close this
            // dialog while ShowDialog is still blocking below. Close is the only button.
            mShowPINDisplayDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_EnterPIN"),
                DialogButtonType.Close,
                DialogButtonType.NONE,
                DialogButtonType.NONE,
                newDockPanel);
            mShowPINDisplayDialog.Owner = System.Windows.Application.Current.MainWindow;

            // Blocks here until the user closes the dialog or ClosePINDisplayDlg is called.
            mShowPINDisplayDialog.ShowDialog();

            // When ClosePINDisplayDlg closes the dialog, no button was pressed. The result is then
            // BaseDialog's no-button value rather than Close.
            return mShowPINDisplayDialog.DialogResult;
        }

        /// <summary>
        /// Returns the dialog result
        /// </summary>
        public static DialogButtonType ShowPINEnterDlg(ViewModel.Node node, out string pin)
        {
            // Same restore step as the PIN display dialog, so the entry prompt is not hidden
            // behind a minimised or maximised window.
            if (System.Windows.Application.Current.MainWindow.WindowState != WindowState.Normal)
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Normal;
            }
            // Flash comes before the dialog is shown, because ShowDialog below does not return
            // until the dialog closes.
            App.HomeViewModel.Flash();

            PINEnterDialogViewModel newViewModel = new PINEnterDialogViewModel();
            newViewModel.TheNode = node;
            PINEnterDialogContent newDockPanel = new PINEnterDialogContent();
            newDockPanel.DataContext = newViewModel;

            // Kept in the field so ClosePINEnterDlg can dismiss it from elsewhere. In that case
            // the PIN text is still read and returned along with the no-button result.
            mShowPINEnterDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_EnterPIN"),
                DialogButtonType.Ok,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            mShowPINEnterDialog.Owner = System.Windows.Application.Current.MainWindow;

            mShowPINEnterDialog.ShowDialog();
            // The PIN is returned untrimmed and also when the user cancels.
            pin = newDockPanel.PINTextBox.Text;

            return mShowPINEnterDialog.DialogResult;
        }

        /// <summary>
        /// Prefills the name and decides whether to offer a choice between a custom name and the
        /// machine's own name. When allowCancel is false, Save is the only exit except the window's
        /// close box. The returned name either comes from the text box (trimmed) or is
        /// SystemInformation.ComputerName.
        /// </summary>
        public static DialogButtonType ShowSetComputerNameDlg(Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node node, out String newComputerName, bool allowCancel)
        {
            SetComputerNameDialogViewModel newViewModel = new SetComputerNameDialogViewModel();
            newViewModel.TheNode = node;

            // Configure the visibility of radio buttons
            if (String.IsNullOrEmpty(App.PanLibrary.AdvertisedName))
            {   // For those devices that never were sync'd up with PAN, the client could have an empty advertised name
                // With no advertised name, the machine name is the only sensible default, so no
                // choice is offered.
                newViewModel.ComputerName = SystemInformation.ComputerName;
                newViewModel.RadioButtonVisiblity = Visibility.Collapsed;
            }
            else
            {
                // Uses ==, which is an ordinal, case-sensitive comparison. For example, "Laptop1"
                // and "LAPTOP1" count as different, so the radio buttons are shown.
                if (App.PanLibrary.AdvertisedName == SystemInformation.ComputerName)
                {
                    newViewModel.ComputerName = App.PanLibrary.AdvertisedName;
                    newViewModel.RadioButtonVisiblity = Visibility.Collapsed;
                }
                else
                {
                    // Example: the advertised name is "Den-PC" and the machine name is "LAPTOP1".
                    // The text box starts as "Den-PC", and the radio text is the resource format
                    // with "LAPTOP1" filled in.
                    newViewModel.ComputerName = App.PanLibrary.AdvertisedName;
                    newViewModel.RadioButtonVisiblity = Visibility.Visible;
                    // The resource is fetched with as. A resource that is not a string becomes a
                    // null format, and String.Format then throws ArgumentNullException.
                    newViewModel.OriginalNameRadioButtonText = String.Format(global::System.Windows.Application.Current.FindResource("Dlg_CCDash_UseTheOriginalComputerName") as String, SystemInformation.ComputerName);
                }
            }

            SetComputerNameDialogContent newDockPanel = new SetComputerNameDialogContent();
            newDockPanel.DataContext = newViewModel;

            // Assigned in both branches below. The null start value only satisfies definite
            // assignment.
            BaseDialog newBaseDialog = null;

            // When cancel is not allowed, Save is the only button, so the user cannot skip naming.
            if (allowCancel)
            {
                newBaseDialog = new BaseDialog(
                    (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_SetComputerName"),
                    DialogButtonType.Save,
                    DialogButtonType.Cancel,
                    DialogButtonType.NONE,
                    newDockPanel);
            }
            else 
            {
                newBaseDialog = new BaseDialog(
                        (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_SetComputerName"),
                        DialogButtonType.Save,
                        DialogButtonType.NONE,
                        DialogButtonType.NONE,
                        newDockPanel);
            }
            
            // The owner is set after the branch, so both button layouts get the same owner.
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            // IsChecked.Value throws if the radio button is ever left in the indeterminate (null)
            // state.
            if (newDockPanel.UseOriginalNameRadioButton.IsChecked.Value)
            {
                // Returns the live machine name at the moment the dialog closes. Any typed text is
                // ignored.
                newComputerName = SystemInformation.ComputerName;
            }
            else
            {
                // Text is trimmed the same way as in the other naming dialogs.
                newComputerName = newDockPanel.ComputerNameTextBox.Text.Trim();
            }
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Prefills the device's DisplayName. The original-name radio buttons are offered only when
        /// MiniDashDevice.FriendlyName is non-empty and differs from MiniDashDevice.Name. If the
        /// radio button is checked, Name is returned unchanged; otherwise the trimmed typed text is
        /// returned.
        /// </summary>
        public static DialogButtonType ShowRenameDeviceDlg(Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node nodeToBeRenamed, out String newDeviceName)
        {
            RenameDeviceDialogViewModel newViewModel = new RenameDeviceDialogViewModel();
            // The text starts from the node's DisplayName, not from FriendlyName or Name.
            newViewModel.DeviceName = nodeToBeRenamed.DisplayName;
            newViewModel.TheNode = nodeToBeRenamed;

            // Configure the visibility of radio buttons
            if (String.IsNullOrEmpty(nodeToBeRenamed.DVM.Device.MiniDashDevice.FriendlyName))
            {   
                // For those devices that never were sync'd up with PAN, the client could have an empty advertised name
                newViewModel.RadioButtonVisiblity = Visibility.Collapsed;
            }
            else
            {
                // Ordinal, case-sensitive comparison. For example, FriendlyName "Kitchen tablet"
                // with Name "TAB-01" shows the radio buttons, and their text is formatted with
                // "TAB-01".
                if (nodeToBeRenamed.DVM.Device.MiniDashDevice.FriendlyName == nodeToBeRenamed.DVM.Device.MiniDashDevice.Name)
                {
                    newViewModel.RadioButtonVisiblity = Visibility.Collapsed;
                }
                else
                {
                    newViewModel.RadioButtonVisiblity = Visibility.Visible;
                    // As with the computer name, a resource that is not a string makes
                    // String.Format throw.
                    newViewModel.OriginalNameRadioButtonText = String.Format(global::System.Windows.Application.Current.FindResource("Dlg_CCDash_UseTheOriginalDeviceName") as String, nodeToBeRenamed.DVM.Device.MiniDashDevice.Name);
                }
            }

            // The content is created after the view model is fully set, so its visibility and text
            // values are already in place when DataContext is assigned.
            RenameDeviceDialogContent newDockPanel = new RenameDeviceDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_RenameDevice"),
                DialogButtonType.Save,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);

            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            // Choosing the original name returns the device's own name instead of the typed text.
            if (newDockPanel.UseOriginalNameRadioButton.IsChecked.Value)
            {
                newDeviceName = nodeToBeRenamed.DVM.Device.MiniDashDevice.Name;
            }
            else
            {
                newDeviceName = newDockPanel.DeviceNameTextBox.Text.Trim();
            }
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// showOnlySaveButton picks between Save only and Save plus Cancel. The folder text is
        /// trimmed and returned as typed. Whether the path exists is not checked here.
        /// </summary>
        public static DialogButtonType ShowSetDownloadFolderDlg(out String newFolderName, bool showOnlySaveButton)
        {
            SetDownloadFolderDialogViewModel newViewModel = new SetDownloadFolderDialogViewModel();

            SetDownloadFolderDialogContent newDockPanel = new SetDownloadFolderDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = null;
            // The save-only variant has no Cancel button, so a folder must be chosen.
            if (showOnlySaveButton)
            {
                newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_SetDownloadFolder"),
                DialogButtonType.Save,
                DialogButtonType.NONE,
                DialogButtonType.NONE,
                newDockPanel);
            }
            else
            {
                newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_SetDownloadFolder"),
                DialogButtonType.Save,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            }
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            // Read whichever button was pressed. With Cancel, callers should ignore the value.
            newFolderName = newDockPanel.DownloadFolderTextBox.Text.Trim();
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// The settings are saved only when the user clicks Save.
        /// </summary>
        public static DialogButtonType ShowHotspotSecuritySettingsDlg()
        {
            // All persistence goes through the view model's SaveBasicSettings. Cancel leaves the
            // settings untouched, and the returned button tells the caller which happened.
            HotspotSecuritySettingsViewModel newViewModel = new HotspotSecuritySettingsViewModel();
            HotspotSecuritySettingsDialogContent newDockPanel = new HotspotSecuritySettingsDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_HotspotSecuritySettings"),
                DialogButtonType.Save,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();

            if (newBaseDialog.DialogResult == DialogButtonType.Save)
            {
                // The SSID is trimmed but the secondary key is passed exactly as typed, so leading
                // or trailing spaces in the key are kept.
                newViewModel.SaveBasicSettings(newDockPanel.SSIDTextBox.Text.Trim(), newDockPanel.SecondaryKeyTextBox.Text);
            }
            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Confirms deleting a group and reports, through keepFavorites, whether the favorites
        /// radio button was selected. Deletion itself is left to the caller when Delete is
        /// returned.
        /// </summary>
        public static DialogButtonType ShowDeleteGroupDlg(Intel.Wireless.ComputeContinuum.Dashboard.ViewModel.Node nodeToBeDeleted, out Boolean keepFavorites)
        {
            DeleteGroupDialogViewModel newViewModel = new DeleteGroupDialogViewModel();
            newViewModel.TheNode = nodeToBeDeleted;
            DeleteGroupDialogContent newDockPanel = new DeleteGroupDialogContent();
            newDockPanel.DataContext = newViewModel;

            BaseDialog newBaseDialog = new BaseDialog(
                (String)System.Windows.Application.Current.FindResource("Dlg_CCDash_ConfirmDeleteFolder"),
                DialogButtonType.Delete,
                DialogButtonType.Cancel,
                DialogButtonType.NONE,
                newDockPanel);
            newBaseDialog.Owner = System.Windows.Application.Current.MainWindow;

            newBaseDialog.ShowDialog();
            // The checked state is read even when the user cancels, so callers must check the
            // result before using keepFavorites.
            if (newDockPanel.SaveFavoritesRadioButton.IsChecked.Value)
            {
                // True only when SaveFavoritesRadioButton is checked. Any other selection,
                // including a third option if the content has one, gives false.
                keepFavorites = true;
            }
            else
            {
                keepFavorites = false;
            }

            return newBaseDialog.DialogResult;
        }

        /// <summary>
        /// Builds an accept/Decline dialog for chat, file transfer or connect invitations. The
        /// message is formatted with the inviting node's DisplayName. A per-call timer closes the
        /// dialog automatically if it is not answered. Every way of closing without a button is
        /// reported as Decline, so callers only ever see the accept button or Decline.
        /// </summary>
        public static DialogButtonType ShowInvitationDlg(ViewModel.Node node, InvitationType invitationType, Boolean showWarning)
        {
            if (System.Windows.Application.Current.MainWindow.WindowState != WindowState.Normal)
            {
                System.Windows.Application.Current.MainWindow.WindowState = WindowState.Normal;
            }
            App.HomeViewModel.Flash();

            InvitationDialogViewModel newViewModel = new InvitationDialogViewModel();
            newViewModel.TheNode = node;
            newViewModel.TheInvitationType = invitationType;
            // The warning flag goes into the view model as is. This method shows no separate
            // warning.
            newViewModel.showConnectToDiffGroupWarning = showWarning;
            InvitationDialogContent newDockPanel = new InvitationDialogContent();
            newDockPanel.DataContext = newViewModel;

            // Cleared first so a timer tick from an earlier invitation cannot close an older
            // dialog.
            mInvitationDialog = null;
            // Each case sets the title, the accept button specific to that type with Decline
            // beside it, and the invite message. For example, Chat gives StartChat and Decline.
            switch (invitationType)
            {
                case InvitationType.Chat:
                    // The dialog is created before InviteMessage is set. It is not shown until
                    // ShowDialog below, so the message is in place by the time it appears.
                    mInvitationDialog = new BaseDialog(
                    (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ChatInvitation"),
                    DialogButtonType.StartChat,
                    DialogButtonType.Decline,
                    DialogButtonType.NONE,
                    newDockPanel);
                    newViewModel.InviteMessage = String.Format(
                        global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ChatInviteMessage") as String,
                        node.DisplayName);
                    break;

                case InvitationType.FileTransfer:
                    mInvitationDialog = new BaseDialog(
                    (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ReceiveFilesInvitation"),
                    DialogButtonType.ReceiveFiles,
                    DialogButtonType.Decline,
                    DialogButtonType.NONE,
                    newDockPanel);
                    newViewModel.InviteMessage = String.Format(
                        global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ReceiveFilesInviteMessage") as String,
                                node.DisplayName);
                    break;

                case InvitationType.Connect:
                    mInvitationDialog = new BaseDialog(
                    (String)global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ConnectInvitation"),
                    DialogButtonType.EstablishConnection,
                    DialogButtonType.Decline,
                    DialogButtonType.NONE,
                    newDockPanel);
                    newViewModel.InviteMessage = String.Format(
                        global::System.Windows.Application.Current.FindResource("Dlg_CCDash_ConnectInviteMessage") as String,
                                node.DisplayName);
                    break;
                default:
                    // An unknown invitation type is declined without showing any dialog.
                    return DialogButtonType.Decline;
            }
            // A new timer is created for every invitation. DispatcherTimer raises Tick on the UI
            // dispatcher, so the handler may close the window directly.
            DispatcherTimer newTimer = new DispatcherTimer(); // Used for dismissing the invitation dialog automatically after timeout
            // 110000 ms is 110 seconds; after that the dialog closes unanswered and counts as
            // declined.
            newTimer.Interval = TimeSpan.FromMilliseconds(110000);  
            newTimer.Tick += AutomaticallyDismissInvitationDialog;
            // Started before ShowDialog, because ShowDialog blocks here. The timer keeps ticking
            // because ShowDialog keeps processing dispatcher messages while it waits.
            newTimer.Start();

            mInvitationDialog.Owner = System.Windows.Application.Current.MainWindow;
            // Returns on a button click, on the close box, or when the timer handler calls Close.
            mInvitationDialog.ShowDialog();
            // The timer is stopped and unhooked once ShowDialog returns so it cannot fire against
            // a later dialog.
            newTimer.Stop();
            // Removing the handler also drops the timer's only reference to this method, in
            // addition to stopping it.
            newTimer.Tick -= AutomaticallyDismissInvitationDialog; 
                
            // Closing by timeout or by the window's close box leaves NONE, which is reported as
            // Decline.
            if (mInvitationDialog.DialogResult == DialogButtonType.NONE)
            {   // If dialog is closed without clicking any buttons, it should be treated same as clicking decline button
                // The window's close box and the timeout both take this path.
                return DialogButtonType.Decline;
            }
            else
            {
                // Here the result is whichever of the two buttons was clicked, that is, the
                // type-specific accept button or Decline.
                return mInvitationDialog.DialogResult;
            }
        }

        /// <summary>
        /// Fires once the interval has elapsed. It closes whatever dialog the field refers to at
        /// that moment. Since each ShowInvitationDlg stops its own timer once ShowDialog returns,
        /// that is normally the dialog the timer was started for.
        /// </summary>
        private static void AutomaticallyDismissInvitationDialog(object sender, EventArgs e)
        {
            // IsVisible guards against closing a dialog that has already been dismissed.
            if (null != mInvitationDialog && mInvitationDialog.IsVisible == true)
            {
                // Closing this way sets no button, so ShowInvitationDlg reports Decline.
                mInvitationDialog.Close();
            }
        }

        /// <summary>
        /// Safe to call when no PIN dialog was ever shown, because of the null check.
        /// </summary>
        public static void ClosePINDisplayDlg()
        {
            // The field is not cleared after closing, so later calls still reach the last PIN
            // display dialog shown.
            if (null != mShowPINDisplayDialog)
            {
                mShowPINDisplayDialog.Close();
            }
        }

        /// <summary>
        /// Closing the entry dialog this way unblocks ShowPINEnterDlg. That method then returns the
        /// current PIN text together with the no-button result.
        /// </summary>
        public static void ClosePINEnterDlg()
        {
            // The null check only covers the case where no PIN entry dialog has ever been created.
            if (null != mShowPINEnterDialog)
            {
                mShowPINEnterDialog.Close();
            }
        }
    }
}
