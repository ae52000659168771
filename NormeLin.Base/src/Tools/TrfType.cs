namespace NormeLin.Base.Tools
{
    /// <summary>
    /// Kinds of the traceable fabrication rows (tracable_fabrication.trf_type) that NormeLin.Plm's production reads a
    /// bundle's entities by; nothing in the tree shows the codes (value chosen).
    /// </summary>
    public enum TrfType
    {
        BDL = 1 // a bundle; chosen
    }
}
