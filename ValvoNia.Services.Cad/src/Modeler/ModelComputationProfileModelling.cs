namespace ValvoNia.Services.Cad.Modeler
{
    public enum ModelComputationProfileModelling
    {
        /// <summary>
        /// Fast is zero and therefore the default modelling mode.
        /// </summary>
        Fast,
        Real,
        // Other-version names that NormeLin.Plm (030: Part_Row.ConvertDoubleCutsToSawMacro.cs, Part_Row.UpdatePdsWithoutCalculatedIfs.cs, Part_Row.cs) reads; no part gives their values: chosen.
        Detailed = 2,
        FromCAMGeometry = 3,
        UseSymXSymY = 4
    }
}
