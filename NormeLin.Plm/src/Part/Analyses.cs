namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Analysis kinds that Part_Row (another version's piece) proposes in PCE_ANL from the profile category when the product changes.
    /// No part gives their values: chosen.
    /// </summary>
    internal enum Analyses
    {
        standard = 0,
        profile = 1,
        tube = 2,
        assemblage = 3
    }
}
