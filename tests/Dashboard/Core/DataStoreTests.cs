using System;
using System.Linq;
using System.Reflection;
using Intel.Wireless.ComputeContinuum.Dashboard.ViewModel;
using MiniDashboardLib;
using Xunit;

namespace Suite.Tests.Dashboard.Core
{
    /// <summary>
    /// DataStore on the dashboard's engine: a Controller kept off the air. Its handlers post to the
    /// WPF dispatcher, which Mono lacks, so these tests run alone (an engine-wide DashboardReady of
    /// another test would reach them) and leave the engine without handlers.
    /// </summary>
    [CollectionDefinition("DataStore alone", DisableParallelization = true)]
    public class DataStoreAlone
    {
    }

    [Collection("DataStore alone")]
    public class DataStoreTests : IDisposable
    {
        private readonly Controller _me = new Controller();

        public void Dispose()
        {
            foreach (FieldInfo handlers in typeof(Controller).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                handlers.SetValue(_me, null);
            }
        }

        [Fact]
        public void HotspotNameAndKeyGoToTheEngineAndBack()
        {
            DataStore store = new DataStore(_me);
            Profile profile = store.GetHotSpotProfile();
            string ssid = "DIRECT-Ab-Lounge";
            store.SetHotSpotProfile(new Profile(ssid, profile.AuthMode, profile.Algorithm, profile.UserAlgorithm, profile.KeyId,
                profile.Psk, profile.PskPassphrase, "s3cret-key", profile.Wep1));

            Profile saved = store.GetHotSpotProfile();
            Assert.Equal(ssid, saved.SSID);
            Assert.Equal("s3cret-key", saved.SecondaryKey);
        }
    }
}
