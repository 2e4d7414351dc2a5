using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Event interface of BTOPPDataCallbackApiClass; _IBTOPPDataCallbackEvents has no events and no
    /// provider, so there is nothing to add or remove.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IBTOPPDataCallbackEvents_Event
    {
    }
}
