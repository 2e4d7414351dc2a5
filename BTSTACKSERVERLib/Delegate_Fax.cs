/*
 * Declares the fax state-change handler; three of its object arguments are marked as passed in
 * only, from the server to the handler.
 */
namespace BTSTACKSERVERLib
{
    public delegate void _IBTFaxApiEvents_StateChangeEventHandler(object DeviceAddr, [System.Runtime.InteropServices.InAttribute()] object Filename, [System.Runtime.InteropServices.InAttribute()] object DestinationFilename, [System.Runtime.InteropServices.InAttribute()] object TotalWritten, short RecipID, uint OpType);
}
