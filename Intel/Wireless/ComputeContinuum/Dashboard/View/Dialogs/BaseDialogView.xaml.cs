/*
 * Shared dialog window with a title, up to three configurable buttons and a content area holding
 * an IDialogContents. Each button runs a lazily created RelayCommand that closes the dialog only
 * when the button is enabled and the content's matching IsBtnValid check passes; the chosen button
 * type is stored in DialogResult. Closing goes through a hide animation: HideWindow switches to
 * HideState, and the Completed handler hooked up on load calls Close. After rendering, the content
 * can ask for the first button to start disabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Windows.Media.Animation;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    /// <summary>
    /// Interaction logic for BaseDialogView.xaml
    /// </summary>
    public partial class BaseDialog : Window
    {
        /// <summary>
        /// These types set each button's label and become DialogResult when that button closes the
        /// dialog.
        /// </summary>
        private DialogButtonType _button1Type;
        private DialogButtonType _button2Type;
        private DialogButtonType _button3Type;

        //The DialogButtonType value returned depends on what button is clicked
        private DialogButtonType _dialogResult;

        //Event handler of custom buttons
        private RelayCommand _button1Command;
        private RelayCommand _button2Command;
        private RelayCommand _button3Command;


        #region Constructor

        public BaseDialog(string title, DialogButtonType button1Type, DialogButtonType button2Type, DialogButtonType button3Type, object dialogContents)
            : base()
        {
            InitializeComponent();
            
            this.BaseDialogTitle.Text = title;

            // Reading Button1Command creates the RelayCommand on first access, so each button
            // keeps one command instance for the window's lifetime.
            this.BaseDialogBtn1.Command = Button1Command;
            this._button1Type = button1Type;
            SetButtonText(this.BaseDialogBtn1, _button1Type);

            this.BaseDialogBtn2.Command = Button2Command;
            this._button2Type = button2Type;
            SetButtonText(this.BaseDialogBtn2, _button2Type);

            this.BaseDialogBtn3.Command = Button3Command;
            this._button3Type = button3Type;
            SetButtonText(this.BaseDialogBtn3, _button3Type);

            // When all three types are NONE the whole button row is collapsed, leaving the content
            // to supply its own controls.
            if (DialogButtonType.NONE == _button1Type && DialogButtonType.NONE == _button2Type && DialogButtonType.NONE == _button3Type)
            {
                this.ButtonStackPanel.Visibility = Visibility.Collapsed;
            }

            // Content may be null here and be assigned later by a subclass;
            // OnWindowContentRendered skips null content.
            this.DialogContents.Content = dialogContents;

            //Set default Top and Left
            this.Top = System.Windows.Application.Current.MainWindow.Top + 165;
            this.Left = System.Windows.Application.Current.MainWindow.Left + 113;
        }
        #endregion


        #region Overriden events

        /// <summary>
        /// Activating any dialog stops the home view model's flash.
        /// </summary>
        protected override void OnActivated(System.EventArgs e)
        {
            App.HomeViewModel.StopFlash();
        }
        #endregion


        #region Properties

        public ICommand Button1Command
        {
            get
            {
                if (this._button1Command == null)
                    this._button1Command = new RelayCommand((param) => this.ExecuteButton1Command());

                return this._button1Command;
            }
        }

        public ICommand Button2Command
        {
            get
            {
                if (this._button2Command == null)
                    this._button2Command = new RelayCommand((param) => this.ExecuteButton2Command());

                return this._button2Command;
            }
        }

        public ICommand Button3Command
        {
            get
            {
                if (this._button3Command == null)
                    this._button3Command = new RelayCommand((param) => this.ExecuteButton3Command());

                return this._button3Command;
            }
        }

        /// <summary>
        /// Hides Window.DialogResult with a DialogButtonType: it holds the type of the button that
        /// closed the dialog, or Close when OnCloseClicked was used, and otherwise keeps its
        /// default value.
        /// </summary>
        public DialogButtonType DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }
        #endregion


        #region Private methods

        private void ExecuteButton1Command()
        {
            // && short-circuits, so content validation, which may show errors or save data, runs
            // only for an enabled button; a false result leaves the dialog open and DialogResult
            // unchanged.
            if (this.BaseDialogBtn1.IsEnabled && (this.DialogContents.Content as IDialogContents).IsBtn1Valid())
            {
                DialogResult = _button1Type;
                HideWindow();
            }
        }

        private void ExecuteButton2Command()
        {
            if (this.BaseDialogBtn2.IsEnabled && (this.DialogContents.Content as IDialogContents).IsBtn2Valid())
            {
                DialogResult = _button2Type;
                HideWindow();
            }
        }

        private void ExecuteButton3Command()
        {
            if (this.BaseDialogBtn3.IsEnabled && (this.DialogContents.Content as IDialogContents).IsBtn3Valid())
            {
                DialogResult = _button3Type;
                HideWindow();
            }
        }
        #endregion


        #region Control event handlers

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // Plays the show animation, then hooks Close onto the HideState storyboard's Completed
            // event so that HideWindow calls made after load end with the window closing.
            ShowWindow();

            // Visual states are looked up on the template element named "grid"; only states named
            // HideState get the close handler.
            var grid = this.Template.FindName("grid", this) as Grid;
            foreach (VisualStateGroup group in VisualStateManager.GetVisualStateGroups(grid))
            {
                foreach (VisualState state in group.States)
                {
                    if (state.Name == "HideState")
                    {
                        state.Storyboard.Completed += new EventHandler(HideAnimationCompleted);
                    }
                }
            }
        }

        #region Animation methods

        public void ShowWindow()
        {
            VisualStateManager.GoToState(this, "ShowState", true);
        }

        public void HideWindow()
        {
            VisualStateManager.GoToState(this, "HideState", true);
        }

        /// <summary>
        /// The real close happens only here, after the hide animation finishes, so the window stays
        /// open while it plays.
        /// </summary>
        private void HideAnimationCompleted(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        private void OnHelpClicked(object sender, RoutedEventArgs e)
        {
            ErrorView.ShowErrorMessage("This feature is not yet implemented.");
        }

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            // Closing by this path skips all IsBtnValid checks.
            DialogResult = DialogButtonType.Close;
            HideWindow();
        }

        private void OnWindowContentRendered(object sender, System.EventArgs e)
        {
            //The initial state of Btn1 is disabled
            IDialogContents content = (IDialogContents)(this.DialogContents.Content);
            // Only content that asks for it gets Btn1 disabled; null content is skipped.
            if(null!=content && content.DisableBtn1AtLaunch())
            {
                // The focused element is captured first so focus can be put back after Btn1's
                // enabled state changes, and a TextBox gets its text selected again.
                IInputElement focusEle = FocusManager.GetFocusedElement(this);
                this.BaseDialogBtn1.IsEnabled = false;
                //In Set Computer Name dialog, the button should be enabled in initial state
                if (this.DialogContents.Content is SetComputerNameDialogContent)
                {
                    if (content.IsBtn1Valid())
                    {
                        this.BaseDialogBtn1.IsEnabled = true;
                    }
                }
                
                //give focus back
                focusEle.Focus();
                if (focusEle is TextBox)
                    ((TextBox)focusEle).SelectAll();
            }
        }

        private void SetButtonText(Button btn, DialogButtonType btnType)
        {
            // Labels come from application string resources, and FindResource throws if a key is
            // missing; NONE and any type not listed leave the button with no content.
            switch (btnType)
            {                
                case DialogButtonType.Ok:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_OK");
                    break;
                case DialogButtonType.Save:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Save");
                    break;
                case DialogButtonType.Cancel:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Cancel");
                    break;
                case DialogButtonType.Block:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Block");
                    break;
                case DialogButtonType.Close:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Close");
                    break;
                case DialogButtonType.Delete:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Delete");
                    break;
                case DialogButtonType.StartChat:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_StartChat");
                    break;
                case DialogButtonType.ReceiveFiles:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_ReceiveFiles");
                    break;
                case DialogButtonType.EstablishConnection:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_EstablishConnection");
                    break;
                case DialogButtonType.Decline:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Decline");
                    break;
                case DialogButtonType.Add:
                    btn.Content = (string)Application.Current.FindResource("Dlg_Base_Add");
                    break;
                default:
                    btn.Content = null;
                    break;
            }
        }

        #endregion

        /// <summary>
        /// The Help command handlers forward to DashboardHelp.
        /// </summary>
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DashboardHelp.Help_Executed(sender, e);
        }

        private void Help_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            DashboardHelp.Help_CanExecute(sender, e);
        }
    }
}
