namespace NormeLin.Plm.PartView
{
    public enum SubAssemblyTool
    {
        Break,
        Cut,
        // the beam break-down dialog's starting preset (053); FromParam gives it the break tool's values (chosen)
        NONE,
    }
}
