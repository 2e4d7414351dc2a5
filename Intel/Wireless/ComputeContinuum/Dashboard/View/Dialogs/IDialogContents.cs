/*
 * Per-button validity checks that dialog content exposes, plus whether its first button starts
 * disabled.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.View.Dialogs
{
    public interface IDialogContents
    {
        bool IsBtn1Valid();
        bool IsBtn2Valid();
        bool IsBtn3Valid();
        bool DisableBtn1AtLaunch();
    }
}
