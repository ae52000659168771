namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The values start at 1, so a value of 0 matches no member.
    /// </summary>
    public enum StartingPointType
    {
        Point = 1,
        Straight = 2,
        Round = 3,
        // Other-version members the 4.1.3 drafter (042) names; own values (chosen).
        BYANGLE,
        BYLENGTH,
        // Other-version members 082's DrafterIniFileCreator names: no starting point (its reference writer zeroes the offset for it)
        // and the automatic one; own values (chosen).
        NONE = 0,
        Automatic = 6
    }
}
