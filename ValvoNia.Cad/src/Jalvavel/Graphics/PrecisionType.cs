namespace Jalvavel.Graphics
{
    /// <summary>
    /// Unknown (0) is kept separate from None (1), so an unset value is not the same as an explicit
    /// choice of no precision.
    /// </summary>
    public enum PrecisionType
    {
        Unknown = 0,
        None = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        // Other-version names that the ElnoRa.Graphics work units (169, WorkUnits N-Z) read; no part gives their values: chosen.
        Graphic = 5,
        // Other-version name that ValvoNia.Services.Cad (055: src/Modeler PartDataComputer) asks hole solids for; no part gives its value: chosen.
        Special = 6,
        // Other-version names that ValvoNia.Services.Cad (055: ComputeScribingProcess) reads; no part gives their values: chosen.
        Perfect = 7,
        // Other-version name that 116's girder CAM export asks a contour's exact solids for; own value (chosen).
        NURBS = 8,
    }
}
