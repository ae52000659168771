namespace Jalvavel
{
    /// <summary>
    /// The piece that PartHole reads its hidden metadata keys through. It decodes nothing: it
    /// hands the id on to the ResourceStrings runtime linked into this project, as jm.fwd does.
    /// </summary>
    internal static class MacroManagerHelper
    {
        public static string fwd(int id) => ResourceStrings.Get(id);
    }
}
