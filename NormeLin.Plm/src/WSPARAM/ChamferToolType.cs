namespace NormeLin.Plm.WSPARAM
{
    public enum ChamferToolType
    {
        Cut,

        Milling,

        // Other-version members 082's DrafterIniFileCreator (GetChamferToolType) returns; own values (chosen).
        TumblerAngularMilling,
        RearMilling
    }
}
