using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
   /// <summary>
   /// This class is the content for a Dialog to display a PIN and PIN number
   /// </summary>
   public partial class PINDisplayDialogContent : IDialogContents
   {
      public PINDisplayDialogContent( )
      {
         InitializeComponent( );
         // DataContext is read on Loaded, not here. It must be a PINDisplayDialogViewModel by then
         // or the cast throws.
         Loaded += OnPINDisplayDialogContentLoaded;
      }

      #region IDialogContents Members

      /// <summary>
      /// This member is called by UI to determine if button1 should be enabled.
      /// </summary>
      public bool IsBtn1Valid()
      {
         // All three buttons are always enabled, since this content has no input to validate.
         return true;
      }

      /// <summary>
      /// This member is called by UI to determine if button2 should be enabled.
      /// </summary>
      public bool IsBtn2Valid()
      {
         return true;
      }

      /// <summary>
      /// This member is called by UI to determine if button3 should be enabled.
      /// </summary>
      public bool IsBtn3Valid()
      {
         return true;
      }

      /// <summary>
      /// This member is called by UI to determine if button1 should initially
      /// be disabled, whereby it might be enabled after subsequent nominal checking.
      /// </summary>
      public bool DisableBtn1AtLaunch()
      {
         // Button 1 is enabled from launch.
         return false;
      }

      #endregion

      private void OnPINDisplayDialogContentLoaded(object sender, RoutedEventArgs e)
      {
         if (((PINDisplayDialogViewModel)DataContext).TheNode == null)
         {
            // Without a node only the PIN is shown. The panel is not shown again if TheNode is set
            // after loading.
            NodeStackPanel.Visibility = Visibility.Collapsed;
         }
      }
   }

   /// <summary>
   /// Content for the pin display dialog.
   /// </summary>
   public class PINDisplayDialogViewModel
   {
      /// <summary>
      /// Constructor - Default
      /// </summary>
      public PINDisplayDialogViewModel()
      {
      }

      /// <summary>
      /// Peer-Peer Network node being launched
      /// </summary>
      public Node TheNode
      {
         // These properties raise no change notification, so values set after binding do not reach
         // the view.
         get;
         set;
      }

      /// <summary>
      /// PIN of the Peer-Peer Network being joined.
      /// </summary>
      public string PIN
      {
         get;
         set;
      }
   }
}
