namespace NormeLin.Plm.WeldingView
{
    /// <summary>
    /// A yes/no flag stored as an int column (PCE_BOO_GUID); true is stored as 1.
    /// </summary>
    public enum BZBOOL
    {
        TRUE = 1
    }
}
