using System.Windows;

namespace CarouselView
{
    /// <summary>
    /// A service window that can sit as a tab of the carousel: what its tab shows when selected and
    /// when not, whether it is still anchored where it was put (a user drag clears it), and the size
    /// to restore it to.
    /// </summary>
    public interface ICarouselWindow
    {
        UIElement SelectedTabContent { get; }

        UIElement UnselectedTabContent { get; }

        bool IsAnchored { get; set; }

        double RestoreWidth { get; set; }

        double RestoreHeight { get; set; }
    }
}
