// Stand-in for DevComponents.Editors.eDateTimePickerFormat of the DevComponents DotNetBar control library
// (not served by any registry): how a date-time input shows its value.
namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat
    {
        Time,
        Custom,
        ShortDate,
        Long,
        // The short date format (DateTimePickerFormat.Short), under the name 053's stock option designer sets.
        Short = ShortDate
    }
}
