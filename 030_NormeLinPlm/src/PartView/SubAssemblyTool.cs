namespace NormeLin.Plm.PartView
{
    public enum SubAssemblyTool
    {
        Break,
        Cut,
    }
}
