/*
 * Callback signature that hands received raw bytes to a handler along with their sender.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Service
{
    public delegate void ReceiveBytesHandler(object sender, byte[] bytesReceived);
}
