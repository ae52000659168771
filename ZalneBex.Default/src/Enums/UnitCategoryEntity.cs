namespace ZalneBex.Default.Enums;

//for units only, not financial currency
public enum UnitCategoryEntity
{
    /// <summary>
    /// Each value is the char code of the letter, e.g. 'L' = 76, so the stored number follows from
    /// the letter.
    /// </summary>
    Unknown = 'K',
    Length = 'L',
    Surface = 'S',
    Unit = 'U',
    Volume = 'V',
    Weight = 'W'
}
