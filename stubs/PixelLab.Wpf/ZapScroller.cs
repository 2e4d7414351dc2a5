// Stands in for PixelLab.Wpf's ZapScroller, which no package registry serves: an items control
// that lays its items out in a row and scrolls them one item at a time (PreviousCommand,
// NextCommand, CurrentItemIndex).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PixelLab.Wpf
{
    public class ZapScroller : ItemsControl
    {
        public static readonly DependencyProperty CurrentItemIndexProperty = DependencyProperty.Register(
            "CurrentItemIndex", typeof(int), typeof(ZapScroller),
            new FrameworkPropertyMetadata(0, OnCurrentItemIndexChanged, CoerceCurrentItemIndex));

        public ZapScroller()
        {
            PreviousCommand = new ZapCommand(() => CurrentItemIndex--, () => CurrentItemIndex > 0);
            NextCommand = new ZapCommand(() => CurrentItemIndex++, () => CurrentItemIndex < Items.Count - 1);
        }

        public int CurrentItemIndex
        {
            get { return (int)GetValue(CurrentItemIndexProperty); }
            set { SetValue(CurrentItemIndexProperty, value); }
        }

        public ICommand PreviousCommand { get; private set; }
        public ICommand NextCommand { get; private set; }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            CoerceValue(CurrentItemIndexProperty);
            CommandManager.InvalidateRequerySuggested();
        }

        private static object CoerceCurrentItemIndex(DependencyObject d, object value)
        {
            int count = ((ZapScroller)d).Items.Count;
            return Math.Max(0, Math.Min((int)value, count - 1));
        }

        /// <summary>
        /// Brings the item at the new index into view inside the template's ScrollViewer.
        /// </summary>
        private static void OnCurrentItemIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ZapScroller zap = (ZapScroller)d;
            FrameworkElement container = zap.ItemContainerGenerator.ContainerFromIndex((int)e.NewValue) as FrameworkElement;
            if (container != null)
            {
                container.BringIntoView();
            }
            CommandManager.InvalidateRequerySuggested();
        }

        private class ZapCommand : ICommand
        {
            private readonly Action mExecute;
            private readonly Func<bool> mCanExecute;

            public ZapCommand(Action execute, Func<bool> canExecute)
            {
                mExecute = execute;
                mCanExecute = canExecute;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return mCanExecute();
            }

            public void Execute(object parameter)
            {
                if (mCanExecute())
                {
                    mExecute();
                }
            }
        }
    }
}
