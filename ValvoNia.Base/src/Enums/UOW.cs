namespace ValvoNia.Base.Enums
{
    using System;

    /// <summary>
    /// Lowercase and uppercase spellings are separate values.
    /// </summary>
    [Serializable()]
    public enum UOW
    {
        kg = 0,
        KG = 1,
        lb = 2,
        LB = 3,
        // Other-version members: the gram and ounce weights that 082's PsrObjectSwitchUnit converts to the project's system; own values (chosen).
        g = 4,
        oz = 5
    }
}
