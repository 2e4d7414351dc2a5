/*
 * Supplies the content of a dialog for choosing a download folder, with the path typed in a text
 * box. Every text change sets whether the top dialog's BaseDialogBtn1 is enabled and, while the
 * panel is visible, raises DownloadFolderChangedEvent. Pressing Return runs that button's command,
 * and the Change button fills the box from a folder browser. IsBtn1Valid checks the trimmed path
 * and shows an error message for an empty, missing or unwritable folder. The view model seeds the
 * path from App.DB.DownloadFolder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
  /// <summary>
  /// Interaction logic for SetDownloadFolderDialogContent.xaml
  /// </summary>
  public partial class SetDownloadFolderDialogContent : DockPanel, IDialogContents
  {
    public SetDownloadFolderDialogContent()
    {
      this.InitializeComponent();
      this.Loaded += this.OnSetDownloadFolderDialogContentLoaded;
    }

    public event DownloadFolderChangedDelegate DownloadFolderChangedEvent;

    #region IDialogContents Members

    public bool IsBtn1Valid()
    {
      // The text is trimmed before the check, so a box holding only spaces is judged as an empty
      // path. UpdateSaveBtnState tests the untrimmed text and so leaves the button enabled in that
      // case.
      var status = Utilities.IsDownloadFolderValid(this.DownloadFolderTextBox.Text.Trim());
      if (status == Utilities.FolderStatusEnum.NotSpecified)
      {
        ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_SetDownloadFolder_ErrorMsg_EmptyName"));
        return false;
      }

      if (status == Utilities.FolderStatusEnum.DoesNotExist)
      {
        ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_SetDownloadFolder_ErrorMsg_DoesNotExist"));
        return false;
      }

      if (status == Utilities.FolderStatusEnum.NotWriteable)
      {
        ErrorView.ShowErrorMessage(this, (string)Application.Current.FindResource("Dlg_SetDownloadFolder_ErrorMsg_NotWriteable"));
        return false;
      }

      // Any status other than the three handled above counts as valid.
      return true;
    }

    public bool IsBtn2Valid()
    {
      return true;
    }

    public bool IsBtn3Valid()
    {
      return true;
    }

    public bool DisableBtn1AtLaunch()
    {
      // Unlike the other dialog contents, this one returns true here. UpdateSaveBtnState, run on
      // Loaded, still sets the first button from the text box.
      return true;
    }

    #endregion IDialogContents Members

    private void OnDownloadFolderTextChanged(object sender, TextChangedEventArgs e)
    {
      this.UpdateSaveBtnState();

      // The IsVisible test keeps the event from being raised for text that is set while the panel
      // is not shown.
      if (this.IsVisible && this.DownloadFolderChangedEvent != null)
      {
        this.DownloadFolderChangedEvent();
      }
    }

    private void OnDownloadFolderTextBoxKeyUp(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Return)
      {
        // Return runs the same command as clicking BaseDialogBtn1, found by name in the top
        // control.
        var saveButton = ((FrameworkElement)Utilities.GetTopControl(this)).FindName("BaseDialogBtn1") as Button;
        if (saveButton != null)
        {
          saveButton.Command.Execute(null);
        }
      }
    }

    private void OnChangeButtonClicked(object sender, RoutedEventArgs e)
    {
      var dialog = new System.Windows.Forms.FolderBrowserDialog();
      dialog.SelectedPath = this.DownloadFolderTextBox.Text;
      dialog.Description = (string)Application.Current.FindResource("Dlg_SetComputerName_SelectFolder");

      // The dialog result is not checked, so the box always takes SelectedPath, which starts out
      // as the current text.
      dialog.ShowDialog();
      this.DownloadFolderTextBox.Text = dialog.SelectedPath;
    }

    private void OnSetDownloadFolderDialogContentLoaded(object sender, RoutedEventArgs e)
    {
      // Selecting all lets typing replace the current path. The button state is then matched to
      // the initial text.
      this.DownloadFolderTextBox.Focus();
      this.DownloadFolderTextBox.SelectAll();
      this.UpdateSaveBtnState();
    }

    private void UpdateSaveBtnState()
    {
      var dlg = Utilities.GetTopControl(this) as FrameworkElement;
      if (dlg != null)
      {
        var btn = dlg.FindName("BaseDialogBtn1") as Button;
        if (btn != null && string.IsNullOrEmpty(this.DownloadFolderTextBox.Text))
        {
          btn.IsEnabled = false;
        }
        else if (btn != null)
        {
          btn.IsEnabled = true;
        }
      }
    }
  }

  public class SetDownloadFolderDialogViewModel
  {
    /// <summary>
    /// Starts with the tip shown, centred content, a width of 370 and the stored download folder.
    /// </summary>
    public SetDownloadFolderDialogViewModel()
    {
      this.ShowTip = true;
      this.HorizAlignment = HorizontalAlignment.Center;
      this.DesiredWidth = 370;
      var downloadFolder = App.DB.DownloadFolder;
      this.DownloadFolder = downloadFolder;
    }

    public string DownloadFolder { get; set; }

    public bool ShowTip { get; set; }

    public HorizontalAlignment HorizAlignment { get; set; }

    public int DesiredWidth { get; set; }
  }
}
