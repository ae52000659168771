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
        BottomFlange
    }
}
