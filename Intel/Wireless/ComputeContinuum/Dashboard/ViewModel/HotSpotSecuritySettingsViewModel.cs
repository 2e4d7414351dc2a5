/*
 * Backs the hotspot security settings view. Construction reads the hotspot profile from
 * App.DataStore and exposes the SSID with and without its leading DIRECT prefix, the secondary
 * key, and two warning visibilities. RemoveDirectPrefix remembers the prefix it strips, and
 * SaveBasicSettings puts that prefix back on the new SSID before it stores a new Profile, so the
 * read must come first. Each setter raises PropertyChanged under a string that must match the
 * property name for bindings to update.
 */
using System;

using MiniDashboardLib;
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.View;
using Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
using System.Text.RegularExpressions;

namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class HotspotSecuritySettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Matches DIRECT-, any two characters and a dash at the start of an SSID, such as the
        /// first ten characters of DIRECT-ab-Home.
        /// </summary>
        static private string DirectPrefixPattern = "^DIRECT-..-";
        static private string DEFAULT_HOTSPOT_PASSWORD = "12345678";

        private Profile profile;
        private string _ssidWithPrefix;
        private string _ssidWithoutPrefix;
        private string _secondaryKey;
        private string _directPrefix;
        private Visibility _emptyPasswordWarningVisiblity;
        private Visibility _defaultPasswordWarningVisiblity;

        public HotspotSecuritySettingsViewModel()
        {
            ReadBasicSettings();
        }

        private void ReadBasicSettings()
        {
            profile = App.DataStore.GetHotSpotProfile();

            SSIDWithPrefix = profile.SSID;
            SSIDWithoutPrefix = RemoveDirectPrefix(profile.SSID);
            SecondaryKey = profile.SecondaryKey;

            // A null or empty key shows the empty-key warning, and a key equal to the default
            // shows the other warning, so at most one warning is visible.
            if(string.IsNullOrEmpty(SecondaryKey))
                EmptyPasswordWarningVisiblity = Visibility.Visible;
            else
                EmptyPasswordWarningVisiblity = Visibility.Collapsed;

            if(SecondaryKey == DEFAULT_HOTSPOT_PASSWORD)
                DefaultPasswordWarningVisiblity = Visibility.Visible;
            else
                DefaultPasswordWarningVisiblity = Visibility.Collapsed;
        }

        private string AddDirectPrefix(string ssid)
        {
            if (string.IsNullOrEmpty(ssid))
            {
                return "";
            }

            // The match is case-sensitive. An SSID that already starts with a prefix is kept as
            // typed, so DIRECT-xy-Office stays unchanged even when DIRECT-ab- was read.
            if (Regex.IsMatch(ssid, DirectPrefixPattern))
            {
                return ssid;
            }

            // Otherwise the prefix from the last read is put in front: after reading
            // DIRECT-ab-Home, Office becomes DIRECT-ab-Office. After reading Home the prefix is
            // empty, so Office stays Office. If the SSID read was empty, the prefix is still null,
            // and concatenating null gives just the new SSID.
            return _directPrefix + ssid;
        }

        private string RemoveDirectPrefix(string ssid)
        {
            if (string.IsNullOrEmpty(ssid))
            {
                return "";
            }

            // Removal ignores case. The prefix field is then written directly rather than through
            // DirectPrefix, so no change notification is raised for it.
            string ssidNoPrefix = Regex.Replace(ssid, DirectPrefixPattern, "", RegexOptions.IgnoreCase);
            // The prefix is whatever the removal took out: "DIRECT-ab-Home" gives "Home" and
            // "DIRECT-ab-". It is taken as the leading characters the removal dropped.
            _directPrefix = ssid.Substring(0, ssid.Length - ssidNoPrefix.Length);
            return ssidNoPrefix;
        }

        public void SaveBasicSettings(string newSSID, string newSecondaryKey)
        {
            // All other settings are copied from the profile read at construction. Neither that
            // stored profile nor the warnings are refreshed after saving.
            Profile configure = new Profile(AddDirectPrefix(newSSID),
                profile.AuthMode,
                profile.Algorithm,
                profile.UserAlgorithm,
                profile.KeyId,
                profile.Psk,
                profile.PskPassphrase,
                newSecondaryKey,
                profile.Wep1);

            App.DataStore.SetHotSpotProfile(configure);
        }

        public string SSIDWithPrefix
        {
            get
            {
                return _ssidWithPrefix;
            }
            set
            {
                _ssidWithPrefix = value;
                OnPropertyChanged("SSIDWithPrefix");
            }
        }

        public string SSIDWithoutPrefix
        {
            get
            {
                return _ssidWithoutPrefix;
            }
            set
            {
                _ssidWithoutPrefix = value;
                OnPropertyChanged("SSIDWithoutPrefix");
            }
        }

        public string SecondaryKey
        {
            get
            {
                return _secondaryKey;
            }
            set
            {
                _secondaryKey = value;
                OnPropertyChanged("SecondaryKey");
            }
        }

        public Visibility EmptyPasswordWarningVisiblity
        {
            get
            {
                return _emptyPasswordWarningVisiblity;
            }
            set
            {
                _emptyPasswordWarningVisiblity = value;
                OnPropertyChanged("EmptyPasswordWarningVisiblity");
            }
        }

        public Visibility DefaultPasswordWarningVisiblity
        {
            get
            {
                return _defaultPasswordWarningVisiblity;
            }
            set
            {
                _defaultPasswordWarningVisiblity = value;
                OnPropertyChanged("DefaultPasswordWarningVisiblity");
            }
        }

        public string DirectPrefix
        {
            get
            {
                return _directPrefix;
            }
            set
            {
                _directPrefix = value;
                OnPropertyChanged("DirectPrefix");
            }
        }
    }
}
