/*
 * Shows a dialog with no standard buttons whose embedded content offers Close, Manual, PIN and
 * Push Button choices. Either constructor installs an AddLegacyDeviceMethodsContent as the dialog
 * contents, then subscribes to its four button Click events and to the window's Closed event. A
 * choice button records its method in SelectedMethod, detaches the choice handlers through Cleanup
 * and closes the window. The Close button sets DialogResult to Close instead, so the outcome can
 * be read from SelectedMethod and DialogResult once the window is closed.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;


using MiniDashboardLib;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View.DialogEmbedded
{
    /// <summary>
    /// A dialog that lets the user choose the method used to add a legacy device
    /// (manual, PIN or push button).
    /// </summary>
    public class AddLegacyDeviceMethodsDialog : BaseDialog
    {

        public enum AddLegacyDeviceMethod { Manual, Pin, PushButton, Unknown }

        /// <summary>
        /// Holds default(AddLegacyDeviceMethod), which is Manual, until a choice button sets it, so
        /// after a Close-button exit it still reads Manual. Only buttonClose_Click sets
        /// DialogResult, which tells the two cases apart.
        /// </summary>
        public AddLegacyDeviceMethod SelectedMethod { get; set; }


        private AddLegacyDeviceMethodsContent _content;

        /// <summary>
        /// Constructor
        /// </summary>
        public AddLegacyDeviceMethodsDialog()
            : base((string)Application.Current.FindResource("Dlg_Title_AddLegacyDevice_Methods"), DialogButtonType.NONE, DialogButtonType.NONE, DialogButtonType.NONE, null)
        {
            // With the main window as owner, the dialog stays above that window, and WPF closes
            // owned windows when their owner closes.
            Owner = Application.Current.MainWindow;
            _content = new AddLegacyDeviceMethodsContent();
            DialogContents.Content = _content;

            _content.buttonClose.Click += new RoutedEventHandler(buttonClose_Click);
            _content.buttonManual.Click += new RoutedEventHandler(buttonManual_Click);
            _content.buttonPin.Click += new RoutedEventHandler(buttonPin_Click);
            _content.buttonPushButton.Click += new RoutedEventHandler(buttonPushButton_Click);

            Closed += new EventHandler(AddLegacyDeviceMethodsDialog_Closed);
        }

        void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = DialogButtonType.Close;
            Cleanup();
            this.Close();
        }

        /// <summary>
        /// Uses the given content control as the dialog's contents
        /// </summary>
        /// <param name="o">An AddLegacyDeviceMethodsContent instance</param>
        public AddLegacyDeviceMethodsDialog(object o)
            : base((string)Application.Current.FindResource("Dlg_Title_AddLegacyDevice_Methods"), DialogButtonType.NONE, DialogButtonType.NONE, DialogButtonType.NONE, o)
        {
            Owner = Application.Current.MainWindow;
            // o must be an AddLegacyDeviceMethodsContent. The as-cast turns any other object, or
            // null, into null, and the subscription lines below then throw NullReferenceException.
            // The same object is also passed to the base constructor.
            _content = o as AddLegacyDeviceMethodsContent;
            DialogContents.Content = _content;

            _content.buttonClose.Click += new RoutedEventHandler(buttonClose_Click);
            _content.buttonManual.Click += new RoutedEventHandler(buttonManual_Click);
            _content.buttonPin.Click += new RoutedEventHandler(buttonPin_Click);
            _content.buttonPushButton.Click += new RoutedEventHandler(buttonPushButton_Click);

            Closed += new EventHandler(AddLegacyDeviceMethodsDialog_Closed);
        }

        void buttonManual_Click(object sender, RoutedEventArgs e)
        {
            SelectedMethod = AddLegacyDeviceMethod.Manual;
            Cleanup();
            this.Close();
        }

        void buttonPin_Click(object sender, RoutedEventArgs e)
        {
            SelectedMethod = AddLegacyDeviceMethod.Pin;
            Cleanup();
            this.Close();
        }

        void buttonPushButton_Click(object sender, RoutedEventArgs e)
        {
            SelectedMethod = AddLegacyDeviceMethod.PushButton;
            Cleanup();
            this.Close();
        }

        void CancelConnectionButton_Click(object sender, RoutedEventArgs e)
        {
            Cleanup();
            // return to previous context
            this.Close();
        }

        void AddLegacyDeviceMethodsDialog_Closed(object sender, EventArgs e)
        {
            // Cleanup also runs here, so closing by the title bar still detaches the choice
            // handlers. After a button click it runs a second time, which does nothing because
            // removing a handler that is not attached has no effect.
            Cleanup();
        }

        void Cleanup()
        {
            // A freshly created delegate removes the earlier subscription because delegates
            // compare equal by target and method.
            _content.buttonManual.Click -= new RoutedEventHandler(buttonManual_Click);
            _content.buttonPin.Click -= new RoutedEventHandler(buttonPin_Click);
            _content.buttonPushButton.Click -= new RoutedEventHandler(buttonPushButton_Click);
        }
    }
}
