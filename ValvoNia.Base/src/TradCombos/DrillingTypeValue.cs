namespace ValvoNia.Base.TradCombos
{
    /// <summary>
    /// The drilling kinds, with the values DrillingTypeCollection stores for them.
    /// </summary>
    public enum DrillingTypeValue
    {
        Brinelling = 1,
        Curve = 3,
        Slot = 4,
        Triangular = 8,
        Rectangle = 9,
        Round = 12,
        Enum = 13,
        Tiring = 14,
        Square = 16,
        Obround = 99,
        Delete = DrillingType.DeleteValue,
        Scribing = DrillingType.ScribingValue,
        INT01 = DrillingType.MacroINT01Value,
        INT02 = DrillingType.MacroINT02Value,
        INT03 = DrillingType.MacroINT03Value,
        Inline = DrillingType.Inline
    }
}
