/*
 * Integer-backed enums for connection status, engine error codes, and wireless cipher and
 * authentication modes. Every member has an explicit number, so a value keeps its meaning when
 * cast to or from int.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace MiniDashboardLib
{
    public enum Enum_ConnectionStatus : int
    {
        /// <summary>
        /// Negative values mark unavailability, not a connection state.
        /// </summary>
        DeviceUnavailable = (-2),
        /// <summary>
        /// Both unavailable values are below zero, so a single test for a value less than zero
        /// covers either one.
        /// </summary>
        ServiceUnavailable = (-1),
        /// <summary>
        /// Because this member is zero, an uninitialized field of this enum type reads as
        /// IPConnected.
        /// </summary>
        IPConnected = 0,
        Connecting = 1,
        Disconnected = 2,
        Disconnecting = 3,
        ConnectionTimeout = 4,
        ConnectionError = 5,
        SocketConnected = 6,
        InSession = 7,
    }

    /// <summary>
    /// Zero means no error; every other value names a failure.
    /// </summary>
    public enum Enum_EngineError : int
    {
        /// <summary>
        /// Being zero, this is also the default of any unassigned field of this type.
        /// </summary>
        ErrorNoError = 0,
        ErrorGeneral = 1,
        ErrorConnectionTimeout = 2,
        ErrorConnectionFailed = 3,
        ErrorSocketCreationFailed = 4,
        ErrorSocketDeletionFailed = 5,
        ErrorSocketNotAvailable = 6,
        ErrorConnectionRejected = 7,
        ErrorThreadTimeout = 8,
        ErrorThreadAbandoned = 9,
        ErrorThreadUnknown = 10,
        ErrorBonjourFailed = 11,
        ErrorInternetConnectionSharing = 12,
        ErrorUnsupportedP2PConnection = 13,
        ErrorPANEnabledBeforeIBSS = 14,
        ErrorConnectionBlocked = 15,
        ErrorITDisabledIPAN = 16,
        ErrorDiscoveryFailed = 17,
        ErrorInterfaceFailed = 18,
        ErrorWPSDataInit = 19,
        ErrorCurrentProfile = 20,
        ErrorWPSRegistration = 21,
        ErrorInvalidPIN = 22,
        ErrorWindowCreation = 23,
        ErrorTimeout = 24,
        ErrorUnknown = 25,
        ErrorAdapter = 26,
        /// <summary>
        /// The codes run without gaps from 0 to 27. A C# cast from an int outside this range still
        /// succeeds and yields an unnamed value.
        /// </summary>
        ErrorPanFailed = 27
    }

    /// <summary>
    /// Numbers must match the native library's algorithm values.
    /// </summary>
    public enum Enum_IntelAlgorithm : int
    {
        /// <summary>
        /// Zero, so an unset algorithm field reads as unknown.
        /// </summary>
        IntelAlgorithm_UnknownAlg = 0,
        IntelAlgorithm_NoWep = 1,
        IntelAlgorithm_Wep40bit = 2,
        IntelAlgorithm_Wep104bit = 3,
        IntelAlgorithm_Ckip40bit = 4,
        IntelAlgorithm_Ckip104bit = 5,
        IntelAlgorithm_Tkip = 6,
        IntelAlgorithm_Ccmp = 7
    }

    /// <summary>
    /// Numbers must match the native library's authentication mode values.
    /// </summary>
    public enum Enum_IntelAuthMode : int
    {
        /// <summary>
        /// Zero, so an unset authentication mode reads as unknown.
        /// </summary>
        IntelAuthMode_UnknownAuth = 0,
        IntelAuthMode_Open = 1,
        IntelAuthMode_Shared = 2,
        IntelAuthMode_Wpa = 3,
        IntelAuthMode_Wpa_Psk = 4,
        IntelAuthMode_Rsn = 5,
        IntelAuthMode_Rsn_Psk = 6,
        IntelAuthMode_Ccx = 7
    }
}
