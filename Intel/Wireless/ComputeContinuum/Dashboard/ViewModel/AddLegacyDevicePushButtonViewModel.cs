/*
 * View model with no state or behavior; construction does nothing.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.ViewModel
{
    public class AddLegacyDevicePushButtonViewModel
    {
        public AddLegacyDevicePushButtonViewModel()
        {
        }
    }
}
