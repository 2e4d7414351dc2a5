/*
 * Drives the file transfer dialog for one remote node. It subscribes to that node's
 * FileTransferService events and turns start, progress, finish, cancel and error notices into a
 * TransferStatus and a set of counters. It then raises property-change notifications so the bound
 * view recomputes its text, brushes and visibility from those few fields. RemoteDVM must be set
 * before StartFileTransferBusiness, because setting it hooks the events and fixes the transfer
 * direction; StartFileTransferBusiness then starts a send or a receive. Each set of TransferStatus
 * that leaves InProgress starts a disconnect of the FileSharing service on a thread-pool thread.
 * Closing asks for confirmation, cancels a running transfer, unhooks the events and closes the
 * dialog on the view's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Input;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.Service;
using Intel.Wireless.ComputeContinuum.Dashboard.TestForms;
using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Application = System.Windows.Application;


namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// Signature of CloseViewEvent: no arguments and no return value.
    /// </summary>
    public delegate void CloseViewDelegate();

    /// <summary>
    /// Implements IServiceViewModel so the service layer can report a disconnect through
    /// ServiceDisconnected. Displayed values are computed on read from the status fields below, so
    /// a state change means updating a field and then calling DoUpdateUI.
    /// </summary>
    public class FileTransferViewModel : ViewModelBase, IServiceViewModel
    {
        #region ENUMERATIONS
        /// <summary>
        /// Only InProgress counts as running; the other three are end states that start the
        /// disconnect in the TransferStatus setter. OperationCancelled treats Completed with
        /// PercentComplete at or below 99.99 as a cancellation.
        /// </summary>
        public enum TransferStatusEnum { InProgress, Cancelled, Completed, Error }

        #endregion ENUMERATIONS


        #region EVENTS

        /// <summary>
        /// Raised synchronously from the TransferStatus setter when the close-when-done setting is
        /// on and the new state is neither Error nor judged cancelled.
        /// </summary>
        public event CloseViewDelegate CloseViewEvent;
        #endregion EVENTS

        #region DATA MEMBERS

        /// <summary>
        /// Backing fields for the commands, each created on the first read of its property and
        /// reused after that.
        /// </summary>
        private RelayCommand mCloseCommand;
        private RelayCommand mToggleFavoriteCommand;
        private RelayCommand mOpenDownloadsFolderCommand;
        /// <summary>
        /// Remote node whose FileTransferService is the event source. It is null until RemoteDVM is
        /// set, and several getters and the close path dereference it without a check.
        /// </summary>
        private NodeViewModel mRemoteDVM;
        /// <summary>
        /// Written directly, bypassing the setter, only when resetting for a new node, so that
        /// reset raises no disconnect and no close.
        /// </summary>
        private TransferStatusEnum mTransferStatus = TransferStatusEnum.InProgress;
        /// <summary>
        /// Copied from FileTransferService.IsInitiator when RemoteDVM is set. True means this side
        /// sends, which selects the sending texts and swaps SenderNode and ReceiverNode.
        /// </summary>
        private bool mIsInitiator =  false;
        /// <summary>
        /// Set by the Error event or by ServiceDisconnected; TransferStatusString reads it only
        /// while the status is Error.
        /// </summary>
        private FileTransferService.ErrorEventArgs.FileTransferErrorCode mErrorReasonCode;
        // Added the following to save Error EventArgs
        private FileTransferService.ErrorEventArgs mErrorEventArgs = null;
        /// <summary>
        /// Whole-number percentage of bytes, normally 0 to 100; a value at or below 0 keeps the
        /// progress bar indeterminate.
        /// </summary>
        private double mPercentComplete = 0.0;
        /// <summary>
        /// Taken from the latest Progress event; a total of 0 means no progress has arrived yet,
        /// and the status text then shows the initializing message.
        /// </summary>
        private int mTotalFilesToProcess = 0;
        private int mTotalFilesProcessedSoFar = 0;
        /// <summary>
        /// Holds the disconnect lambda that the TransferStatus setter starts with BeginInvoke.
        /// </summary>
        private MethodInvoker simpleDelegate;
        Thread simpleThread;

        /// <summary>
        /// Used as owner of the cancel prompt and for its Dispatcher when closing.
        /// </summary>
        private FileTransferView mFileTransferView;
        #endregion DATA MEMBERS

        /// <summary>
        /// Only stores the view; no events are hooked until RemoteDVM is set.
        /// </summary>
        public FileTransferViewModel(FileTransferView view)
        {
            mFileTransferView = view;
        }

        /// <summary>
        /// Adds or removes all six handlers together. Removal matches the handlers added earlier
        /// because delegates built from the same instance method and target compare equal, even
        /// though each call creates new delegate objects.
        /// </summary>
        private void FileTransferEventHooks(FileTransferService fts, bool hookup)
        {
            TCF.Log("FileTransferViewModel.FileTransferEventHooks - hookup [{0}]", hookup);
            if (hookup)
            {
                fts.TransferStarted += new FileTransferService.TransferStartedEventHandler(FileTransferService_TransferStarted);
                fts.TransferFinished += new FileTransferService.TransferFinishedEventHandler(FileTransferService_TransferFinished);
                fts.TransferCancelled += new FileTransferService.TransferCancelledEventHandler(FileTransferService_TransferCancelled);
                fts.Progress += new FileTransferService.ProgressEventHandler(FileTransferService_Progress);
                fts.Error += new FileTransferService.ErrorEventHandler(FileTransferService_Error);
                fts.Log += new LogEventHandler(FileTransferService_Log);
            }
            else
            {
                fts.TransferStarted -= new FileTransferService.TransferStartedEventHandler(FileTransferService_TransferStarted);
                fts.TransferFinished -= new FileTransferService.TransferFinishedEventHandler(FileTransferService_TransferFinished);
                fts.TransferCancelled -= new FileTransferService.TransferCancelledEventHandler(FileTransferService_TransferCancelled);
                fts.Progress -= new FileTransferService.ProgressEventHandler(FileTransferService_Progress);
                fts.Error -= new FileTransferService.ErrorEventHandler(FileTransferService_Error);
                fts.Log -= new LogEventHandler(FileTransferService_Log);
            }
        }

        /// <summary>
        /// Passes the service's log text to TCF unchanged.
        /// </summary>
        void FileTransferService_Log(object sender, LogEventArgs e)
        {
            TCF.Log(e.text);
        }

        /// <summary>
        /// Logs the error to both logs, keeps a copy of its reason and text for later display, then
        /// sets Error through the setter, which refreshes the UI and starts the disconnect.
        /// </summary>
        void FileTransferService_Error(object sender, FileTransferService.ErrorEventArgs e)
        {
            TCF.Log("Transfer ERROR event received in FileTransferViewModel");
            TCF.Log("Transfer error: {0} - {1}", e.ErrorReason, e.ErrorText);
            Log.WriteToLog("FileTransferViewModel is notified by FileTransferService that there is an ERROR occured in FileTransferService.", MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);
            String strErrorMsg = String.Format("  FileTransferService ErrorReason: {0} - ErrorText: {1}", e.ErrorReason, e.ErrorText);
            Log.WriteToLog(strErrorMsg, MiniDashboardLib.Enum_LogEntrySeverity.LogInfo);

            // Stored before the status changes because the setter's DoUpdateUI at once reads these
            // fields for TransferStatusString.
            mErrorReasonCode = e.ErrorReason;
            mErrorEventArgs = new FileTransferService.ErrorEventArgs(e.ErrorReason, e.ErrorText);
            this.TransferStatus = TransferStatusEnum.Error;
            
        }

        void FileTransferService_Progress(object sender, FileTransferService.ProgressEventArgs e)
        {
            // The file counts are set before PercentComplete, because assigning PercentComplete
            // triggers the UI refresh that reads them.
            mTotalFilesToProcess = (int)e.info.TotalFilesInPackage;
            mTotalFilesProcessedSoFar = (int)e.info.IncrementalFilesInPackage;
            // Floored byte ratio: 3,500 of 10,000 bytes gives 35; 9,999 of 10,000 gives 99.99,
            // which floors to 99.
            this.PercentComplete = Math.Floor(((double)e.info.IncrementalBytesInPackage / (double)e.info.TotalBytesInPackage) * 100);
        }

        /// <summary>
        /// Moves the status to Cancelled, which starts the disconnect; CloseViewEvent is not raised
        /// for this state.
        /// </summary>
        void FileTransferService_TransferCancelled(object sender, EventArgs e)
        {
            TCF.Log("Transfer CANCELLED event received in FileTransferViewModel");
            Log.WriteToLog("Transfer CANCELLED event received in FileTransferViewModel", Enum_LogEntrySeverity.LogInfo);
            this.TransferStatus = TransferStatusEnum.Cancelled;
        }

        /// <summary>
        /// Sets Completed; whether the UI shows success depends on PercentComplete having passed
        /// 99.99 (see OperationCancelled).
        /// </summary>
        void FileTransferService_TransferFinished(object sender, EventArgs e)
        {
            TCF.Log("Transfer FINISHED event received in FileTransferViewModel");
            Log.WriteToLog("Transfer FINISHED event received in FileTransferViewModel", Enum_LogEntrySeverity.LogInfo);
            this.TransferStatus = TransferStatusEnum.Completed;
        }

        /// <summary>
        /// Only logs, because the status is already InProgress from construction or from the
        /// RemoteDVM reset.
        /// </summary>
        void FileTransferService_TransferStarted(object sender, EventArgs e)
        {
            TCF.Log("Transfer STARTED event received in FileTransferViewModel");
            Log.WriteToLog("Transfer STARTED event received in FileTransferViewModel", Enum_LogEntrySeverity.LogInfo);
        }

        /// <summary>
        /// Unhooks the handlers from the current node's service and clears the TCF service
        /// registered by StartFileTransferBusiness. It needs RemoteDVM to be set; ExecuteClose
        /// calls it before closing the dialog.
        /// </summary>
        public void Cleanup()
        {
            TCF.Log("Enter: FileTransferViewModel.Cleanup");

            FileTransferEventHooks(mRemoteDVM.FileTransferService, false);
            TCF.RemoveService();

            TCF.Log("Exit:  FileTransferViewModel.Cleanup");
        }

        #region PROPERTIES

        public bool IsInvitor { get; set; }

        // DVM
        public NodeViewModel RemoteDVM
        {
            get { return this.mRemoteDVM; }
            // Switching nodes first detaches from the old service. Setting Completed through the
            // setter refreshes the UI, may raise CloseViewEvent and starts a disconnect of the old
            // node, all before the old node's handlers are removed. The new value's service is
            // hooked with no null check, so the value must carry a FileTransferService.
            set
            {
                TCF.Log("Enter: FileTransferViewModel.DVM (Set)");

                // clean up previous node
                if (mRemoteDVM != null && mRemoteDVM.FileTransferService != null)        // unit testing -- first time through, there is no RemoteDVM
                { 
                    this.TransferStatus = TransferStatusEnum.Completed;      // to avoid getting the more-than-one done events
                    FileTransferEventHooks(mRemoteDVM.FileTransferService, false);
                    // Written to the fields, not the properties, so the reset causes no second
                    // transition or refresh; the one DoUpdateUI after the new node is hooked
                    // covers it.
                    this.mTransferStatus = TransferStatusEnum.InProgress;
                    this.mPercentComplete = 0.0;
                    this.mTotalFilesToProcess = 0;
                    this.mTotalFilesProcessedSoFar = 0;
                }
                this.mRemoteDVM = value;
                FileTransferEventHooks(mRemoteDVM.FileTransferService, true);
                // Read after hooking; the refresh below then builds the header and node text for
                // the new direction.
                this.mIsInitiator = mRemoteDVM.FileTransferService.IsInitiator;
                this.DoUpdateUI();

                TCF.Log("Exit:  FileTransferViewModel.DVM (Set)");
            }
        }
        /// <summary>
        /// Only a running transfer becomes an error; a finished, failed or cancelled one ignores
        /// the disconnect. The reason is set before the status so the error text reports the remote
        /// device as gone. The argument is not read.
        /// </summary>
        public void ServiceDisconnected(NodeViewModel disconnectedDevice)
        {
            if (this.TransferStatus == TransferStatusEnum.InProgress)
            {
                Log.WriteToLog("File Transfer - Inside ServiceDisconnected() - Reason: RemoteDeviceDisconnected", Enum_LogEntrySeverity.LogInfo);
                mErrorReasonCode = FileTransferService.ErrorEventArgs.FileTransferErrorCode.RemoteDeviceDisconnected;
                this.TransferStatus = TransferStatusEnum.Error;
            }
        }

        /// <summary>
        /// The local device when this side initiated; otherwise a new DeviceNode wrapped around the
        /// remote view model, built again on every read.
        /// </summary>
        public Node SenderNode 
        {
            get 
            {
                if (this.mIsInitiator)
                    return App.DataStore.LocalDeviceNode;
                else
                    return new DeviceNode(this.mRemoteDVM);
            }
        }

        /// <summary>
        /// Mirror of SenderNode: the local device when this side receives.
        /// </summary>
        public Node ReceiverNode 
        {
            get
            {
                if (!this.mIsInitiator)
                    return App.DataStore.LocalDeviceNode;
                else
                    return new DeviceNode(this.mRemoteDVM);
            }
        }
        public Node RemoteNode     // because the Device node is not initialized to bind to other Device node
        {
            get
            {
                // Builds a fresh NodeViewModel from the remote Device on each read, so hiding its
                // device name does not change mRemoteDVM or other bindings to it.
                NodeViewModel remoteDevice = new NodeViewModel(mRemoteDVM.Device);
                Node OldRemoteNode = new DeviceNode(remoteDevice);
                OldRemoteNode.DVM.ShowDeviceName = false;
                return OldRemoteNode;
            }
            
        }

        /// <summary>
        /// The setter refreshes every bound property, not just this one, so each Progress event
        /// also updates the status text and counts.
        /// </summary>
        public double PercentComplete
        {
            get
            {
                return mPercentComplete;
            }
            set
            {
                mPercentComplete = value;
                this.DoUpdateUI();
            }
        }

        /// <summary>
        /// Cancel while running and Close after any end state, both taken from application
        /// resources.
        /// </summary>
        public string CancelCloseBtnText
        {
            get
            {
                if (this.mTransferStatus == TransferStatusEnum.InProgress)
                {
                    return (string)Application.Current.FindResource("Dlg_FileTransfer_Cancel");
                }
                else
                {
                    return (string)Application.Current.FindResource("Dlg_FileTransfer_Close");
                }
            }
        }

        /// <summary>
        /// Read and written directly in the application settings, so every transfer dialog shares
        /// the same value.
        /// </summary>
        public bool CloseWhenCompletedChecked
        {
            get
            {
                return Intel.Wireless.ComputeContinuum.Dashboard.Properties.Settings.Default.CloseFileTransferViewWhenDone;
            }
            set
            {
                Intel.Wireless.ComputeContinuum.Dashboard.Properties.Settings.Default.CloseFileTransferViewWhenDone = value;
                this.DoUpdateUI();
            }
        }

        /// <summary>
        /// Stays indeterminate until a Progress event yields at least 1 percent; 0.4 percent floors
        /// to 0 and keeps it indeterminate.
        /// </summary>
        public bool ProgressBarIndeterminate
        {
            get
            {
                return this.PercentComplete <= 0;
            }
        }

        /// <summary>
        /// Hidden after an error or anything OperationCancelled counts as cancelled, including a
        /// Completed transfer that stopped short.
        /// </summary>
        public Visibility ProgressBarVisibility
        {
            get
            {
                if (OperationCancelled() || this.mTransferStatus == TransferStatusEnum.Error)
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Direction text for the header; the device name shown next to it comes from
        /// HeaderDeviceNameString.
        /// </summary>
        public String HeaderString
        {
            get
            {
                if (this.mIsInitiator)
                {
                    return (String)Application.Current.FindResource("Dlg_FileTransfer_SendingFilesTo");
                }
                else
                {
                    return (String)Application.Current.FindResource("Dlg_FileTransfer_ReceivingFilesFrom");
                }
            }
        }

        /// <summary>
        /// Always names the other side: the receiver when sending and the sender when receiving, so
        /// both branches end in a DeviceNode for mRemoteDVM.
        /// </summary>
        public String HeaderDeviceNameString
        {
            get
            {
                if (this.mIsInitiator)
                {
                    return this.ReceiverNode.DisplayName;
                }
                else
                {
                    return this.SenderNode.DisplayName;
                }
            }

        }

        /// <summary>
        /// Checks in a fixed order: cancelled, completed, error, no progress yet, then the file
        /// counter. Cancelled must come first so that a Completed state with PercentComplete at or
        /// below 99.99 reports as cancelled rather than as finished.
        /// </summary>
        public String TransferStatusString
        {
            get
            {
                if (this.mIsInitiator)
                {
                    if (OperationCancelled())
                    {
                        return (String)Application.Current.FindResource("Dlg_FileTransfer_OperationCancelled");
                    }
                    if (this.mTransferStatus == TransferStatusEnum.Completed)
                    {
                        String theInitString = String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_AllFilesSent"), this.mTotalFilesToProcess);
                        Log.WriteToLog("About to update TransferStatusString on COMPLETED status: " + theInitString, Enum_LogEntrySeverity.LogInfo);
                        return theInitString;
                    }
                    if (this.mTransferStatus == TransferStatusEnum.Error)
                    {
                        if (mErrorReasonCode == FileTransferService.ErrorEventArgs.FileTransferErrorCode.RemoteDeviceDisconnected)
                        {
                            Log.WriteToLog("About to update TransferStatusString on ERROR - RemoteDeviceDisconnected status", Enum_LogEntrySeverity.LogInfo);
                            return (String)Application.Current.FindResource("Dlg_FileTransfer_ErrorMsg_RemoteDeviceDisconnected");
                        }
                        else
                        {
                            Log.WriteToLog("About to update TransferStatusString on UNKNOWN ERROR status", Enum_LogEntrySeverity.LogInfo);
                            return (String)Application.Current.FindResource("Dlg_FileTransfer_ErrorMsg_UnknownError");
                        }
                    }
                    if (mTotalFilesToProcess == 0)
                    {
                        return (String)Application.Current.FindResource("Dlg_FileTransfer_Initializing");
                    }
                    // Once every file is counted, the shown number is capped at the total;
                    // otherwise the file in flight is shown as one past the processed count. With
                    // 2 of 5 processed the format gets 3 and 5; with 5 of 5 it gets 5 and 5.
                    if (mTotalFilesProcessedSoFar >= mTotalFilesToProcess)
                    {
                        String theString = String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_SendingFiles"), mTotalFilesToProcess, mTotalFilesToProcess);
                        Log.WriteToLog("About to update TransferStatusString with (mTotalFilesProcessedSoFar >= mTotalFilesToProcess) case. mTotalFilesProcessedSoFar = " + mTotalFilesProcessedSoFar.ToString(), Enum_LogEntrySeverity.LogInfo);
                        return theString;
                    }
                    else
                    {
                        int tempFileCountValue = mTotalFilesProcessedSoFar + 1;
                        String theString = String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_SendingFiles"), tempFileCountValue, mTotalFilesToProcess);
                        Log.WriteToLog("About to update TransferStatusString with (mTotalFilesProcessedSoFar < mTotalFilesToProcess) case. mTotalFilesProcessedSoFar = "  + mTotalFilesProcessedSoFar.ToString(), Enum_LogEntrySeverity.LogInfo);
                        return theString;
                    }
                }
                else
                {
                    // The following are for Receiver
                    if (OperationCancelled())
                    {
                        return (String)Application.Current.FindResource("Dlg_FileTransfer_OperationCancelled");
                    }
                    if (this.mTransferStatus == TransferStatusEnum.Completed)
                    {
                        Log.WriteToLog("About to update TransferStatusString on COMPLETED status", Enum_LogEntrySeverity.LogInfo);
                        return String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_AllFilesCopied"), this.mTotalFilesToProcess);
                    }
                    if (this.mTransferStatus == TransferStatusEnum.Error)
                    {
                        if (mErrorReasonCode == FileTransferService.ErrorEventArgs.FileTransferErrorCode.RemoteDeviceDisconnected)
                        {
                            return (String)Application.Current.FindResource("Dlg_FileTransfer_ErrorMsg_RemoteDeviceDisconnected");
                        }
                        else if (mErrorReasonCode == FileTransferService.ErrorEventArgs.FileTransferErrorCode.ReceiveFolderTooSmall)   // This happens when DownLoad Folder location is changed
                        {
                            Log.WriteToLog("About to show ReceiveFolderTooSmall error dialog.", Enum_LogEntrySeverity.LogInfo);
                            // Shows the service's own error text instead of a resource string,
                            // taken from the copy saved in the Error handler.
                            return this.mErrorEventArgs.ErrorText;
                        }
                        else
                        {
                            return (String)Application.Current.FindResource("Dlg_FileTransfer_ErrorMsg_UnknownError");
                        }
                    }
                    if (mTotalFilesToProcess == 0)
                    {
                        return (String)Application.Current.FindResource("Dlg_FileTransfer_Initializing");
                    }
                    // Same capping as on the sending side, using the copying message: 0 of 4
                    // processed shows 1 and 4.
                    if (mTotalFilesProcessedSoFar >= mTotalFilesToProcess)
                    {
                        return String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_CopyingFiles"), mTotalFilesToProcess, mTotalFilesToProcess);
                    }
                    else
                    {
                        return String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_CopyingFiles"), (mTotalFilesProcessedSoFar + 1), mTotalFilesToProcess);
                    }
                }
            }
        }

        /// <summary>
        /// Orange-red for errors and cancellations and white otherwise, the same test that hides
        /// the progress bar.
        /// </summary>
        public Brush TransferStatusForeground
        {
            get
            {
                if (OperationCancelled() || this.TransferStatus == TransferStatusEnum.Error)
                {
                    return Brushes.OrangeRed;
                }
                else
                {
                    return Brushes.White;
                }
            }

        }
        /// <summary>
        /// Ellipsis while running, period after any end state.
        /// </summary>
        public String TransferStatusSuffixString
        {
            get
            {
                if (this.mTransferStatus == TransferStatusEnum.InProgress)
                {
                    return (String)Application.Current.FindResource("Dlg_FileTransfer_Ellipsis");
                }
                else
                {
                    return (String)Application.Current.FindResource("Dlg_FileTransfer_Period");
                }
            }
        }

        /// <summary>
        /// The close-when-done checkbox appears only while the transfer runs.
        /// </summary>
        public Visibility CloseWhenCompletedVisibility
        {
            get
            {
                if (this.mTransferStatus == TransferStatusEnum.InProgress)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visible only on the receiving side, after a finish that is not judged cancelled, or
        /// while receiving once the file total is known.
        /// </summary>
        public Visibility DownloadsLinkVisiblity
        {
            get
            {
                if ((this.mIsInitiator) ||
                    (OperationCancelled()) ||
                    (this.mTransferStatus == TransferStatusEnum.Error) ||
                    ((this.mTransferStatus == TransferStatusEnum.InProgress) &&
                     (this.mTotalFilesToProcess == 0)))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reads the remote node live each time, which is why ExecuteToggleFavorite refreshes the
        /// UI after toggling.
        /// </summary>
        public bool IsFavorite
        {
            get
            {
                return this.mRemoteDVM.IsFavorite;
            }
        }

        public bool IsNotFavorite
        {
            get
            {
                return !this.mRemoteDVM.IsFavorite;
            }
        }

        /// <summary>
        /// The tooltip text is formatted with the remote node's display name, so it changes when
        /// RemoteDVM is replaced.
        /// </summary>
        public String AddFavoriteTooltip
        {
            get
            {
                return String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_Tooltip_AddFavorite"), this.mRemoteDVM.DisplayName);
            }
        }

        public String RemoveFavoriteTooltip
        {
            get
            {
                return String.Format((String)Application.Current.FindResource("Dlg_FileTransfer_Tooltip_RemoveFavorite"), this.mRemoteDVM.DisplayName);
            }
        }

        /// <summary>
        /// Runs in a fixed order: store the value, refresh the UI, possibly raise CloseViewEvent,
        /// then start the disconnect for any end state. The close test does not check for
        /// InProgress, so any set that passes the cancel, error and setting tests raises the event.
        /// </summary>
        public TransferStatusEnum TransferStatus
        {
            get { return this.mTransferStatus;  }
            set
            {
                mTransferStatus = value;
                Log.WriteToLog("FileTransferViewModel.cs - About to call UpdateUI().", Enum_LogEntrySeverity.LogInfo);
                this.DoUpdateUI();
                if (!OperationCancelled() &&
                    this.mTransferStatus != TransferStatusEnum.Error &&
                    CloseWhenCompletedChecked)
                {
                    if (this.CloseViewEvent != null)
                    {
                        Log.WriteToLog("File Transfer - CloseViewEvent()", Enum_LogEntrySeverity.LogInfo);
                        this.CloseViewEvent();
                    }
                }
                if (this.mTransferStatus != TransferStatusEnum.InProgress)
                {
                    TCF.Log("Transfering status is {0}. Therefore, about to call App.ServiceController.Disconnect().", this.mTransferStatus);
                    Log.WriteToLog(String.Format("File Transfer - FileTransferViewModel.cs - About to call App.ServiceController.Disconnect() because Transfering status is {0}.", this.mTransferStatus), Enum_LogEntrySeverity.LogInfo);
                    // Copied to a local so the lambda disconnects the node current now, even if
                    // RemoteDVM is replaced before the delegate runs.
                    NodeViewModel nodeToDisconnect = this.mRemoteDVM;
                    simpleDelegate = () => { App.ServiceController.Disconnect(nodeToDisconnect, Enum_ServiceType.FileSharing); };
                    // BeginInvoke on the delegate runs the disconnect on a thread-pool thread, so
                    // the setter and the event handler that called it return without waiting.
                    simpleDelegate.BeginInvoke(null, null);
                    Log.WriteToLog(String.Format("File Transfer - FileTransferViewModel.cs - Complete call App.ServiceController.Disconnect() because Transfering status is {0}.", this.mTransferStatus), Enum_LogEntrySeverity.LogInfo);
                }
            }
        }

        #endregion PROPERTIES

        #region COMMANDS

        /// <summary>
        /// Created on first read; the command parameter is ignored, as in the other two commands.
        /// </summary>
        public ICommand CloseCommand  
        {  
            get  
            {  
                if (mCloseCommand == null)
                {
                    mCloseCommand = new RelayCommand((x) => ExecuteClose());
                }
                return mCloseCommand;  
            }  
        }

        public ICommand ToggleFavoriteCommand
        {
            get
            {
                if (mToggleFavoriteCommand == null)
                {
                    mToggleFavoriteCommand = new RelayCommand((x) => ExecuteToggleFavorite());
                }
                return mToggleFavoriteCommand;
            }
        }

        public ICommand OpenDownloadsFolderCommand
        {
            get
            {
                if (mOpenDownloadsFolderCommand == null)
                {
                    mOpenDownloadsFolderCommand = new RelayCommand((x) => ExecuteOpenDownloadsFolder());
                }
                return mOpenDownloadsFolderCommand;
            }
        }

        #endregion COMMANDS
        #region COMMAND SPECIFIC METHODS

        /// <summary>
        /// Returns early when the user declines. Otherwise the cancel, cleanup and dialog close are
        /// queued on the view's dispatcher, so they run on the UI thread after this handler
        /// returns.
        /// </summary>
        private void ExecuteClose()
        {
            if (false == this.GetClosingConfirmation())
            {
                return;
            }
            
           
            // If Sending or Receiving, "Cancel"
            // Else "Close" 
            this.mFileTransferView.Dispatcher.BeginInvoke(new MethodInvoker(() =>
            {
                // The status is read inside the queued work, so a transfer that ended in the
                // meantime is closed without a cancel call.
                if (this.mTransferStatus == TransferStatusEnum.InProgress)
                {
                    this.mRemoteDVM.FileTransferService.Cancel();
                }

                this.Cleanup();
                Utilities.CloseServiceDialog(Enum_ServiceType.FileSharing, mFileTransferView);
            
             }
             ));
        }

        /// <summary>
        /// Uses the node's own toggle command, then refreshes so IsFavorite, IsNotFavorite and the
        /// tooltips are read again.
        /// </summary>
        private void ExecuteToggleFavorite()
        {
            this.mRemoteDVM.ToggleFavoriteSettingCommand.Execute(null);
            this.DoUpdateUI();
        }

        private void ExecuteOpenDownloadsFolder()
        {
            // Opens Explorer on the configured download folder, the same folder StartReceive is
            // given.
            System.Diagnostics.Process.Start("explorer.exe", App.DB.DownloadFolder);
        }
        #endregion COMMAND SPECIFIC METHODS
        #region METHODS
        /// <summary>
        /// Returns silently without a node or service. It registers the service with TCF, which
        /// Cleanup later removes, then sends when this side initiated or receives into the download
        /// folder.
        /// </summary>
        public void StartFileTransferBusiness()
        {
            if (this.mRemoteDVM == null || mRemoteDVM.FileTransferService == null)
                return;

            TCF.Log("Enter: FileTransferViewModel.StartFileTransferBusiness");

            TCF.SetService(this.mRemoteDVM.FileTransferService);

            if (this.mRemoteDVM.FileTransferService.IsInitiator)  // We are the initiators(host)
            {
                TCF.Log("calling FileTransferService.StartSend");
                this.mRemoteDVM.FileTransferService.StartSend();
            }
            else
            {
                TCF.Log("calling FileTransferService.StartReceive");

                string receiveToDir = App.DB.DownloadFolder;

                // An empty or missing download folder writes a log entry. No receive is
                // started and the status becomes Error.
                if (System.IO.Directory.Exists(receiveToDir))
                {
                    this.mRemoteDVM.FileTransferService.StartReceive(receiveToDir);
                }
                else if (receiveToDir == String.Empty)
                {
                    TCF.Log("Error: FileTransferViewModel.StartFileTransferBusiness - receive folder not set");
                    this.TransferStatus = TransferStatusEnum.Error;
                }
                else
                {
                    TCF.Log("Error: FileTransferViewModel.StartFileTransferBusiness - receive folder ({0}) doesn't exist", receiveToDir);
                    this.TransferStatus = TransferStatusEnum.Error;
                }
            }
            TCF.Log("Exit:  FileTransferViewModel.StartFileTransferBusiness");
        }

        /// <summary>
        /// Returns false only if a transfer is in progress and the user declines to cancel it.
        /// </summary>
        private bool GetClosingConfirmation()
        {
            // The prompt appears only while running with the FileSharing socket still connected;
            // once the socket is down, closing goes ahead with no question.
            if (TransferStatus == TransferStatusEnum.InProgress && 
                RemoteDVM.Device.IsServiceSocketConnected(Enum_ServiceType.FileSharing))
            {
                Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs.MessageBoxView.ShowMessageBox(mFileTransferView, MessageBoxButton.YesNo,
                    (String)Application.Current.FindResource("Dlg_FileTransfer_PromptCancelHeader"),
                    (String)Application.Current.FindResource("Dlg_FileTransfer_PromptCancelMessage"),
                    null, null, DontShowThisMessageAgainEnum.None, true);
                
                // The answer is read from a static on MessageBoxView after ShowMessageBox returns;
                // any answer other than Yes keeps the dialog open.
                if (MessageBoxView.Result != MessageBoxResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Raises change notifications for every bound property. Most are computed getters with no
        /// backing field, so these calls are how the view learns of new values, and a new bound
        /// property needs a line here.
        /// </summary>
        private void DoUpdateUI()
        {
            this.OnPropertyChanged("TransferStatusForeground");
            this.OnPropertyChanged("TransferStatusString");
            this.OnPropertyChanged("TransferStatusSuffixString");
            this.OnPropertyChanged("DownloadsLinkVisiblity");
            this.OnPropertyChanged("SenderNode");
            this.OnPropertyChanged("PercentComplete");
            this.OnPropertyChanged("ProgressBarVisibility");
            this.OnPropertyChanged("ProgressBarIndeterminate");
            this.OnPropertyChanged("AddFavoriteTooltip");
            this.OnPropertyChanged("RemoveFavoriteTooltip");
            this.OnPropertyChanged("ReceiverNode");
            this.OnPropertyChanged("HeaderString");
            this.OnPropertyChanged("HeaderDeviceNameString");
            this.OnPropertyChanged("RemoteNode");
            this.OnPropertyChanged("IsFavorite");
            this.OnPropertyChanged("IsNotFavorite");
            this.OnPropertyChanged("CancelCloseBtnText");
            this.OnPropertyChanged("CloseWhenCompletedChecked");
            this.OnPropertyChanged("CloseWhenCompletedVisibility");
        }
        /// <summary>
        /// A floored percentage reaches 100 only when every byte is counted, so Completed below
        /// that counts as cancelled. With 9,999 of 10,000 bytes the value floors to 99 and
        /// Completed reads as cancelled; with no Progress event at all it stays 0 with the same
        /// result.
        /// </summary>
        private bool OperationCancelled()
        {
            if (this.mTransferStatus == TransferStatusEnum.Cancelled ||
                (this.mTransferStatus == TransferStatusEnum.Completed && this.mPercentComplete <= 99.99))    // PercentComplete is not 100 - something wrong happened in the middle
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion METHODS
    }  // class FileTransferViewModel : ViewModelBase
}  // namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
