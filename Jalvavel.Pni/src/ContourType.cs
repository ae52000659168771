using System;

namespace Jalvavel.Pni
{
    /// <summary>
    /// Serializable, so renaming or reordering members changes stored values.
    /// </summary>
    [Serializable]
    public enum ContourType
    {
        Outline,
        Inline,
        // Other-version members that 082's Pni Extensions (ToPniContourList/ToPartContourList) writes and reads; own values (chosen).
        Machined,
        CutOut
    }
}
