// Stand-in for the Bluetooth stack's managed API (wbtapiM): OS helpers. The OS icon extraction is done
// with System.Drawing, which reads a program's main icon (the icon index is not selectable there).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace wbtapiM
{
	public class wbtOSUtils
	{
		/// <summary>
		/// Writes the icon of exePath as a bitmap file; false (and bmpPath left as it is) when the
		/// program does not exist.
		/// </summary>
		public bool ExtractIconToBitmap(int iconIndex, string exePath, string bmpPath)
		{
			if (!File.Exists(exePath))
			{
				return false;
			}
			using (Icon icon = Icon.ExtractAssociatedIcon(exePath))
			using (Bitmap bmp = icon.ToBitmap())
			{
				bmp.Save(bmpPath, ImageFormat.Bmp);
			}
			return true;
		}
	}
}
