using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Pincher is 0, the default.
    /// </summary>
    [Serializable]
    public enum RemnantPosition
    {
        Pincher,
        LeadingEdge,
        // Other-version member that 082's Pni job export reads a remnant's position as by default (IMT_POS); own value (chosen).
        Back = 2
    }
}
