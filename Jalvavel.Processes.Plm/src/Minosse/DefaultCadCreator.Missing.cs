using System;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// The default CAD data of the Minosse checking: the one material that every bar and part of its FNC file refers to
    /// (MinosseNestingMacroChecking.GetFncFile). The class did not come with the commit and nothing shows the material's
    /// name: it throws.
    /// </summary>
    internal static class DefaultCadCreator
    {
        internal static string DefaultMaterial => throw new NotSupportedException("DefaultCadCreator.DefaultMaterial: its value did not come with the commit");
    }
}
