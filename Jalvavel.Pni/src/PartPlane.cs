using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Unknown is 0, the default for an unset field.
    /// </summary>
    [Serializable]
    public enum PartPlane
    {
        Unknown,
        FrontWeb,
        BackWeb,
        TopFlange,
        BottomFlange,
        // Other-version member that 082's Pni Extensions (ToPartPlane/ToDstvNiv) maps; own value (chosen).
        O
    }
}
