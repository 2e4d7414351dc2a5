using System;
using System.ComponentModel;
using System.Windows;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    /// <summary>
    /// A base view model that fires Property Changed events as needed
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        #region Relay commands
        protected RelayCommand mCloseModalViewCommand;
        #endregion

        #region INotifyPropertyChanged members

        /// <summary>
        /// Raised when a property on this object has a new value
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this object's PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The property that has a new value</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first so that a subscriber removed on another thread between
            // the check and the call cannot cause a call on null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion // INotifyPropertyChanged members

        #region IDisposable Members

        /// <summary>
        /// Invoked when this object is being removed from the application
        /// and will be subject to garbage collection.
        /// </summary>
        public void Dispose()
        {
            // Only forwards to OnDispose; calling Dispose twice runs OnDispose twice.
            OnDispose();
        }

        #endregion // IDisposable Members

        /// <summary>
        /// Child classes can override this method to perform 
        /// clean-up logic, such as removing event handlers.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// Helper function for Modal dialogs to show themselves
        /// </summary>
        /// <param name="view"></param>
        /// <param name="viewModel"></param>
        protected static void ShowDialog(Window view, ViewModelBase viewModel)
        {
            // DataContext is set before showing so bindings resolve against the view model on
            // first layout. ShowDialog blocks until the window closes.
            view.DataContext = viewModel;
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
        }

        /// <summary>
        /// Helper function for showing windows
        /// </summary>
        /// <param name="view"></param>
        /// <param name="viewModel"></param>
        protected static void ShowWindow(Window view, ViewModelBase viewModel)
        {
            // Same setup as ShowDialog, but Show returns at once.
            view.DataContext = viewModel;
            view.Owner = Application.Current.MainWindow;
            view.Show();
        }
    }
}
