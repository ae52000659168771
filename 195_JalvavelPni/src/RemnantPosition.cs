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
        LeadingEdge
    }
}
