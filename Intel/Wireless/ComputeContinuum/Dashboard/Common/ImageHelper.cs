/*
 * Maps a device to the path of its icon image, and a device category to the path of its category
 * icon. GetImage reads the category and subcategory from the device's MiniDashDevice. It returns a
 * single generic icon when the category is outside 1 through 11. Otherwise it asks
 * GetRootImageName for a subcategory name and builds a "{Category}_{Subcategory}_Normal.png" path
 * from it. Every image is a BitmapImage built from a relative or absolute Uri, and the category
 * and subcategory names come from the enums' ToString, so the file names must match the enum
 * member names exactly.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;

namespace Intel.Wireless.ComputeContinuum.Dashboard.Common
{
   /// <summary>
   /// Builds the icon images shown for devices and device categories.
   /// </summary>
   public static class ImageHelper
   {
      /// <summary>
      /// Returns the icon for a device, based on its category and subcategory.
      /// </summary>
      public static BitmapImage GetImage( CCDevice device )
      {
         // Kept at DeviceCategory.None and 0 when the device or its MiniDashDevice is null, so a
         // missing device still goes through the range check below.
         DeviceCategory lCategory    = DeviceCategory.None;
         ushort         lSubcategory = 0;

         if( device != null && device.MiniDashDevice != null )
         {
            lCategory    = (DeviceCategory)device.MiniDashDevice.Category;
            lSubcategory = (ushort)device.MiniDashDevice.Subcategory;
         }

         // Only category values 1 through 11 get a category-specific icon; anything else,
         // including negative values, uses the generic icon.
         if( (int)lCategory <= 0 || (int)lCategory >= 12 )
         {
            return new BitmapImage( new Uri( "\\Images\\Icons\\Other_Devices_Normal.png", UriKind.RelativeOrAbsolute ) );
         }

         string lRootName = GetRootImageName( lCategory, lSubcategory );
         // For example, a Computer device with subcategory 0 falls back to PC in GetRootImageName
         // and yields "\Images\Icons\Computer_PC_Normal.png". The invariant culture keeps the path
         // the same on every system locale.
         return new BitmapImage( new Uri( string.Format( CultureInfo.InvariantCulture, "\\Images\\Icons\\{0}_{1}_Normal.png", lCategory.ToString(), lRootName ), UriKind.RelativeOrAbsolute ) );
      }

      /// <summary>
      /// Returns the icon for a device category.
      /// </summary>
      public static BitmapImage GetCategoryImage( DeviceCategory cat )
      {
         // No range check is done here: whatever name the value's ToString gives, including a bare
         // number for an undefined value, goes straight into the file name.
         return new BitmapImage( new Uri( string.Format( CultureInfo.InvariantCulture, "\\Images\\Icons\\Categories\\Categories_{0}_Normal.png", cat.ToString() ), UriKind.RelativeOrAbsolute ) );
      }

      /// <summary>
      /// Returns the subcategory part of an icon name, falling back to a default
      /// subcategory of the category when the given one is out of range.
      /// </summary>
      private static string GetRootImageName( DeviceCategory majorDeviceCategory, ushort minorDeviceCategory )
      {
         // Each case keeps the subcategory only if it lies in that category's accepted range;
         // otherwise it substitutes one fixed member of that category. An out-of-range subcategory
         // therefore still yields a real icon name rather than a number.
         switch( majorDeviceCategory )
         {
            case DeviceCategory.Computer:
               // Subcategories 1 through 8 keep their own name; 0 or 9 and above become PC.
               if( minorDeviceCategory < 1 || minorDeviceCategory > 8 )
               {
                  return ComputerSubCategory.PC.ToString();
               }
               return ((ComputerSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Phone:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 5 )
               {
                  return PhoneSubCategory.WindMobile.ToString();
               }
               return ((PhoneSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Print:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 5 )
               {
                  return PrintSubCategory.PrinterOrPrintServer.ToString();
               }
               return ((PrintSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Camera:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 4 )
               {
                  return CameraSubCategory.DigitalStill.ToString();
               }
               return ((CameraSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Audio:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 6 )
               {
                  return AudioSubCategory.Tuner.ToString();
               }
               return ((AudioSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Display:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 4 )
               {
                  return DisplaySubCategory.Television.ToString();
               }
               return ((DisplaySubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Gaming:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 5 )
               {
                  return GamingSubCategory.Xbox.ToString();
               }
               return ((GamingSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Input:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 9 )
               {
                  return InputSubCategory.Keyboard.ToString();
               }
               return ((InputSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Multimedia:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 6 )
               {
                  return MultimediaSubCategory.DAR.ToString();
               }
               return ((MultimediaSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Network:
               if( minorDeviceCategory < 1 || minorDeviceCategory > 4 )
               {
                  return NetworkSubCategory.AccessPoint.ToString();
               }
               return ((NetworkSubCategory)minorDeviceCategory).ToString();

            case DeviceCategory.Storage:
               // Storage accepts only subcategory 1; every other value, 0 included, becomes NAS.
               if( minorDeviceCategory != 1 )
               {
                  return StorageSubCategory.NAS.ToString();
               }
               return ((StorageSubCategory)minorDeviceCategory).ToString();

            default:
               // A category that passed the 1 through 11 check but has no case here gives a
               // "{Category}_Other" icon name.
               return "Other";
         }
      }
   }
}
