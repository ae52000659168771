namespace ValvoNia.Services.Cad.Modeler
{
    public enum ModelComputationData
    {
        /// <summary>
        /// RawVolume is zero and therefore the default when no kind is chosen.
        /// </summary>
        RawVolume,
        NetVolume,
        // Other-version names that NormeLin.Plm (030: Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.UpdatePdsWithoutCalculatedIfs.cs, Part_Row.cs) reads; no part gives their values: chosen.
        ComputeWeightAndBbox = 2,
        GrossWeightBasedOnBoundary = 3,
        Weight = 4
    }

}
