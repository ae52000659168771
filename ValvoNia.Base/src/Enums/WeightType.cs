namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Net is the zero default.
    /// </summary>
    public enum WeightType
    {
        Net = 0,
        Gross = 1,
        Cad = 2,
        Customer = 3,
        /// <summary>Members of another version that NormeLin.Base's PartWeight reads; the tree pins no meaning for them.</summary>
        kg = 4,
        g = 5,
        BarWeight = 6,
        TubeWeight = 7,
        // Other-version member that NormeLin.Plm's package component view takes as its default; own value (chosen).
        Nest = 8,
        // Other-version names that NormeLin.Plm (030: Part_Base_Row.cs) reads; no part gives their values: chosen.
        FromCAD = 9,
        FromCustom = 10,
        FromRaw = 11,
        FromSettings = 12,
        // Other-version names of the part weight sources that 082's PsrCreator (GetRealPartWeight) reads; no part gives their values: chosen.
        SOLROZO = 13,
        MEM_CUR = 14,
        ORI_CUR = 15,
        USER = 16,
        // Other-version name that 145's shipping service takes as a new shipment's weight type; no part gives its value: chosen.
        Theorical = 17,
        // Other-version names of the shipping weight kinds that 053's package column builder (BuildPackageColumns) heads its weight columns by; no part gives their values: chosen.
        UnitizedWeightKg = 18,
        Modular_Weight = 19
    }
}
