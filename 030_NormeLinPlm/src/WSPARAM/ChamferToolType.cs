namespace NormeLin.Plm.WSPARAM
{
    public enum ChamferToolType
    {
        Cut,

        Milling
    }
}
