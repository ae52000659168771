namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// Names of the model conversion (another version's class, in no part; written from SpProject, its only caller).
    /// </summary>
    internal static class ModelConversion
    {
        /// <summary>The workshop of fragments, left out of a project's workshop list.</summary>
        internal const string FragmentWorkshop = "Fragment"; // chosen (no part gives the value)
    }
}
