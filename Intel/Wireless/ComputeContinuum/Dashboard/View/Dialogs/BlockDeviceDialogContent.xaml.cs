/*
 * Supplies the content panel of a block-device dialog whose checks never stop any button, plus a
 * view model holding only the Node shown.
 */
using System.Windows.Controls;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
  public partial class BlockDeviceDialogContent : DockPanel, IDialogContents
  {
    public BlockDeviceDialogContent()
    {
      this.InitializeComponent();
    }

    // Needed to match interface IDialogContents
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
 
  public class BlockDeviceDialogViewModel
  {
    public Node TheNode { get; set; }
  }
}
