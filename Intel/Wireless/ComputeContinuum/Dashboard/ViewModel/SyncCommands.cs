namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System.Linq;
    using System.Windows.Input;
    using System.Windows;

    /// <summary>
    /// A collection of commands that are accessible from many places
    /// </summary>
    public static class SyncCommands
    {
        /// <summary>
        /// Initializes static members of the <see cref="SyncCommands"/> class.
        /// </summary>
        static SyncCommands()
        {
            // F4 is the only keyboard shortcut for StartSync; the other commands have no gestures
            // except MockSyncInvite.
            InputGestureCollection inputs = new InputGestureCollection() 
                { 
                    new KeyGesture(Key.F4)
                };
            // The command's name, here "StartSync", must stay unique and stable, because routed
            // commands are matched by instance, not by name.
            StartSync = new RoutedUICommand("start sync", "StartSync", typeof(SyncCommands), inputs);

            CancelSync = new RoutedUICommand("cancel sync", "CancelSync", typeof(SyncCommands));

            AddSyncDevice = new RoutedUICommand("add sync device", "AddSyncDevice", typeof(SyncCommands));

            RemoveSyncDevice = new RoutedUICommand("remove sync device", "RemoveSyncDevice", typeof(SyncCommands));

            CreateBriefcase = new RoutedUICommand("create briefcase", "CreateBriefcase", typeof(SyncCommands));

            DeleteBriefcase = new RoutedUICommand("delete briefcase", "DeleteBriefcase", typeof(SyncCommands));

            ManageBriefcases = new RoutedUICommand("manage briefcases", "ManageBriefcases", typeof(SyncCommands));

            ManageSyncDevice = new RoutedUICommand("manage sync device", "ManageSyncDevice", typeof(SyncCommands));

            // Alt+F12 triggers the mock invite from the keyboard. Because it is a routed command,
            // it only takes effect where a CommandBinding handles it.
            InputGestureCollection mockInvite = new InputGestureCollection()
                {
                    new KeyGesture(Key.F12, ModifierKeys.Alt)
                };

            MockSyncInvite = new RoutedUICommand("mock invite", "MockSyncInvite", typeof(SyncCommands), mockInvite);
        }

        /// <summary>
        /// Gets the start sync command that will bring up the overall Sync UI
        /// </summary>
        public static RoutedUICommand StartSync { get; private set; }

        /// <summary>
        /// Gets the cancel sync command that will cancel a sync in progress
        /// </summary>
        public static RoutedUICommand CancelSync { get; private set; }

        /// <summary>
        /// Gets the add sync device command that will add the current device to the list of selected sync devices
        /// </summary>
        public static RoutedUICommand AddSyncDevice { get; private set; }

        /// <summary>
        /// Gets the remove sync device command that will remove the current device from the list of selected sync devices
        /// </summary>
        public static RoutedUICommand RemoveSyncDevice { get; private set; }

        /// <summary>
        /// Gets the create briefcase command
        /// </summary>
        public static RoutedUICommand CreateBriefcase { get; private set; }

        /// <summary>
        /// Gets the delete briefcase command
        /// </summary>
        public static RoutedUICommand DeleteBriefcase { get; private set; }

        /// <summary>
        /// Gets the ManageBriefcases command that brings up the UI to create and delete briefcases
        /// </summary>
        public static RoutedUICommand ManageBriefcases { get; private set; }

        /// <summary>
        /// Gets the command that manages the sync settings of the current device.
        /// </summary>
        public static RoutedUICommand ManageSyncDevice { get; private set; }

        /// <summary>
        /// Gets the command to generate a mock sync invite (testing only)
        /// </summary>
        public static RoutedUICommand MockSyncInvite { get; private set; }
    }
}
