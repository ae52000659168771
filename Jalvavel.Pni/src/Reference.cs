using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Unknown is 0, the default for an unset field.
    /// </summary>
    [Serializable]
    public enum Reference
    {
        Unknown,
        TopEdge,
        Previous,
        Axis,
        BottomEdge,
        // Other-version members that 082's Pni Extensions (ToReference/ToDstvRef) maps; own values (chosen).
        W,
        O
    }
}
