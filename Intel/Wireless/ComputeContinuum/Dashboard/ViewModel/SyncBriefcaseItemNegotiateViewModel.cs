using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// One folder of a briefcase offered by a connecting computer; the local folder chosen here is
    /// written straight to the briefcase item.
    /// </summary>
    public class SyncBriefcaseItemNegotiateViewModel : ViewModelBase
    {
        private BriefcaseItem item;

        public SyncBriefcaseItemNegotiateViewModel(BriefcaseItem item)
        {
            this.item = item;
        }

        public string LocalPath
        {
            get { return this.item.LocalPath; }
            set
            {
                this.item.LocalPath = value;
                OnPropertyChanged("LocalPath");
            }
        }
    }
}
