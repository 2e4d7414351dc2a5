using System.Windows;

namespace CarouselView
{
    public static class CarouselCommands
    {
        /// <summary>
        /// Centres the window over its owner; a window without an owner stays where it is.
        /// </summary>
        public static void CenterOnOwner(this Window window)
        {
            Window owner = window.Owner;
            if (owner == null)
            {
                return;
            }
            window.Left = owner.Left + (owner.ActualWidth - window.ActualWidth) / 2;
            window.Top = owner.Top + (owner.ActualHeight - window.ActualHeight) / 2;
        }
    }
}
