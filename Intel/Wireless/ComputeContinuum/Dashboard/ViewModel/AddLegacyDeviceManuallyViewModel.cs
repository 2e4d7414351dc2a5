/*
 * Fills a read-only set of display values for adding a legacy device by hand: network name,
 * authentication and encryption labels, and a security key with its kind, plus a visibility for
 * each value and its label. The constructor reads the hotspot profile from App.DataStore and
 * passes it to one of two interpretations. Both set SSID and the two label strings, but they
 * differ in which key they expose. The EnumMethods extensions turn the profile's enum values into
 * resource strings through Application.Current.FindResource, so a running application with those
 * resources is required.
 */
using System;
using MiniDashboardLib;
using System.Windows;
using Intel.Wireless.ComputeContinuum.Dashboard.Common;
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class AddLegacyDeviceManuallyViewModel
    {
        public AddLegacyDeviceManuallyViewModel()
        {
            // All properties are computed once, from this single read of the profile.
            Profile profile = App.DataStore.GetHotSpotProfile();
            
            // Picks between the two interpretations; with the value set here, the basic one runs.
            bool defaultConfiguration = true;

            if (defaultConfiguration)
            {
                IntepretHotspotProfileBasic(profile);
            }
            else
            {
                IntepretHotspotProfileAdvanced(profile);
            }
        }

        #region ViewModel Properties

        /// <summary>
        /// Plain auto-properties filled in the constructor, and the class raises no change
        /// notification. Visibility properties that are not assigned keep Visibility.Visible, the
        /// enum's zero value, and strings that are not assigned stay null.
        /// </summary>
        public string SSID { get; set; }
        public string SecurityType { get; set; }
        public string Encryption { get; set; }
        public string PrimarySecurityKey { get; set; }
        public Visibility PrimarySecurityKeyValueVisibility { get; set; }
        public Visibility PrimarySecurityKeyLabelVisibility { get; set; }
        public string SecondarySecurityKey { get; set; }
        public Visibility SecondarySecurityKeyValueVisibility { get; set; }
        public Visibility SecondarySecurityKeyLabelVisibility { get; set; }
        public string SecurityKeyType { get; set; }
        public Visibility SecurityKeyTypeValueVisibility { get; set; }
        public Visibility SecurityKeyTypeLabelVisibility { get; set; }

        #endregion

        #region The Main Logic for Computing 'Add Legacy Device Manually' Values

        /// <summary>
        /// Exposes the secondary key for WPA-PSK and RSN-PSK, with the key type set to the
        /// passphrase or hex resource according to UserAlgorithm. For any other auth mode, only
        /// SSID, SecurityType and Encryption are set, and the primary key fields are not touched
        /// here.
        /// </summary>
        private void IntepretHotspotProfileBasic(Profile profile)
        {
            SSID = profile.GetSSIDName();

            if (profile.AuthMode == Enum_IntelAuthMode.IntelAuthMode_Wpa_Psk || profile.AuthMode == Enum_IntelAuthMode.IntelAuthMode_Rsn_Psk)
            {
                // The two branches differ only in the key-type resource; the key shown is
                // profile.SecondaryKey either way.
                if (profile.UserAlgorithm == Enum_IntelUserAlgorithm.IntelUserAlgorithm_Passphrase)
                {
                    SecurityKeyType = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_SecurityKeyPassphrase");
                    SecurityKeyTypeValueVisibility = Visibility.Visible;
                    SecurityKeyTypeLabelVisibility = Visibility.Visible;

                    SecondarySecurityKey = profile.SecondaryKey;
                    SecondarySecurityKeyValueVisibility = Visibility.Visible;
                    SecondarySecurityKeyLabelVisibility = Visibility.Visible;
                }
                else
                {
                    SecurityKeyType = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_SecurityKeyHex");
                    SecurityKeyTypeValueVisibility = Visibility.Visible;
                    SecurityKeyTypeLabelVisibility = Visibility.Visible;

                    SecondarySecurityKey = profile.SecondaryKey;
                    SecondarySecurityKeyValueVisibility = Visibility.Visible;
                    SecondarySecurityKeyLabelVisibility = Visibility.Visible;
                }

            }

            SecurityType = profile.AuthMode.GetName();
            Encryption = profile.Algorithm.GetName();
        }

        /// <summary>
        /// Exposes the primary key chosen by auth mode. Shared shows Wep1 with the key type hidden,
        /// and WPA-PSK and RSN-PSK show PskPassphrase or Psk depending on UserAlgorithm. Every
        /// other mode hides both behind the not-applicable text. Secondary key fields are left
        /// unset.
        /// </summary>
        private void IntepretHotspotProfileAdvanced(Profile profile)
        {
            SSID = profile.GetSSIDName();

            if (profile.AuthMode == Enum_IntelAuthMode.IntelAuthMode_Shared)
            {
                // Shared auth has no key-type row, so the value is cleared and both its value and
                // label collapse while WEP key 1 is shown.
                SecurityKeyType = "";
                SecurityKeyTypeValueVisibility = Visibility.Collapsed;
                SecurityKeyTypeLabelVisibility = Visibility.Collapsed;

                PrimarySecurityKey = profile.Wep1;
                PrimarySecurityKeyLabelVisibility = Visibility.Visible;
                PrimarySecurityKeyValueVisibility = Visibility.Visible;
            }
            else if (profile.AuthMode == Enum_IntelAuthMode.IntelAuthMode_Wpa_Psk || profile.AuthMode == Enum_IntelAuthMode.IntelAuthMode_Rsn_Psk)
            {
                if (profile.UserAlgorithm == Enum_IntelUserAlgorithm.IntelUserAlgorithm_Passphrase)
                {
                    SecurityKeyType = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_SecurityKeyPassphrase");
                    SecurityKeyTypeValueVisibility = Visibility.Visible;
                    SecurityKeyTypeLabelVisibility = Visibility.Visible;

                    PrimarySecurityKey = profile.PskPassphrase;
                    PrimarySecurityKeyValueVisibility = Visibility.Visible;
                    PrimarySecurityKeyLabelVisibility = Visibility.Visible;
                }
                else
                {
                    SecurityKeyType = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_SecurityKeyHex");
                    SecurityKeyTypeValueVisibility = Visibility.Visible;
                    SecurityKeyTypeLabelVisibility = Visibility.Visible;

                    PrimarySecurityKey = profile.Psk;
                    PrimarySecurityKeyValueVisibility = Visibility.Visible;
                    PrimarySecurityKeyLabelVisibility = Visibility.Visible;
                }

            }
            else
            {
                // The not-applicable text is still assigned, even though both value and label are
                // collapsed.
                SecurityKeyType = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_NotApplicable");
                SecurityKeyTypeValueVisibility = Visibility.Collapsed;
                SecurityKeyTypeLabelVisibility = Visibility.Collapsed;

                PrimarySecurityKey = (string)Application.Current.FindResource("Dlg_AddLegacyDevice_NotApplicable");
                PrimarySecurityKeyValueVisibility = Visibility.Collapsed;
                PrimarySecurityKeyLabelVisibility = Visibility.Collapsed;
            }

            // Common to both interpretations: these labels come from EnumMethods regardless of
            // which key branch ran.
            SecurityType = profile.AuthMode.GetName();
            Encryption = profile.Algorithm.GetName();
        }
        #endregion
    }

    #region Enum Helper Methods

    /// <summary>
    /// Extension methods that map profile enum values to resource keys. A missing key makes
    /// FindResource throw, and each cast expects the resource to be a string.
    /// </summary>
    static class EnumMethods
    {
        /// <summary>
        /// Returns associated resource string for Enum_IntelAuthMode value.
        /// </summary>
        public static string GetName(this Enum_IntelAuthMode authMode)
        {
            // Each named mode has its own resource; UnknownAuth and any value outside the listed
            // cases share the AuthModeUnknown text.
            switch (authMode)
            {
                case Enum_IntelAuthMode.IntelAuthMode_Open:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeOpen");
                case Enum_IntelAuthMode.IntelAuthMode_Shared:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeShared");
                case Enum_IntelAuthMode.IntelAuthMode_Wpa:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeWPA");
                case Enum_IntelAuthMode.IntelAuthMode_Wpa_Psk:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeWPAPSK");
                case Enum_IntelAuthMode.IntelAuthMode_Rsn:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeRSN");
                case Enum_IntelAuthMode.IntelAuthMode_Rsn_Psk:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeRSNPSK");
                case Enum_IntelAuthMode.IntelAuthMode_UnknownAuth:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeUnknown");
                case Enum_IntelAuthMode.IntelAuthMode_Ccx:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeCCX");
                default:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_AuthModeUnknown");
            }
        }

        /// <summary>
        /// Returns associated resource string for Enum_IntelAlgorithm value.
        /// </summary>
        public static string GetName(this Enum_IntelAlgorithm algorithm)
        {
            // UnknownAlg and any unlisted value share EncryptionUnknown, so an integer cast to the
            // enum outside its members yields the unknown text.
            switch (algorithm)
            {
                case Enum_IntelAlgorithm.IntelAlgorithm_NoWep:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionNone");
                case Enum_IntelAlgorithm.IntelAlgorithm_Wep40bit:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionWEP40");
                case Enum_IntelAlgorithm.IntelAlgorithm_Wep104bit:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionWEP104");
                case Enum_IntelAlgorithm.IntelAlgorithm_UnknownAlg:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionUnknown");
                case Enum_IntelAlgorithm.IntelAlgorithm_Ckip40bit:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionCKIP40");
                case Enum_IntelAlgorithm.IntelAlgorithm_Ckip104bit:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionCKIP104");
                case Enum_IntelAlgorithm.IntelAlgorithm_Ccmp:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionCCMP");
                case Enum_IntelAlgorithm.IntelAlgorithm_Tkip:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionTKIP");
                default:
                    return (string)Application.Current.FindResource("Dlg_AddLegacyDevice_EncryptionUnknown");
            }
        }
    }

    #endregion
}
