namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Words of another version's vocabulary (in no part; written from the OdP mapper's MSTR grade names, its only
    /// caller).
    /// </summary>
    internal static class Vocabulary
    {
        /// <summary>The sign put before a negative temperature in a resilience name.</summary>
        internal const string result_neg = "-"; // chosen (the sign the sibling names write, e.g. "-40 C")
    }
}
