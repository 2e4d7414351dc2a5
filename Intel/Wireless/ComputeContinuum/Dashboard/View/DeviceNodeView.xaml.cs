/*
 * Shows one tree node, either a device or a folder, turns its view-model flags into visual states,
 * and routes drag-and-drop and double-click gestures to the node's view model or the home view
 * model. When the DataContext becomes a DeviceNode, OnDataContextChanged binds nine dependency
 * properties to that node's DVM, and each property's change callback can move the control into a
 * named visual state. The success, failure and drop-allowed flags go through SetOverlay, which
 * combines them into one overlay state. An outgoing drag is armed by a left press, which records
 * mStartDragPoint and mDraggedNode, and starts in OnMouseMove once the pointer passes the system
 * drag distance. Incoming drag events find the source node in the data object and forward to the
 * target node's DVM, and the cached Ctrl state in mIsCtrlKeyPressed decides between copy and move.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    #region namespaces

    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;

    using System.Windows.Controls.Primitives;
    using Intel.Wireless.ComputeContinuum.Dashboard.Common;
    using MiniDashboardLib;

    #endregion

    /// <summary>
    /// Interaction logic for DeviceNodeView.xaml
    /// </summary>
    public partial class DeviceNodeView : UserControl
    {
        #region private members

        //Start point where the drag operation started.
        private Point mStartDragPoint;
        /// <summary>
        /// Set on left button down and cleared once the button is seen released or the drag ends,
        /// so a move with the button still held can start a drag from the same view.
        /// </summary>
        private DeviceNodeView mDraggedNode;
        /// <summary>
        /// Holds the Ctrl state last recorded by IsCtrlKeyPressed, which is called from OnDrop and
        /// OnQueryContinueDrag; OnMouseMove reads it to choose Copy instead of Move for a new drag.
        /// </summary>
        private bool mIsCtrlKeyPressed;
        #endregion

        #region constructor

        public DeviceNodeView()
        {
            // Each time a DeviceNode becomes the DataContext, the handler rebinds the flag
            // properties to that node's view model, and the new bindings replace the earlier ones.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.OnDataContextChanged);

            this.InitializeComponent();
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Defaults to true, so the availability guards in isConnectedChanged and
        /// isDragOverUsChanged pass until a bound value says otherwise.
        /// </summary>
        public bool isAvailable
        {
            get { return (bool)GetValue(isAvailableProperty); }
            set { SetValue(isAvailableProperty, value); }
        }

        public static readonly DependencyProperty isAvailableProperty = DependencyProperty.Register(
           "isAvailable",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(true, isAvailableChanged));

        /// <summary>
        /// Switches between NormalState and DisabledState only; connection and drag-over changes
        /// that arrived while unavailable were skipped, so they are not re-applied here.
        /// </summary>
        private static void isAvailableChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "NormalState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "DisabledState", true);
            }
        }

        /// <summary>
        /// Hover uses the same MouseOverState that isDragOverUsChanged sets, so pointer hover and a
        /// drag passing over the node look the same.
        /// </summary>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            VisualStateManager.GoToElementState(this, "MouseOverState", true);
        }
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            // With the button up, any armed drag source is forgotten; with it still held,
            // mDraggedNode survives the exit.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                mDraggedNode = null;
            }
            // MouseOutState is set even when the node is unavailable, unlike the drag-over path,
            // which checks isAvailable first.
            VisualStateManager.GoToElementState(this, "MouseOutState", true);
        }


        public bool isConnected
        {
            get { return (bool)GetValue(isConnectedProperty); }
            set { SetValue(isConnectedProperty, value); }
        }

        public static readonly DependencyProperty isConnectedProperty = DependencyProperty.Register(
            "isConnected",
            typeof(bool),
            typeof(DeviceNodeView),
            new UIPropertyMetadata(false, isConnectedChanged));

        private static void isConnectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Returns early while the node is unavailable, so a connection change does not replace
            // DisabledState.
            if (!(o as DeviceNodeView).isAvailable)
                return;

            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "ConnectedState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "NotConnectedState", true);
            }
        }

        public bool isFavorite
        {
            get { return (bool)GetValue(isFavoriteProperty); }
            set { SetValue(isFavoriteProperty, value); }
        }

        public static readonly DependencyProperty isFavoriteProperty = DependencyProperty.Register(
            "isFavorite",
            typeof(bool),
            typeof(DeviceNodeView),
            new UIPropertyMetadata(false, isFavoriteChanged));

        /// <summary>
        /// Favorite, sync-device and busy flags each map straight to a pair of states, with no
        /// availability check.
        /// </summary>
        private static void isFavoriteChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "FavoriteState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "NotFavoriteState", true);
            }
        }


        public bool IsSyncDevice
        {
            get { return (bool)GetValue(isSyncDeviceProperty); }
            set { SetValue(isSyncDeviceProperty, value); }
        }

        public static readonly DependencyProperty isSyncDeviceProperty = DependencyProperty.Register(
            "IsSyncDevice",
            typeof(bool),
            typeof(DeviceNodeView),
            new UIPropertyMetadata(false, IsSyncDeviceChanged));

        private static void IsSyncDeviceChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "SyncState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "NotSyncState", true);
            }
        }

        public bool isBusy
        {
            get { return (bool)GetValue(isBusyProperty); }
            set { SetValue(isBusyProperty, value); }
        }

        public static readonly DependencyProperty isBusyProperty = DependencyProperty.Register(
           "isBusy",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(false, isBusyChanged));


        private static void isBusyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "BusyState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "NotBusyState", true);
            }
        }


        public bool isSuccess
        {
            get { return (bool)GetValue(isSuccessProperty); }
            set { SetValue(isSuccessProperty, value); }
        }

        public static readonly DependencyProperty isSuccessProperty = DependencyProperty.Register(
           "isSuccess",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(false, isSuccessChanged));


        /// <summary>
        /// Success, failure and drop-allowed all route to SetOverlay, which rebuilds the overlay
        /// from all three current values, not just the flag that changed.
        /// </summary>
        private static void isSuccessChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DeviceNodeView.SetOverlay(o);
        }

        public bool isFailure
        {
            get { return (bool)GetValue(isFailureProperty); }
            set { SetValue(isFailureProperty, value); }
        }

        public static readonly DependencyProperty isFailureProperty = DependencyProperty.Register(
           "isFailure",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(false, isFailureChanged));

        private static void isFailureChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DeviceNodeView.SetOverlay(o);
        }

        public bool isDropAllowed
        {
            get { return (bool)GetValue(isDropAllowedProperty); }
            set { SetValue(isDropAllowedProperty, value); }
        }

        public static readonly DependencyProperty isDropAllowedProperty = DependencyProperty.Register(
           "isDropAllowed",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(false, isDropAllowedChanged));

        private static void isDropAllowedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DeviceNodeView.SetOverlay(o);
        }

        public bool isDragOverUs
        {
            get { return (bool)GetValue(isDragOverUsProperty); }
            set { SetValue(isDragOverUsProperty, value); }
        }

        public static readonly DependencyProperty isDragOverUsProperty = DependencyProperty.Register(
           "isDragOverUs",
           typeof(bool),
           typeof(DeviceNodeView),
           new UIPropertyMetadata(false, isDragOverUsChanged));

        private static void isDragOverUsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            if (!(o as DeviceNodeView).isAvailable)
                return;

            if ((bool)e.NewValue)
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "MouseOverState", true);
            }
            else
            {
                VisualStateManager.GoToElementState(o as DeviceNodeView, "MouseOutState", true);
            }
        }


        #region DP - nodeType

        /// <summary>
        /// This property is not bound in OnDataContextChanged and has no change callback; its
        /// default is NodeType.Device.
        /// </summary>
        public NodeType nodeType
        {
            get { return (NodeType)GetValue(nodeTypeProperty); }
            set { SetValue(nodeTypeProperty, value); }
        }

        public static readonly DependencyProperty nodeTypeProperty = DependencyProperty.Register(
            "nodeType",
            typeof(NodeType),
            typeof(DeviceNodeView),
            new UIPropertyMetadata(NodeType.Device));
        #endregion

        #endregion

        #region method
        /// <summary>
        /// Chooses one overlay by priority: a disallowed drop beats everything, then success, then
        /// failure, else no overlay. For example, isDropAllowed true with both isSuccess and
        /// isFailure true gives SuccessOverlayState, while isDropAllowed false with isSuccess true
        /// gives DropNotAllowedOverlayState.
        /// </summary>
        private static void SetOverlay(DependencyObject o)
        {
            DeviceNodeView dnv = (DeviceNodeView)o;
            if (!dnv.isDropAllowed)
            {
                VisualStateManager.GoToElementState(dnv, "DropNotAllowedOverlayState", true);
            }
            else  // drop is allowed
            {
                if (dnv.isSuccess)
                {
                    VisualStateManager.GoToElementState(dnv, "SuccessOverlayState", true);
                }
                else if (dnv.isFailure)
                {
                    VisualStateManager.GoToElementState(dnv, "FailureOverlayState", true);
                }
                else
                {
                    VisualStateManager.GoToElementState(dnv, "NoOverlayState", true);
                }
            }
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            Node targetNode = null; 
            bool isCopy = false;

            if (sender is DeviceNodeView)
            {
                targetNode = (sender as DeviceNodeView).DataContext as Node;
            }

            // Reading the drop's key states also refreshes mIsCtrlKeyPressed, so the copy flag
            // follows Ctrl at the moment of release.
            isCopy= IsCtrlKeyPressed(e.KeyStates);
            targetNode.DVM.OnDrop(e, targetNode, isCopy);
            
            // Marking the event handled keeps handlers further along the route from processing the
            // same drop.
            e.Handled = true;
        }

       private void OnDragEnter(object sender, DragEventArgs e)
        {
            Node sourceNode = null;
            Node targetNode= null;

            if (sender is DeviceNodeView)
            {
                targetNode = (sender as DeviceNodeView).DataContext as Node;
            }

            // The source is looked up by concrete type in a fixed order: DeviceNode, then
            // CategoryFolderNode, then FavoriteFolderNode; the first format present wins.
            if (e.Data.GetDataPresent(typeof(DeviceNode)))
            {
                sourceNode = e.Data.GetData(typeof(DeviceNode)) as Node;
            }
            else if (e.Data.GetDataPresent(typeof(CategoryFolderNode)))
            {
                sourceNode = e.Data.GetData(typeof(CategoryFolderNode)) as Node;
            }
            else if (e.Data.GetDataPresent(typeof(FavoriteFolderNode)))
            {
                sourceNode = e.Data.GetData(typeof(FavoriteFolderNode)) as Node;
            }

            // Only an internal node dragged onto a different node passes the target as the second
            // argument. Dragging a node onto itself, or any external data, passes null.
            if ((sourceNode != null) && (targetNode != sourceNode)) // can't drop on self
            {
                targetNode.DVM.OnDragEnter(e, targetNode);
            }
            else    // drop from FileExplorer or some other source
            {
                targetNode.DVM.OnDragEnter(e, null);
            }
            // Effects are assigned after the view-model call, so the allowed effects of the source
            // replace any effect the view model set.
            e.Effects = e.AllowedEffects;
            e.Handled = true;
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            // Takes the node from this control's own DataContext instead of the sender, and does
            // nothing when the context is not a Node.
            Node targetNode = this.DataContext as Node;

            if (targetNode != null)
            {
                targetNode.DVM.OnDragLeave(e);
            }
        }

       
        private void OnDragOver(object sender, DragEventArgs e)
        {
            Node sourceNode = null;
            Node targetNode = null;

            if (sender is DeviceNodeView)
            {
                targetNode = (sender as DeviceNodeView).DataContext as Node;
            }

            if (e.Data.GetDataPresent(typeof(DeviceNode)))
            {
                sourceNode = e.Data.GetData(typeof(DeviceNode)) as Node;
            }
            else if (e.Data.GetDataPresent(typeof(CategoryFolderNode)))
            {
                sourceNode = e.Data.GetData(typeof(CategoryFolderNode)) as Node;
            }
            else if (e.Data.GetDataPresent(typeof(FavoriteFolderNode)))
            {
                sourceNode = e.Data.GetData(typeof(FavoriteFolderNode)) as Node;
            }
    
            // Unlike OnDragEnter, the null-target call happens only when the data carries a file
            // list; a node dragged over itself without FileDrop data makes no view-model call.
            if ((sourceNode != null) && (targetNode != sourceNode)) // drag from an internal source, but not the target
            {
                targetNode.DVM.OnDragOver(e, targetNode);
            }
            else if(e.Data.GetDataPresent(DataFormats.FileDrop))    // drop from FileExplorer or some other source
            {
                targetNode.DVM.OnDragOver(e, null);
            }

            e.Effects = e.AllowedEffects;
            e.Handled = true;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            mDraggedNode = sender as DeviceNodeView;

            if (mDraggedNode != null)
            {
                // The position is relative to the window root, the same space OnMouseMove uses for
                // its threshold test.
                this.mStartDragPoint=  e.GetPosition(null);
                // Handled, so the press does not reach the window's DragMove and the node can
                // still be dragged.
                e.Handled = true;
            }

            
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // A move seen with the button released disarms the drag, so a later press elsewhere is
            // needed to start one.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                mDraggedNode = null;
            }
            if ((e.LeftButton == MouseButtonState.Pressed)
                && (mDraggedNode != null))
            {
                Point currentPosition = e.GetPosition(null);

                // Either axis can trigger the drag. For a press at (100,100), a move to (103,110)
                // starts one if 3 exceeds the horizontal minimum or 10 exceeds the vertical
                // minimum.
                if ((Math.Abs(currentPosition.X - this.mStartDragPoint.X)
                        > SystemParameters.MinimumHorizontalDragDistance)
                    || (Math.Abs(currentPosition.Y - this.mStartDragPoint.Y)
                        > SystemParameters.MinimumVerticalDragDistance))
                {
                    DragDropEffects dde = DragDropEffects.Move;
                    if (mIsCtrlKeyPressed)
                    {
                        dde = DragDropEffects.Copy;
                    }

                    // DoDragDrop does not return until the drop completes or is cancelled, and it
                    // passes the node's DataContext as the data that OnDragEnter and OnDragOver
                    // look up by type. Clearing mDraggedNode afterwards means the next drag needs
                    // a fresh press.
                    DragDrop.DoDragDrop(mDraggedNode, mDraggedNode.DataContext, dde);
                    mDraggedNode = null;
                }
            }
        }

        /// <summary>
        /// Handles the QueryContinueDrag event of the OnQueryContinueDrag control.
        /// Checks whether Ctrl Key is pressed during drag drop operation
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="QueryContinueDragEventArgs"/> instance containing the event data.</param>
        private void OnQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // The return value is discarded; the call only keeps mIsCtrlKeyPressed current while a
            // drag from this control is in progress.
            this.IsCtrlKeyPressed(e.KeyStates);
        }
        /// <summary>
        /// Determines whether is ctrl key pressed the specified key states.
        /// </summary>
        /// <param name="keyStates">The key states.</param>
        /// <returns>bool value: true for ctrl key pressed, false otherwise</returns>
        private bool IsCtrlKeyPressed(DragDropKeyStates keyStates)
        {
            // A bitwise test of the ControlKey flag, so ControlKey combined with LeftMouseButton
            // still yields true.
            if ((keyStates & DragDropKeyStates.ControlKey) > 0)
            {
                mIsCtrlKeyPressed = true;
            }
            else
            {
                mIsCtrlKeyPressed = false;
            }
            return mIsCtrlKeyPressed;
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // FavoriteFolderNode is checked before CategoryFolderNode. Any other context,
            // including a DeviceNode or null, leaves the double-click without effect.
            if (((DeviceNodeView)sender).DataContext != null &&
                ((DeviceNodeView)sender).DataContext is FavoriteFolderNode)
            {
                FavoriteFolderNode currentFolder = ((DeviceNodeView)sender).DataContext as FavoriteFolderNode;

                // The favorites filter takes the folder's id, while the category filter below
                // takes the folder's type.
                ApplyFilterCommand("CurrentlyOpenedFavoritesFolderId",currentFolder.FavoriteFolderID);
            }

            else
                if (((DeviceNodeView)sender).DataContext != null &&
                ((DeviceNodeView)sender).DataContext is CategoryFolderNode)
            {
                CategoryFolderNode currentCategoryFolder = ((DeviceNodeView)sender).DataContext as CategoryFolderNode;

                ApplyFilterCommand("CurrentlyOpenedCategoryFolder", currentCategoryFolder.CategoryFolderType);

            }
        }


        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DeviceNode deviceNode = e.NewValue as DeviceNode;

            // Folder nodes and null return here without touching the earlier bindings, so they
            // stay attached to the previous DeviceNode's view model.
            if (deviceNode == null)
                return;

            NodeViewModel dvm = deviceNode.DVM;

            // Each binding names the DVM as its Source instead of using the DataContext, so the
            // paths refer to NodeViewModel properties. Setting a binding runs the matching change
            // callback whenever the bound value differs from the current one.
            Binding isFavoriteBind = new Binding("IsFavorite") { Source = dvm };
            this.SetBinding(DeviceNodeView.isFavoriteProperty, isFavoriteBind);

            Binding isBusyBind = new Binding("IsBusy") { Source = dvm };
            this.SetBinding(DeviceNodeView.isBusyProperty, isBusyBind);

            Binding isSyncDeviceBind = new Binding("IsSyncDevice") { Source = dvm };
            this.SetBinding(DeviceNodeView.isSyncDeviceProperty, isSyncDeviceBind);

            Binding isConnectedBind = new Binding("IsConnected") { Source = dvm };
            this.SetBinding(DeviceNodeView.isConnectedProperty, isConnectedBind);

            // Availability is bound after connection, so isConnectedChanged runs while isAvailable
            // still holds its earlier value, which is true on first use. Drag-over is bound last
            // and sees the new availability.
            Binding isAvailableBind = new Binding("IsAvailable") { Source = dvm };
            this.SetBinding(DeviceNodeView.isAvailableProperty, isAvailableBind);

            Binding isSuccessBind = new Binding("IsSuccess") { Source = dvm };
            this.SetBinding(DeviceNodeView.isSuccessProperty, isSuccessBind);

            Binding isFailureBind = new Binding("IsFailure") { Source = dvm };
            this.SetBinding(DeviceNodeView.isFailureProperty, isFailureBind);

            Binding isDropAllowedBind = new Binding("IsDropAllowed") { Source = dvm };
            this.SetBinding(DeviceNodeView.isDropAllowedProperty, isDropAllowedBind);

            Binding isDragOverUsBind = new Binding("IsDragOverUs") { Source = dvm };
            this.SetBinding(DeviceNodeView.isDragOverUsProperty, isDragOverUsBind);
        }

        /// <summary>
        /// Sends the filter name and value to the home view model's command as a two-element object
        /// array; when App.HomeViewModel is null nothing executes, but both log lines are still
        /// written.
        /// </summary>
        private void ApplyFilterCommand(string filter, object value)
        {
            Log.WriteToLog("Enter DeviceNodeView.xaml.cs - ApplyFilterCommand()", Enum_LogEntrySeverity.LogInfo);
            if (App.HomeViewModel != null)
            {
                App.HomeViewModel.ApplyFilterCommand.Execute(new object[] { filter, value });
            }
            Log.WriteToLog("Exit  DeviceNodeView.xaml.cs - ApplyFilterCommand()", Enum_LogEntrySeverity.LogInfo);
        }

        #endregion
    }
}
