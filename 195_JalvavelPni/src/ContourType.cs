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
        Inline
    }
}
