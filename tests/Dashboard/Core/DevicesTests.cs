/*
 * Puts two Controllers on the air, the dashboard's own and a neighbour named "Kitchen-PC", and
 * checks how CurrentFilters judges the neighbour for the Nearby and Favorites lists.
 * DiscoverNeighbour runs discovery on ours and wraps the found Device in CCDevice and
 * NodeViewModel, the objects the filters take. Tests then change the search text, the range, the
 * favorite flag and the neighbour's radio, and rerun discovery to see the effect. Dispose switches
 * both radios off.
 */
using System;
using System.Linq;
using Intel.Wireless.ComputeContinuum.Dashboard.Model;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using MiniDashboardLib;
using Xunit;

namespace Suite.Tests.Dashboard.Core
{
    /// <summary>
    /// The dashboard's engine (one Controller) and a neighbour computer (another Controller) on the
    /// engine stand-in's medium. Only classes below the WPF views are used.
    /// </summary>
    public class DevicesTests : IDisposable
    {
        private readonly Controller _me = new Controller();
        private readonly Controller _neighbour = new Controller();

        public DevicesTests()
        {
            _neighbour.AdvertisedName = "Kitchen-PC";
            _me.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOn;
            // Both radios must be on before discovery or the neighbour is not found.
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOn;
        }

        public void Dispose()
        {
            // Off the air again, so other tests' discoveries do not find these two.
            _me.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
        }

        private NodeViewModel DiscoverNeighbour()
        {
            _me.StartDiscovery();
            // The neighbour is matched by its UID; Single throws if it is missing or listed twice.
            Device device = _me.DeviceList.Cast<Device>().Single(d => d.DeviceUID == _neighbour.DeviceMeID);
            return new NodeViewModel(new CCDevice(device));
        }

        [Fact]
        public void NearbyShowsDevicesMatchingTheSearchText()
        {
            NodeViewModel neighbour = DiscoverNeighbour();
            CurrentFilters filters = new CurrentFilters();
            Assert.True(filters.IsShownInNearby(neighbour));

            // Lower case with a trailing space still shows "Kitchen-PC".
            filters.SearchString = "kitchen ";
            Assert.True(filters.IsShownInNearby(neighbour));

            // Text that does not occur in the name hides the device.
            filters.SearchString = "Garage";
            Assert.False(filters.IsShownInNearby(neighbour));
        }

        [Fact]
        public void NarrowRangeHidesADeviceWithWeakSignal()
        {
            NodeViewModel neighbour = DiscoverNeighbour();
            // Marked as a favorite before it leaves the air, so it stays known after the next
            // discovery.
            neighbour.Device.MiniDashDevice.IsFavorite = true;
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            _me.StartDiscovery();

            CurrentFilters filters = new CurrentFilters();
            // IncludeOffline is set, so the range setting alone decides whether the neighbour is
            // shown.
            filters.IncludeOffline = true;
            Assert.True(filters.IsShownInNearby(neighbour));
            // Range 1 hides the neighbour, where the default range showed it.
            filters.Range = 1;
            Assert.False(filters.IsShownInNearby(neighbour));
        }

        [Fact]
        public void OfflineFavoriteIsShownOnlyWhenAskedFor()
        {
            NodeViewModel neighbour = DiscoverNeighbour();
            CurrentFilters filters = new CurrentFilters();
            // Online but not a favorite, so it is not shown among favorites.
            Assert.False(filters.IsShownInFavorites(neighbour));

            neighbour.Device.MiniDashDevice.IsFavorite = true;
            Assert.True(filters.IsShownInFavorites(neighbour));

            // The neighbour leaves the air; as a favorite it stays known, but unavailable.
            _neighbour.MyWiFiOnOffStatus = Enum_OnOffSwitchStatus.SwitchOff;
            _me.StartDiscovery();
            // The NodeViewModel built earlier reflects the new discovery without being rebuilt.
            Assert.False(neighbour.IsAvailable);
            Assert.False(filters.IsShownInFavorites(neighbour));
            Assert.False(filters.IsShownInNearby(neighbour));

            filters.IncludeOfflineFavorites = true;
            Assert.True(filters.IsShownInFavorites(neighbour));
        }
    }
}
