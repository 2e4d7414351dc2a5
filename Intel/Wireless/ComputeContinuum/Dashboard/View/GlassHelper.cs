using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Media;

namespace Intel.Wireless.ComputeContinuum.Dashboard.View
{
    /// <summary>
    /// Further explanation of the algorithms used in this class can be found here:
    /// http://msdn.microsoft.com/en-us/library/aa969508.aspx (DWM API Reference)
    /// </summary>
    public class GlassHelper
    {
        /// <summary>
        /// PreserveSig is false, so a failing HRESULT from this call is thrown as an exception
        /// instead of being returned.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        private static extern bool DwmIsCompositionEnabled();

        /// <summary>
        /// Flag bits for dwFlags; each one tells DWM which of the matching struct fields to read.
        /// </summary>
        private enum DWM_BB
        {
            Enable = 1,
            BlurRegion = 2,
            TransitionMaximized = 4,
        }

        /// <summary>
        /// Field order and types mirror the native blur-behind structure, so reordering them breaks
        /// the marshalled layout.
        /// </summary>
        private struct DWM_BLURBEHIND
        {
            public DWM_BB dwFlags;
            public bool fEnable;
            public IntPtr hRgnBlur;
            public bool fTransitionOnMaximized;
        }

        /// <summary>
        /// The return value is ignored here, so a failed blur request goes unnoticed.
        /// </summary>
        [DllImport("DwmApi.dll")]
        private static extern void DwmEnableBlurBehindWindow(IntPtr hwnd, ref DWM_BLURBEHIND blurBehind);

        /// <summary>
        /// The returned region handle is a GDI object that must be released with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateEllipticRgn(
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect    // y-coordinate of lower-right corner            
        );

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(
            int x1, int y1,
            int x2, int y2,
            int cx, int cy
        );

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        // Used for remembering where we were so we can get rid of the previous Region handle. Only do this if the size changes.
        static IntPtr _lastRegion = IntPtr.Zero;

        /// <summary>
        /// 0x031E is 798 decimal; listeners can react to composition being switched on or off.
        /// </summary>
        public const int WM_DWMCOMPOSITIONCHANGED = 0x031E; // 798 Graphics Composition changed event
        public const int WINDOWPOSCHANGED = 0x47; // 71 Size, position, or place in Z-order has changed.
        /// <summary>
        /// Enable the Area around the passed element to have AeroGlass type transparency.
        /// The element will be the offset from the top left corner of the window where the glass will be applied.
        /// In other words - anything touching the top of the window with this element will have a nice AeroGlass background behind it.
        /// </summary>
        public static void EnableBlurBehindWindow(FrameworkElement element, Window window)
        {
            // Without desktop composition there is no blur to apply, so the window keeps its
            // normal background.
            if (!DwmIsCompositionEnabled())
            {
                // only do this while in aero
                return;
            }
            // The handle is zero until the window has been shown or its source created, so calling
            // too early does nothing.
            IntPtr mainWindowPtr = new WindowInteropHelper(window).Handle;
            if (mainWindowPtr == IntPtr.Zero)
            {
                // not initialized yet
                return;
            }
            // Both the WPF background and the HWND composition target must be transparent, or the
            // blurred area is painted over.
            window.Background = Brushes.Transparent;
            HwndSource mainWindowSrc = HwndSource.FromHwnd(mainWindowPtr);
            mainWindowSrc.CompositionTarget.BackgroundColor = Colors.Transparent;

            // Only one region is tracked, shared by every window, so calls for several windows
            // will delete each other's regions.
            if (_lastRegion != IntPtr.Zero)
            {
                // dump the last value
                DeleteObject(_lastRegion);
            }

            // Get the location of the element relative to the window upper left.
            // Assumes the window has it's upper left at 0,0
            Point p = element.TranslatePoint(new Point(0, 0), window);

            // apply a Region of the same size as the element.
            // because of the options set it will not paint in the window at all.
            // this gives us the AeroGlass (read transparency) area we want.
            Rect rcTranslated = new Rect(p, element.RenderSize);

            // Create the Elliptical Rgn and store a pointer for the next call. Will remove the last one before setting it on the window.
            var pRgn = CreateEllipticRgn(
                (int)rcTranslated.Left,
                (int)rcTranslated.Top,
                (int)rcTranslated.Right,
                (int)rcTranslated.Bottom
            );
            // store for later
            _lastRegion = pRgn;

            // Create and populate the Blur Behind structure
            // our Blur Behind setting also has HRgn set which it blurrs behind
            // and is not a client area (thus the purple we usually see outside the clents is visible (we actually see the desktop)
            var bb = new DWM_BLURBEHIND
            {
                dwFlags = (DWM_BB.Enable | DWM_BB.TransitionMaximized | DWM_BB.BlurRegion),
                fEnable = true,
                fTransitionOnMaximized = false,
                hRgnBlur = pRgn // our Elliptical Rgn of Glass
            };

            // Apply the Blur Behind settings to our window.
            DwmEnableBlurBehindWindow(mainWindowPtr, ref bb);

        }

        /// <summary>
        /// Turns blur off by setting only the Enable flag with fEnable false; the stored region is
        /// left as it is.
        /// </summary>
        public static void DisableBlurBehindWindow(Window window)
        {
            var bb = new DWM_BLURBEHIND
            {
                dwFlags = DWM_BB.Enable,
                fEnable = false
            };

            // If the window has no handle yet, this passes zero to DWM.
            IntPtr mainWindowPtr = new WindowInteropHelper(window).Handle;

            // Apply the Blur Behind settings to our window.
            DwmEnableBlurBehindWindow(mainWindowPtr, ref bb);
        }
    }
}
