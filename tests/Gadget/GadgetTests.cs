/*
 * The gadget's jobs are tested against its engine, while a second Controller in the same process
 * plays a neighbouring device whose Wi-Fi switch decides whether that device can be found. Each
 * test gets a fresh gadget and neighbour: the constructor puts the neighbour on the air and
 * Dispose takes both off. Device counts are read after RefreshDeviceList, and favourites are
 * marked on the gadget's private _Controller reached by reflection. Further tests cover the
 * switches, dashboard detection, launching the dashboard command, the state with no engine and the
 * COM registry subkey.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using CCDashGadget;
using Microsoft.Win32;
using MiniDashboardLib;
using Xunit;

namespace Suite.Tests.Gadget
{
    /// <summary>
    /// The gadget's jobs against the engine stand-in; a second Controller on the in-process medium is the
    /// neighbour device. Every Controller made here is taken off the air (and unsubscribed) when a test ends.
    /// </summary>
    public class GadgetTests : IDisposable
    {
        private readonly CCDashGadget.Gadget _gadget = new CCDashGadget.Gadget();
        private readonly Controller _neighbour = new Controller();

        public GadgetTests()
        {
            // The neighbour is on the air from the start, so discovery can find it.
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOn;
        }

        public void Dispose()
        {
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            // Turning both switches off keeps these controllers out of later tests' discovery.
            _gadget.MyWiFiSwitch = false;
        }

        [Fact]
        public void RefreshDeviceList_CountsTheNeighbourOnlyWhileItIsOnTheAir()
        {
            _gadget.MyWiFiSwitch = true;
            _gadget.RefreshDeviceList();
            // With only the neighbour on the air, the discovered count is 1 and there are no
            // favourites yet.
            Assert.Equal(1, _gadget.DiscoveredDeviceCount);
            Assert.Equal(0, _gadget.FavoritesCount);

            // The dashboard marks favourites on the engine the gadget reads: here, the gadget's own Controller.
            Controller engine = (Controller)typeof(CCDashGadget.Gadget).GetField("_Controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_gadget);
            foreach (Device device in engine.DeviceList)
            {
                if (!device.IsMe)
                {
                    // The gadget's own device is skipped, so only the neighbour becomes a
                    // favourite.
                    device.IsFavorite = true;
                }
            }
            Assert.Equal(1, _gadget.FavoritesCount);
            Assert.Equal(1, _gadget.DiscoveredFavoritesCount);

            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            _gadget.RefreshDeviceList();
            Assert.Equal(0, _gadget.DiscoveredDeviceCount);
            Assert.Equal(1, _gadget.FavoritesCount);
            // Once the neighbour is off and the list is refreshed, it stays a favourite but is no
            // longer counted as discovered.
            Assert.Equal(0, _gadget.DiscoveredFavoritesCount);
        }

        [Fact]
        public void Switches_AreSetOnTheEngineAndReadBack()
        {
            Assert.False(_gadget.HotspotSwitch);
            _gadget.HotspotSwitch = true;
            Assert.True(_gadget.HotspotSwitch);

            // The software radio reads true by default. The hardware radio reads true once My WiFi
            // is on.
            Assert.True(_gadget.SWRadioSwitch);
            _gadget.SWRadioSwitch = false;
            Assert.False(_gadget.SWRadioSwitch);

            _gadget.MyWiFiSwitch = true;
            Assert.True(_gadget.MyWiFiSwitch);
            Assert.True(_gadget.HWRadioSwitch);
        }

        [Fact]
        public void IsDashboardRunning_IsTheDashboardsYesToIsDashboardReady()
        {
            Assert.False(_gadget.IsDashboardRunning);

            // Starting at 0 lets the assertion prove that the handler actually ran and was asked
            // IsDashboardReady.
            Enum_ReplyRequestType asked = 0;
            _IControllerEvents_OnReplyRequestedEventHandler dashboard = (object sender, Enum_ReplyRequestType requestType, out Enum_ReplyRequestResponse response) =>
            {
                asked = requestType;
                response = Enum_ReplyRequestResponse.Reply_IDYES;
            };
            Controller dashboardEngine = new Controller();
            dashboardEngine.OnReplyRequested += dashboard;
            try
            {
                Assert.True(_gadget.IsDashboardRunning);
                Assert.Equal(Enum_ReplyRequestType.IsDashboardReady, asked);
            }
            finally
            {
                // Unsubscribing in finally leaves no engine answering yes for later tests.
                dashboardEngine.OnReplyRequested -= dashboard;
            }
        }

        [Fact]
        public void LaunchDashboard_StartsTheConfiguredCommand()
        {
            string marker = Path.Combine(Path.GetTempPath(), "gadget-launch-" + Guid.NewGuid().ToString("N"));
            // The previous value is saved and then restored in finally. Restoring null removes the
            // variable.
            string previous = Environment.GetEnvironmentVariable(Controller.DashboardCommandSetting);
            Environment.SetEnvironmentVariable(Controller.DashboardCommandSetting, "touch " + marker);
            try
            {
                _gadget.LaunchDashboard();
                // Polls up to 100 × 50 ms, so 5 seconds, because the test does not assume the
                // command has finished when LaunchDashboard returns.
                for (int i = 0; i < 100 && !File.Exists(marker); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.True(File.Exists(marker));
            }
            finally
            {
                Environment.SetEnvironmentVariable(Controller.DashboardCommandSetting, previous);
                File.Delete(marker);
            }
        }

        [Fact]
        public void WithoutAnEngine_EveryReadIsZeroOrOffAndCallsDoNothing()
        {
            // The state the constructor leaves when the engine cannot be created: _Controller null.
            CCDashGadget.Gadget gadget = (CCDashGadget.Gadget)FormatterServices.GetUninitializedObject(typeof(CCDashGadget.Gadget));
            gadget.RefreshDeviceList();
            gadget.LaunchDashboard();
            gadget.HotspotSwitch = true;
            Assert.Equal(0, gadget.DiscoveredDeviceCount);
            Assert.Equal(0, gadget.FavoritesCount);
            Assert.Equal(0, gadget.DiscoveredFavoritesCount);
            Assert.False(gadget.HotspotSwitch);
            Assert.False(gadget.HWRadioSwitch);
            Assert.False(gadget.IsDashboardRunning);
        }

        [Fact]
        public void RegisterClass_AddsAndUnregisterClass_RemovesTheControlSubkey()
        {
            // The key name is the class GUID in upper case inside braces, under CLSID.
            string clsidKey = @"CLSID\{" + typeof(CCDashGadget.Gadget).GUID.ToString().ToUpperInvariant() + "}";
            // What registration (regasm) has written before it calls the gadget's register function.
            Registry.ClassesRoot.CreateSubKey(clsidKey + @"\InprocServer32").Close();
            try
            {
                CCDashGadget.Gadget.RegisterClass(@"HKEY_CLASSES_ROOT\" + clsidKey);
                Assert.NotNull(Registry.ClassesRoot.OpenSubKey(clsidKey + @"\Control"));

                CCDashGadget.Gadget.UnregisterClass(@"HKEY_CLASSES_ROOT\" + clsidKey);
                Assert.Null(Registry.ClassesRoot.OpenSubKey(clsidKey + @"\Control"));
            }
            finally
            {
                // Passing false means the call does not throw if the key is already gone. It
                // removes the whole CLSID key.
                Registry.ClassesRoot.DeleteSubKeyTree(clsidKey, false);
            }
        }
    }
}
