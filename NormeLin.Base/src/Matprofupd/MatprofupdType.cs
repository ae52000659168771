namespace NormeLin.Base.Matprofupd
{
    /// <summary>
    /// Explicit values are kept so stored types keep their meaning.
    /// </summary>
    public enum MatprofupdType
    {
        Profile = 0,
        Material = 1, 
        Product = 2,
        // Other-version names that NormeLin.Plm (030: Part_Factory.GetHoleRefForParts.cs) reads; no part gives their values: chosen.
        Assy = 3,
        Item = 4,
        Span = 5,
        // Other-version members that NormeLin.Plm (Plate_Offcut) names; own value (chosen).
        plate_Offcut = 6,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        MatOrd = 8,
        MatPrf = 9,
        // Other-version members that Jalvavel.Processes.Plm's CheckWeightAreaProcess (082) names; own values (chosen).
        Part = 10,
        None = 11,
        MetalFactory = 12
    }
}
