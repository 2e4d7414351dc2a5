/*
 * Wraps a file-sync Briefcase and exposes one negotiate view model per briefcase item.
 */
using System.Collections.Generic;
using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class SyncBriefcaseNegotiateViewModel : ViewModelBase
    {
        private Briefcase bc;

        public SyncBriefcaseNegotiateViewModel(Briefcase bc)
        {
            this.bc = bc;
        }

        /// <summary>
        /// Builds a fresh list on every read, so each access creates new item view models in
        /// bc.Items order; an empty briefcase yields an empty list.
        /// </summary>
        public IEnumerable<SyncBriefcaseItemNegotiateViewModel> NegotiateItems
        {
            get
            {
                List<SyncBriefcaseItemNegotiateViewModel> sbindvm = 
                    new List<SyncBriefcaseItemNegotiateViewModel>();

                foreach (BriefcaseItem bci in bc.Items)
                {
                    sbindvm.Add(new SyncBriefcaseItemNegotiateViewModel(bci));
                }

                return sbindvm;
            }
        }
    }
}
