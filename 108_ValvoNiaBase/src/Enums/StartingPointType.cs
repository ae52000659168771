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
        BYLENGTH
    }
}
