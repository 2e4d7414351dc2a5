/*
 * Defines the value sets the gadget exchanges with Controller: service types, on/off switch
 * states, request kinds and reply codes. Gadget maps switch states to booleans and tests replies
 * against a single value.
 */
#region Using directives


#endregion

namespace MiniDashboardLib
{
    /// <summary>
    /// Values are not contiguous: BasicP2PConnection is 0, the active services sit in the 100s, and
    /// the inactive variants use separate ranges.
    /// </summary>
    public enum Enum_ServiceType
    {
        AllServices = -1,  // Connect To All Services
        InactiveService = 97,
        UnknownServiceType = 98,
        PersistentCommunications = 99,
        BasicP2PConnection = 0,
        Chat = 101,
        FileSharing = 102,
        ScreenSharing = 103,
        Laplink = 104,
        InactiveBasicConnection = 400,
        InactiveChatService = 501,
        InactiveFileSharingService = 502,
        InactiveScreenSharingService = 503,
        InactiveLaplinkService = 504
    };

    /// <summary>
    /// Gadget treats only SwitchOn as on, so Unknown and Error read as off.
    /// </summary>
    public enum Enum_OnOffSwitchStatus
    {
        SwitchUnknown = 0,
        SwitchOn = 1,
        SwitchOff = 2,
        SwitchError = 3
    };

    public enum Enum_ReplyRequestType
    {
        ConnectToService = 1,
        ConnectToServiceDiffGroup = 2,
        IsDashboardReady = 3
    };

    /// <summary>
    /// IsDashboardRunning treats Reply_IDYES as its only positive answer.
    /// </summary>
    public enum Enum_ReplyRequestResponse
    {
        Reply_NORESPONSE = 0,
        Reply_IDOK = 1,
        Reply_IDCANCEL = 2,
        Reply_IDABORT = 3,
        Reply_IDRETRY = 4,
        Reply_IDIGNORE = 5,
        Reply_IDYES = 6,
        Reply_IDNO = 7,
        Reply_IDCLOSE = 8,
        Reply_IDHELP = 9,
        Reply_IDTRYAGAIN = 10,
        Reply_IDCONTINUE = 11
    };
}//MiniDashboardLib
