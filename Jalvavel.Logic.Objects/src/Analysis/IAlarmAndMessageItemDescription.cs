namespace Jalvavel.Logic.Objects.Analysis;

/// <summary>
/// La classe gérant de la description de contenu des messages ou alarmes
/// </summary>
public interface IAlarmAndMessageItemDescription
{
    string Description { get; set; }
    /// <summary>
    /// True when Description holds a fallback text rather than one defined for the item.
    /// </summary>
    bool DefaultDescription { get; set; }
}
