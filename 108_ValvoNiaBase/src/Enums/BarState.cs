namespace ValvoNia.Base.Enums;

public enum BarState
{
    /// <summary>Regular rods filed by CA</summary>
    Default = 0,

    T_In_I = 1,

    TrimCut = 2,
    GroupMacro = 3
}
