/*
 * Exposes a COM-creatable object that reads and changes wireless status through one
 * MiniDashboardLib.Controller created in the constructor. Script or ActiveX hosts call the
 * ICCDashGadget members, and every member that uses the controller first checks the shared field
 * for null, then reads a device list or status from it or forwards a request to it. The
 * IObjectSafety implementation answers the host's safety query. The register and unregister hooks
 * add and remove a Control subkey under the class key while the assembly is registered for COM.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using MiniDashboardLib;

namespace CCDashGadget
{
    /// <summary>
    /// Dual interface, so callers can bind either through IDispatch by name, as scripts do, or
    /// through the vtable; it is the only interface the class exposes as its default.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICCDashGadget
    {
        int DiscoveredDeviceCount { get; }

        int FavoritesCount { get; }

        int DiscoveredFavoritesCount { get; }

        bool HotspotSwitch { get; set; }

        bool SWRadioSwitch { get; set; }

        bool HWRadioSwitch { get; }

        bool MyWiFiSwitch { get; set; }

        bool WiMAXSwitch { get; set; }

        bool IsDashboardRunning { get; }

        void LaunchDashboard();

        void RefreshDeviceList();
    }

    /// <summary>
    /// Declared locally with ComImport and the fixed interface ID, so a host that queries the
    /// object for this interface reaches the explicit implementations in Gadget.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    internal interface IObjectSafety
    {
        [PreserveSig]
        int GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions);

        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
    }

    [ComVisible(true)]
    [Guid("554ABAFB-FAB2-49DE-9C23-A1008173E421")]
    [ProgId("Intel.SELVILIN.CCDash.Gadget")]
    [ComDefaultInterface(typeof(ICCDashGadget))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Gadget : IObjectSafety, ICCDashGadget
    {
        const int S_OK = 0;
        const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        /// <summary>
        /// Shared by every member; it stays null for the object's lifetime if the constructor
        /// failed.
        /// </summary>
        private MiniDashboardLib.Controller _Controller;

        /// <summary>
        /// A throwing Controller constructor is swallowed, so object creation still succeeds:
        /// counts then read 0, switches read false, and setters and methods do nothing.
        /// </summary>
        public Gadget()
        {
            try
            {
                _Controller = new MiniDashboardLib.Controller();
            }
            catch (System.Exception)
            {
                _Controller = null;
            }            
        }

        /// <summary>
        /// Reports the combined value 3 (flags 1 and 2) as both supported and enabled, whatever
        /// interface riid names.
        /// </summary>
        int IObjectSafety.GetInterfaceSafetyOptions(ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = (INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA);
            pdwEnabledOptions = (INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA);
            return S_OK;
        }

        /// <summary>
        /// Accepts any requested option mask without changing anything, so the options read back
        /// afterwards are unchanged.
        /// </summary>
        int IObjectSafety.SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return S_OK;
        }

        /// <summary>
        /// Called during COM registration with the full class key path, such as
        /// HKEY_CLASSES_ROOT\CLSID\{554ABAFB-...}.
        /// </summary>
        [ComRegisterFunction]
        public static void RegisterClass(string key)
        {
            StringBuilder sb = new StringBuilder(key);
            // Strips the hive prefix, because OpenSubKey on Registry.ClassesRoot expects a path
            // relative to that hive, here CLSID\{554ABAFB-...}.
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);

            // Create the Control subkey.
            RegistryKey regkey = rk.CreateSubKey("Control");
            regkey.Close();

            RegistryKey ImpSubkey = rk.OpenSubKey("InprocServer32", true);
            ImpSubkey.Close();
            rk.Close();
        }

        /// <summary>
        /// Mirrors RegisterClass. The false argument to DeleteSubKey keeps a missing Control subkey
        /// from throwing, so unregistering twice does not fail.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnregisterClass(string key)
        {
            StringBuilder sb = new StringBuilder(key);
            sb.Replace(@"HKEY_CLASSES_ROOT\", "");
            RegistryKey rk = Registry.ClassesRoot.OpenSubKey(sb.ToString(), true);

            // Remove the Control subkey.
            rk.DeleteSubKey("Control", false);

            RegistryKey ImpSubkey = rk.OpenSubKey("InprocServer32", true);
            rk.Close();
        }

        /// <summary>
        /// Enumerates DeviceList afresh on each read and skips null entries. Example: the local
        /// device (IsMe) discovered, A discovered, and B not discovered gives 1.
        /// </summary>
        public int DiscoveredDeviceCount // Property
        {
            get
            {
                int value = 0;
                if (_Controller != null)
                {                    
                    foreach (Device d in _Controller.DeviceList)
                    {
                        if (d != null && d.IsDiscovered == true && d.IsMe == false) // do not include me, count only the others
                        {
                            value++;
                        }
                    }
                }
                return value;
            } // get
        } // DiscoveredDeviceCount


        /// <summary>
        /// Counts favorites whether or not they are discovered. With favorite A discovered and
        /// favorite B not discovered, this returns 2.
        /// </summary>
        public int FavoritesCount // Property
        {
            get
            {
                int value = 0;
                if (_Controller != null)
                {
                    foreach (Device d in _Controller.DeviceList)
                    {
                        if (d != null && d.IsFavorite == true)
                        {
                            value++;
                        }
                    }
                }
                return value;
            }
        }


        /// <summary>
        /// Unlike DiscoveredDeviceCount, this does not exclude the IsMe device. With favorite A
        /// discovered and favorite B not discovered, this returns 1.
        /// </summary>
        public int DiscoveredFavoritesCount // Property
        {
            get
            {
                int value = 0;
                if (_Controller != null)
                {
                    foreach (Device d in _Controller.DeviceList)
                    {
                        if (d != null && d.IsFavorite == true && d.IsDiscovered == true)
                        {
                            value++;
                        }
                    }
                }
                return value;
            }
        }

        public Boolean HotspotSwitch // Property
        {
            get
            {
                Boolean value = false;
                if (_Controller != null)
                {
                    // Only SwitchOn maps to true; SwitchUnknown, SwitchOff and SwitchError all
                    // read as false.
                    value = (_Controller.HotSpotStatus == Enum_OnOffSwitchStatus.SwitchOn);
                }
                return value;
            } // get

            set
            {                
                if (_Controller != null)
                {
                    // Writes only SwitchOn or SwitchOff, so a later read can still return false if
                    // the controller reports Unknown or Error.
                    _Controller.HotSpotStatus = (value == true) ? Enum_OnOffSwitchStatus.SwitchOn : Enum_OnOffSwitchStatus.SwitchOff;
                }                
            } // set
        } // HotspotSwitch


        public Boolean SWRadioSwitch // Property
        {
            get
            {
                Boolean value = false;
                if (_Controller != null)
                {
                    value = (_Controller.SoftwareRadioStatus == Enum_OnOffSwitchStatus.SwitchOn);
                }
                return value;
            } // get

            set
            {
                if (_Controller != null)
                {
                    _Controller.SoftwareRadioStatus = (value == true) ? Enum_OnOffSwitchStatus.SwitchOn : Enum_OnOffSwitchStatus.SwitchOff;
                }                
            } // set
        } // SWRadioSwitch


        /// <summary>
        /// Read-only because it reflects the physical switch; SwitchOn is the only state that reads
        /// as true.
        /// </summary>
        public Boolean HWRadioSwitch // Property
        {
            get
            {
                Boolean value = false;
                if (_Controller != null)
                {                    
                    value = (_Controller.HardwareRadioSwitchStatus == Enum_OnOffSwitchStatus.SwitchOn);
                }
                return value;
            } // get            
        } // HWRadioSwitch


        public Boolean MyWiFiSwitch // Property
        {
            get
            {
                Boolean value = false;
                if (_Controller != null)
                {
                    value = (_Controller.MyWiFiOnOffStatus == Enum_OnOffSwitchStatus.SwitchOn);
                }

                return value;
            } // get

            set
            {
                if (_Controller != null)
                {
                    _Controller.MyWiFiOnOffStatus = (value == true) ? Enum_OnOffSwitchStatus.SwitchOn : Enum_OnOffSwitchStatus.SwitchOff;
                }
            } // set            
        } // MyWiFiSwitch

        
        public Boolean WiMAXSwitch // Property
        {
            get
            {
                Boolean value = false;
                return value;
            } // get

            set
            {
            } // set            
        } // WiMAXSwitch


        /// <summary>
        /// Sends a synchronous IsDashboardReady request on each read. Only Reply_IDYES (6) gives
        /// true; Reply_NORESPONSE, Reply_IDNO or any other reply gives false.
        /// </summary>
        public Boolean IsDashboardRunning // Property
        {
            get
            {
                Boolean value = false;
                if (_Controller != null)
                {
                    Enum_ReplyRequestResponse result = _Controller.RequestClientResponse(Enum_ReplyRequestType.IsDashboardReady, "",
                        Enum_ServiceType.BasicP2PConnection);

                    value = (result == Enum_ReplyRequestResponse.Reply_IDYES);
                }
                return value;
            } // get
        } // IsDashboardRunning

        public void LaunchDashboard()
        {
            if (_Controller != null)
            {
                _Controller.LaunchDashboard();
            }
        } // LaunchDashboard()

        /// <summary>
        /// Only starts discovery. The count properties read DeviceList on each call, so they return
        /// whatever list the controller holds when they are read.
        /// </summary>
        public void RefreshDeviceList()
        {
            if (_Controller != null)
            {
                _Controller.StartDiscovery();
            }
        }
    }
}
