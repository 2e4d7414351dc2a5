using System.Runtime.InteropServices;

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// Source interface named by BTOPPDataCallbackApiClass. Nothing here advises it (there is no
    /// sink helper or provider for it), so it declares no events.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComVisible(true)]
    public interface _IBTOPPDataCallbackEvents
    {
    }
}
