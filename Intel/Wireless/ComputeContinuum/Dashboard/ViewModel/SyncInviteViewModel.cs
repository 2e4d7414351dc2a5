/*
 * Holds a slave sync job and a list of briefcases for a sync invitation, exposing only the
 * briefcase list, exactly as passed in.
 */
using System.Collections.Generic;
using Intel.FileSync;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class SyncInviteViewModel : ViewModelBase
    {
        private SlaveSyncJob syncJob;
        List<Briefcase> briefcases;

        public SyncInviteViewModel(SlaveSyncJob syncJob, List<Briefcase> briefcases)
        {
            this.syncJob = syncJob;
            this.briefcases = briefcases;
        }

        public List<Briefcase> Briefcases
        {
            get { return this.briefcases; }
        }
    }
}
