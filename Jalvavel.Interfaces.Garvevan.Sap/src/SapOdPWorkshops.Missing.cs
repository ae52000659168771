namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Workshop names of production orders (written from the OdP mapper, its only caller).
    /// </summary>
    internal static class SapOdPWorkshops
    {
        /// <summary>The workshop a part gets when its order names none.</summary>
        internal const string Unknown = "Unknown"; // chosen (no part gives the value)
    }
}
