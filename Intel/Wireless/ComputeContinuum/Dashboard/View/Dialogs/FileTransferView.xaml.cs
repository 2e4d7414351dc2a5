/*
 * Hosts a file transfer as a draggable window that can also appear as a carousel tab. The
 * constructor marks the window anchored and wires the mouse, move and load handlers. A left-button
 * press sets a drag flag and calls DragMove, and any location change while that flag is set clears
 * IsAnchored. On Loaded the window attaches a ConnectingAdorner, starts the transfer through its
 * FileTransferViewModel and records its size for later restoring. The tab-content properties build
 * fresh visuals that reuse the styles and data contexts of the status and progress controls
 * declared in XAML.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using System.Windows.Controls;
using MiniDashboardLib;
using System.Windows.Markup;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using CarouselView;
using System.Windows.Media;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
   /// <summary>
   /// Interaction logic for FileTransferView.xaml
   /// </summary>
   public partial class FileTransferView : Window, ICarouselWindow
   {
      #region Private data

      /// <summary>
      /// Stays null until OnLoaded runs, which is why OnClosing checks it before cleaning it up.
      /// </summary>
      ConnectingAdorner mConnectingAdorner;
      /// <summary>
      /// True from a left-button press until the button is released; OnLocationChanged reads it so
      /// that only moves made during a drag unanchor the window.
      /// </summary>
      bool              mDragging;

      #endregion

      #region Construction and Initialization

      /// <summary>
      /// Constructor - Default
      /// </summary>
      public FileTransferView()
      {
         InitializeComponent();
         // Every window starts anchored; in this class the only place that changes it is
         // OnLocationChanged, once a drag moves the window.
         IsAnchored             = true;
         MouseRightButtonDown  += new MouseButtonEventHandler( OnMouseRightButtonDown );
         MouseLeftButtonDown   += new MouseButtonEventHandler( OnMouseLeftButtonDown );
         MouseLeftButtonUp     += new MouseButtonEventHandler( OnMouseLeftButtonUp );
         LocationChanged       += new EventHandler( OnLocationChanged );
         Loaded                += new RoutedEventHandler( OnLoaded );
      }

      #endregion

      #region Base class overrides

      /// <summary>
      /// This is called when the window is closing.
      /// </summary>
      protected override void OnClosing( CancelEventArgs e )
      {
         // Needed for a window that closes before Loaded ever fired.
         if( mConnectingAdorner != null )
         {
            mConnectingAdorner.Cleanup();
         }
      }

      /// <summary>
      /// This is called when the window is closed.
      /// </summary>
      protected override void OnClosed( EventArgs e )
      {
          base.OnClosed( e );
      }

      /// <summary>
      /// Expects DataContext to be a FileTransferViewModel; the cast throws otherwise.
      /// </summary>
      private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
      {
         ((FileTransferViewModel)DataContext).CloseCommand.Execute(null);
      }

      #endregion

      #region Event Handlers

      /// <summary>
      /// A handler for event LocationChanged, which happens NOT EXCLUSIVELY on mouse drag,
      /// but on any move through the DragMove() call.
      /// </summary>
      void OnLocationChanged(object sender, EventArgs e)
      {
         // Recognize drag, and set IsAnchored to false, so notification event can inform parent.
         if( mDragging && IsAnchored )
         {
            // This class never sets the flag back to true, so one drag leaves the window
            // unanchored for the rest of its life.
            IsAnchored = false;
         }
      }

      /// <summary>
      /// Starts dragging the window.
      /// </summary>
      void OnMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
      {
         // The flag must be set before DragMove, because the location changes fire during that
         // call, which returns only after the mouse button is released.
         mDragging = true;
         DragMove();
      }

      /// <summary>
      /// Ends dragging the window.
      /// </summary>
      void OnMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
      {
         // Clearing it means later moves that are not drags, such as centering from a right click,
         // leave IsAnchored unchanged.
         mDragging = false;
      }

      /// <summary>
      /// On a right-mouse click, this window is centered on its owner.
      /// </summary>
      void OnMouseRightButtonDown( object sender, MouseButtonEventArgs e )
      {
         CarouselCommands.CenterOnOwner( this );
      }

      void OnLoaded( object sender, RoutedEventArgs e )
      {
         // Done in Loaded so that the visual tree, and therefore the adorner layer above
         // EntireWindow, exists by then.
         AdornerLayer lLayer = AdornerLayer.GetAdornerLayer( EntireWindow );
         mConnectingAdorner = new ConnectingAdorner( EntireWindow, EntireWindowExcludingTitleBar, this,  Enum_ServiceType.FileSharing, ((FileTransferViewModel)DataContext).RemoteDVM );
         lLayer.Add( mConnectingAdorner );

         var fileTransferViewModel = DataContext as FileTransferViewModel;
         // The transfer starts only after the adorner is attached, so the adorner is in place
         // before any transfer state changes.
         fileTransferViewModel.StartFileTransferBusiness();

         // Set the restore sizes initially.
         RestoreWidth  = Width;
         // Captures the size the window has when it first loads, as the starting values for the
         // restore size.
         RestoreHeight = Height;
      }

      void OnTearOffClicked(object sender, RoutedEventArgs e)
      {
         // Only hides the window; it stays open, so OnClosing does not run and the adorner is
         // kept.
         Visibility = Visibility.Collapsed;
      }

      void OnCloseClicked(object sender, RoutedEventArgs e)
      {
         ((FileTransferViewModel)DataContext).CloseCommand.Execute(null);
      }

      /// <summary>
      /// Cancel and Close both end through the same CloseCommand.
      /// </summary>
      void OnCancelCloseClicked(object sender, RoutedEventArgs e)
      {
         ((FileTransferViewModel)DataContext).CloseCommand.Execute(null);
      }

      #endregion

      #region ICarouselWindow Members

      /// <summary>
      /// A new tree is built on every get, copying Style and DataContext from the XAML controls
      /// instead of reusing them, because a WPF element can have only one visual parent.
      /// </summary>
      public UIElement SelectedTabContent
      {
         get
         {
            Viewbox left = new Viewbox();
            // Uniform stretching scales the panel to fit the tab while keeping its aspect ratio.
            left.Stretch = Stretch.Uniform;
            left.Margin = new Thickness(2);

            StackPanel panel = new StackPanel();

            StackPanel col = new StackPanel();
            col.Margin = new Thickness(4);
            Control status = new Control();
            status.Style = mTransferStatus.Style;
            status.DataContext = mTransferStatus.DataContext;
            col.Children.Add(status);

            Control progress = new Control();
            progress.Style = mTransferProgress.Style;
            progress.DataContext = mTransferProgress.DataContext;
            col.Children.Add(progress);

            // FindResource throws if the key is missing. The "as" cast leaves the background null
            // if the resource is not a Brush.
            Brush background = FindResource("BackgroundBrush") as Brush;
            panel.Background = background;
            panel.Children.Add(col);

            left.Child = panel;

            return left;
         }
      }

      /// <summary>
      /// A smaller variant that shows only the progress control, without a margin, and paints it
      /// with BackgroundFillBrush.
      /// </summary>
      public UIElement UnselectedTabContent
      {
         get
         {
            Viewbox left = new Viewbox();
            left.Stretch = Stretch.Uniform;
            left.Margin = new Thickness(0);


            Control progress = new Control();
            progress.Style = mTransferProgress.Style;
            progress.DataContext = mTransferProgress.DataContext;
            left.Child = progress;

            Brush background = FindResource("BackgroundFillBrush") as Brush;
            progress.Background = background;


            return left;
         }
      }

      public bool IsAnchored
      {
         get;
         set;
      }

      /// <summary>
      /// Set in OnLoaded from the initial Width; the public setter lets other code overwrite it
      /// later.
      /// </summary>
      public double RestoreWidth
      {
         get;
         set;
      }

      public double RestoreHeight
      {
         get;
         set;
      }

      #endregion

      #region Help
      private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
      {
         DashboardHelp.Help_Executed(sender, e);
      }

      private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         DashboardHelp.Help_CanExecute(sender, e);
      }

      #endregion
   }

}
