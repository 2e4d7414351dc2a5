using System.Windows;
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
  public partial class AboutDialogContent : DockPanel, IDialogContents
  {
    public AboutDialogContent()
    {
      this.InitializeComponent();
      // The lookup waits for Loaded so the panel already sits inside its dialog when the top
      // control is sought.
      this.Loaded += this.OnAboutDialogLoaded;
    }

    private void OnAboutDialogLoaded(object sender, RoutedEventArgs e)
    {
      var dlg = (FrameworkElement)Utilities.GetTopControl(this);
      var helpBtn = dlg.FindName("HelpButton") as Button;
      if (helpBtn != null)
      {
        helpBtn.Visibility = Visibility.Collapsed;
      }
    }

    public bool IsBtn1Valid()
    {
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
      return false;
    }
  }

  public class AboutDialogViewModel
  {
    public string TitleText { get; set; }

    public string VersionText { get; set; }

    public string CopyrightText { get; set; }
  }
}
