namespace ValvoNia.Base.Enums
{
    public enum CncPositionMacro
    {
        Unknow = 0,
        PincherSide = 1,
        LeadingEdgeSide = 2,
        // Other-version members that NormeLin.Plm's ItemAutorisation names; own values (chosen).
        Rotation180 = 3,
    }
}
