// Stands in for the desktop-gadget host (the gadget's page, which creates the COM class and polls it):
// the same calls, made once from a console.
using System;

namespace GadgetHost
{
    internal static class Program
    {
        private static void Main()
        {
            CCDashGadget.ICCDashGadget gadget = new CCDashGadget.Gadget();

            gadget.MyWiFiSwitch = !gadget.MyWiFiSwitch;
            gadget.RefreshDeviceList();

            Console.WriteLine("Nearby devices:      {0}", gadget.DiscoveredDeviceCount);
            Console.WriteLine("Favorites:           {0} ({1} nearby)", gadget.FavoritesCount, gadget.DiscoveredFavoritesCount);
            Console.WriteLine("My WiFi:             {0}", gadget.MyWiFiSwitch ? "on" : "off");
            Console.WriteLine("Hotspot:             {0}", gadget.HotspotSwitch ? "on" : "off");
            Console.WriteLine("Radio (software):    {0}", gadget.SWRadioSwitch ? "on" : "off");
            Console.WriteLine("Radio (hardware):    {0}", gadget.HWRadioSwitch ? "on" : "off");
            Console.WriteLine("Dashboard running:   {0}", gadget.IsDashboardRunning ? "yes" : "no");

            if (!gadget.IsDashboardRunning)
            {
                gadget.LaunchDashboard();
            }
        }
    }
}
