// Stand-in for DevComponents.Editors.eDateTimePickerFormat of the DevComponents DotNetBar control library
// (not served by any registry): how a date-time input shows its value.
namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat
    {
        Time,
        Custom,
        ShortDate,
        Long
    }
}
