namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the E2 and W bent sections' dimensions (the class did not come with the commit): each key is its member's name.
/// </summary>
public static class DimensionIndex
{
    public const string BentE2H = "BentE2H";
    public const string BentH = "BentH";
    public const string BentB1 = "BentB1";
    public const string BentB2 = "BentB2";
    public const string BentB3 = "BentB3";
    public const string BentW1 = "BentW1";
    public const string BentW2 = "BentW2";
    public const string BentW3 = "BentW3";
    public const string BentW1Ang = "BentW1Ang";
    public const string BentAng1 = "BentAng1";
    public const string BentR1 = "BentR1";
    public const string BentR2 = "BentR2";
    public const string BentT = "BentT";
}
