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
        Thickness = 5,
        // Other-version members: the centimetre and foot lengths that 082's PsrObjectSwitchUnit converts to the project's system; own values (chosen).
        cm = 6,
        ft = 7,
        // Other-version members that 082's Pni unit switch (PniObjectSwitchUnit) names among the lengths it converts; own values (chosen).
        Meter = 8,
        FractionalInches = 9
    }
}
