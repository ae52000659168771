namespace NormeLin.Base.PlateBizLen
{
    /// <summary>
    /// Statuts des BizLen pour épaisseur.
    /// Détail dans Doc\CahierDeCharge\CDC-A2.1-01-Includepanel.doc
    /// </summary>
    public enum PlateBizLenThicknessStatus
	{
        /// <summary>
        /// Normal is zero and is the default status.
        /// </summary>
        Normal = 0,
        Excluded = 1,
        Extra = 2
    }
}
