using System;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    // Pieces of another version that the Meba records (Satz) read a cut macro's name and parameters through; no part holds
    // them and nothing in the tree shows their values: each throws NotSupportedException when reached (a part with macros).

    /// <summary>The names of the cut macros whose angles the records take.</summary>
    internal static class FinToolingName
    {
        internal static string Cut => throw new NotSupportedException("FinToolingName.Cut: its value did not come with the commit");
        internal static string AssymetricalCuts => throw new NotSupportedException("FinToolingName.AssymetricalCuts: its value did not come with the commit");
    }

    /// <summary>The names of the cut macro's length and width parameters.</summary>
    internal static class ParameterHelper
    {
        internal static string L1 => throw new NotSupportedException("ParameterHelper.L1: its value did not come with the commit");
        internal static string W1 => throw new NotSupportedException("ParameterHelper.W1: its value did not come with the commit");
        internal static string L2 => throw new NotSupportedException("ParameterHelper.L2: its value did not come with the commit");
        internal static string W2 => throw new NotSupportedException("ParameterHelper.W2: its value did not come with the commit");
    }
}
