/*
 * Presents one sync briefcase to the UI: its display name, a color from a fixed palette, and its
 * items wrapped in item view models. The Briefcase may be null, in which case the name falls back
 * to the default name given at construction and both item sequences are empty. Deletion asks for
 * confirmation here, then hands this view model to the home page's SyncViewModel for removal.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    using System.Collections;
    using System.Collections.Generic;

    using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
    using System.Windows.Media;
    using Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded;
    using Intel.FileSync;
    using System.IO.IsolatedStorage;

    public class SyncBriefcaseViewModel : ViewModelBase
    {
        /*************************************************************/
        #region Public interface

        private static readonly Brush[] BriefcaseColors;
        /// <summary>
        /// Runs once for the type, so all instances share the same eight brushes from this palette.
        /// </summary>
        static SyncBriefcaseViewModel()
        {
            BrushConverter bc = new BrushConverter() ;
            BriefcaseColors = new Brush[] {
                (Brush) bc.ConvertFrom("#BBB7FF"),
                (Brush) bc.ConvertFrom("#61B8FF"),
                (Brush) bc.ConvertFrom("#FFC91F"),
                (Brush) bc.ConvertFrom("#BAF44A"),
                (Brush) bc.ConvertFrom("#0880BC"),
                (Brush) bc.ConvertFrom("#FF6F0D"),
                (Brush) bc.ConvertFrom("#65B735"),
                (Brush) bc.ConvertFrom("#9340BF"),
            };
        }

        public SyncBriefcaseViewModel(Briefcase briefcase, string defaultName, int colorIndex)
        {
            this.Briefcase = briefcase;
            this.defaultName = defaultName;
            // colorIndex is stored without a range check; Color indexes the palette with it, so it
            // must lie in 0 to 7.
            this.colorIndex = colorIndex;
        }

        #endregion //Public interface

        #region Item operations

        /// <summary>
        /// Deletes this briefcase
        /// </summary>
        public void DeleteBriefcase()
        {
            DeleteBriefcaseConfirmContent bdcc = new DeleteBriefcaseConfirmContent();
            bdcc.DataContext = this;
            BaseDialog bd = new BaseDialog("Confirm Delete", DialogButtonType.Ok, DialogButtonType.Cancel, DialogButtonType.NONE, bdcc);


            // The confirm content's DataContext is this view model; ShowDialog blocks until the
            // user answers.
            bd.ShowDialog();

            // If user clicked ok
            if (bd.DialogResult == DialogButtonType.Ok)
            {
                // Removal is delegated to the application's SyncViewModel, passing this wrapper
                // rather than the core Briefcase.
                App.HomeViewModel.SyncViewModel.DeleteBriefcase(this);
            }


        }

        #endregion

        /*************************************************************/
        #region Properties

        /// <summary>
        /// Reference to a core briefcase object
        /// </summary>
        public Briefcase Briefcase
        {
            get;
            set;
        }

        /// <summary>
        /// Friendly name, if one has been chosen for our briefcase
        /// this property is used to retrieve that value
        /// </summary>
        public string Name
        {
            get 
            {
                return (Briefcase == null) ? 
                    defaultName :
                    Briefcase.Name;
            }
        }

        public Brush Color
        {
            get 
            {
                return BriefcaseColors[colorIndex];
            }
        }

        #endregion //Properties

        #region Updates and binding

        /// <summary>
        /// Should be called when the name is changed on the briefcase,
        /// and ensures the update ripples to controls
        /// </summary>
        public void UpdateName()
        {
            // Name has no setter and is computed from Briefcase, so a rename must be announced
            // through this call for bound controls to refresh.
            OnPropertyChanged("Name");
        }

        #endregion

        #region Collection returns

        /// <summary>
        /// Returns the briefcase items for this briefcase
        /// </summary>
        public IEnumerable<SyncBriefcaseItemViewModel> BriefcaseItems
        {
            get 
            {
                // Lazy iterator: items are read from Briefcase when enumerated, and each
                // enumeration creates fresh item view models.
                if (Briefcase != null)
                {
                    foreach (BriefcaseItem item in Briefcase.Items)
                    {
                        yield return new SyncBriefcaseItemViewModel(item.LocalPath, item.IsFolder);
                    }
                }
            }
        }

        public IEnumerable<SyncBriefcaseItemNegotiateViewModel> NegotiateItems
        {
            get
            {
                // Unlike BriefcaseItems, this builds a complete new list on every get.
                List<SyncBriefcaseItemNegotiateViewModel> result = new List<SyncBriefcaseItemNegotiateViewModel>();
                 
                if (Briefcase != null)
                {
                    foreach (var item in this.Briefcase.Items)
                    {
                        result.Add(new SyncBriefcaseItemNegotiateViewModel(item));
                    }
                }

                return result;
            }
        }

        #endregion //Collection returns

        private string defaultName;
        private int colorIndex;
    }
}
