namespace ElnoRa.Data.Alridex
{
    /// <summary>
    /// The exception texts of another version that FrmDrawingCopie's SelectElement throws with (in no part); the texts are chosen.
    /// </summary>
    internal static class _Def
    {
        internal static class EXCEPTION
        {
            // Followed by the name of the argument that is null.
            internal const string EXCEPTION_INITIALISATION_NULL = "Initialisation with a null value: ";
            internal const string EXCEPTION_ELEMENTNOTNULLORCREATED = "The element must be given and created.";
            internal const string EXCEPTION_ELEMENT_IMPOSSIBLE_COPIE = "These elements cannot be copied.";
        }
    }
}
