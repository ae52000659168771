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
        LB = 3
    }
}
