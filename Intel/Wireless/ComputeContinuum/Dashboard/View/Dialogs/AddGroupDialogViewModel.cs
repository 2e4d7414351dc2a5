namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// ViewModel for AddGroupDialog
    /// </summary>
    public class AddGroupDialogViewModel
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public AddGroupDialogViewModel()
        {
        }
    }
}
