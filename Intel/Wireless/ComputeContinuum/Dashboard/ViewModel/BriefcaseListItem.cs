/*
 * List entry that pairs a briefcase with a selection flag, and mirrors that flag into the owning
 * SyncSetupViewModel's SyncBriefcases collection.
 */
using System.Collections.Generic;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    // Page->Briefcase->Item
    public class BriefcaseListItem
    {
        public BriefcaseListItem(SyncSetupViewModel vm, SyncBriefcaseViewModel bc, bool isSelected)
        {
            this.vm = vm;
            this.Briefcase = bc;
            // Sets the field directly, so an item created as selected is not added to
            // SyncBriefcases; only later changes made through IsSelected update the collection.
            this.isSelected = isSelected;
        }

        #region Properties

        public SyncBriefcaseViewModel Briefcase { get; private set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Only real changes touch the collection, so setting true twice adds the briefcase
                // once.
                if (isSelected != value)
                {
                    isSelected = value;
                    if (isSelected)
                    {
                        vm.SyncBriefcases.Add(Briefcase);
                    }
                    else
                    {
                        vm.SyncBriefcases.Remove(Briefcase);
                    }
                }
            }
        }

        #endregion

        #region Private Fields

        private bool isSelected;
        private SyncSetupViewModel vm;

        #endregion
    }
}
