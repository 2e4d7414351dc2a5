/*
 * Makes a sync node view both a drag source and a drop target. Pressing the left button on the
 * node records a start point. Moving past the system drag distance with the button held then
 * starts a drag of the node's DataContext, as a move or, with Ctrl held, a copy. Dropping a
 * briefcase view model on a node whose DataContext is a device view model adds that briefcase to
 * the device's sync job and refreshes the device.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Interaction logic for SyncNodeView.xaml
    /// </summary>
    public partial class SyncNodeView : UserControl
    {
        /// <summary>
        /// Drag source set by the last left press. Null means moving the mouse starts no drag.
        /// </summary>
        SyncNodeView mDraggedNode = null;
        Point mStartDragPoint;
        /// <summary>
        /// Written only from QueryContinueDrag key states, and read when a drag starts to choose
        /// Copy instead of Move.
        /// </summary>
        bool mIsCtrlKeyPressed = false;

        public SyncNodeView()
        {
            InitializeComponent();
        }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press on anything that is not a SyncNodeView clears an earlier drag source, so
            // MouseMove will not start a drag.
            mDraggedNode = sender as SyncNodeView;

            if (mDraggedNode != null)
            {
                this.mStartDragPoint = e.GetPosition(null);
                // Kept from the home window, whose DragMove would otherwise take the mouse.
                e.Handled = true;
            }
        }

        private void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && mDraggedNode != null)
            {
                    Point currentDragPoint = e.GetPosition(null);
                // Either axis past its system minimum is enough. For example, moving 5 pixels
                // right and none down starts a drag when the horizontal minimum is 4.
                if ( Math.Abs(currentDragPoint.X - this.mStartDragPoint.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(currentDragPoint.Y - this.mStartDragPoint.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    DragDropEffects dde = DragDropEffects.Move;
                    if (mIsCtrlKeyPressed)
                    {
                        dde = DragDropEffects.Copy;
                    }

                    // DoDragDrop does not return until the drop finishes or is cancelled.
                    DragDrop.DoDragDrop(mDraggedNode, mDraggedNode.DataContext, dde);
                }
            }
        }

        private void ucNodeControl_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            this.IsCtrlKeyPressed(e.KeyStates);
        }

        /// <summary>
        /// Tests the Ctrl bit of the key states, stores the result in mIsCtrlKeyPressed and returns
        /// it. The caller uses only the stored field.
        /// </summary>
        private bool IsCtrlKeyPressed(DragDropKeyStates keyStates)
        {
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

        #region Drag and Drop

        /// <summary>
        /// WPF names plain-object drag data by the object's full type name, so this format matches
        /// data that is a SyncBriefcaseViewModel instance.
        /// </summary>
        private static readonly string BriefcaseDragFormatName = typeof(ViewModel.SyncBriefcaseViewModel).FullName;

        #endregion

        private void HandleManageBriefcasesExecuted(object sender, ExecutedRoutedEventArgs e)
        {

        }

        private void HandleDragEnter(object sender, DragEventArgs args)
        {
            // For briefcase data the allowed effects pass through unchanged. For other data the
            // effects are not changed here.
            if (args.Data.GetDataPresent(BriefcaseDragFormatName))
            {
                args.Effects = args.AllowedEffects;
            }

            // we handled the drag, so don't let anything else interpret the drop any further
            args.Handled = true;
        }

        private void HandleDrop(object sender, DragEventArgs args)
        {
            if (args.Data.GetDataPresent(BriefcaseDragFormatName))
            {
                object data = args.Data.GetData(BriefcaseDragFormatName);
                ViewModel.SyncBriefcaseViewModel viewModel = data as ViewModel.SyncBriefcaseViewModel;
                object item = DataContext;
                ViewModel.SyncDeviceViewModel targetDevice = item as ViewModel.SyncDeviceViewModel;
                // Only a node bound to a device view model accepts the briefcase. On other nodes
                // the drop is still marked handled but changes nothing.
                if (targetDevice != null)
                {
                    ((Intel.FileSync.SyncJob)targetDevice.SyncJob).AddBriefcase(viewModel.Briefcase);
                    targetDevice.UpdateBriefcases();
                }
            }

            // Every drop is marked handled, briefcase or not, so parent elements do not handle it
            // as well.
            args.Handled = true;
        }
    }
}
