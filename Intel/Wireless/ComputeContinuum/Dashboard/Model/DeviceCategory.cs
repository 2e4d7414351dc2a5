/*
 * Top-level device kinds numbered 0 to 12, with None as 0, which is also the enum's default value.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    public enum DeviceCategory
    {
        None = 0,
        Computer = 1,
        Input = 2,
        Print = 3,
        Camera = 4,
        Storage = 5,
        Network = 6,
        Display = 7,
        Multimedia = 8,
        Gaming = 9,
        Phone = 10,
        Audio = 11,
        Other = 12,
    }
}
