namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles;

/// <summary>
/// Keys of the profile dimensions that the bar, angle, channel and Z sections read and write (the class did not come
/// with the commit). Each key is its member's name upper-cased, as TryGetDim looks keys up.
/// </summary>
public static class ProfileDimensions
{
    public const string B = "B";
    public const string B_Bottom = "B_BOTTOM";
    public const string B_Top = "B_TOP";
    public const string B_Total = "B_TOTAL";
    public const string B_Total_Top = "B_TOTAL_TOP";
    public const string BottomFlangeLipsHeight = "BOTTOMFLANGELIPSHEIGHT";
    public const string BottomFlangeThickness = "BOTTOMFLANGETHICKNESS";
    public const string BottomFlangeWidth = "BOTTOMFLANGEWIDTH";
    public const string BottomWebGap = "BOTTOMWEBGAP";
    public const string Bs = "BS";
    public const string H = "H";
    public const string H_Total = "H_TOTAL";
    public const string Height = "HEIGHT";
    public const string R_Root = "R_ROOT";
    public const string T = "T";
    public const string T_Bottom = "T_BOTTOM";
    public const string T_Top = "T_TOP";
    public const string T_Web = "T_WEB";
    public const string TopFlangeLipsHeight = "TOPFLANGELIPSHEIGHT";
    public const string TopFlangeThickness = "TOPFLANGETHICKNESS";
    public const string TopFlangeWidth = "TOPFLANGEWIDTH";
    public const string TopWebGap = "TOPWEBGAP";
    public const string WebThickness = "WEBTHICKNESS";
}
