namespace ValvoNia.Base.Enums
{
    using System;

    /// <summary>
    /// Lowercase and uppercase spellings are separate values. The @ is needed because "in" is a C#
    /// keyword.
    /// </summary>
    [Serializable()]
    public enum UOM
    {
        mm = 0,
        MM = 1,
        @in = 2,
        IN = 3,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        MILLIMETER = 4,
        // The unit Jalvavel.Interfaces.Pronest's nesting reader gives the plate thickness it reads from the material text (chosen).
        Thickness = 5
    }
}
