/*
 * Button kinds that can be passed to dialogs, numbered 0 to 11; the push-button dialog passes NONE
 * for all three slots.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public enum DialogButtonType
    {
        NONE = 0,
        Save = 1,
        Ok = 2,
        Cancel = 3,
        Block = 4,
        Close = 5,
        Delete = 6,
        ReceiveFiles = 7,
        StartChat = 8,
        EstablishConnection = 9,
        Decline = 10,
        Add = 11,
    }
}
