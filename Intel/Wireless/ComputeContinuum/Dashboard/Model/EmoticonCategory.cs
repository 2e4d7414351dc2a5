/*
 * Face kinds numbered 0 to 7, with Nothing as 0, the enum's default value.
 */
namespace Intel.Wireless.ComputeContinuum.Dashboard.Model
{
    public enum EmoticonCategory
    {
        Nothing = 0,
        SmileyFace = 1,
        FrownyFace = 2,
        WinkyFace = 3,
        LaughingFace = 4,
        TongueFace = 5,
        SurpisedFace = 6,
        AngryFace = 7,
    }
}
