/*
 * Editor column display choice: value with text, or text only.
 */
namespace ElnoRa.Data.Alridex.EnumEditor
{
    public enum ColumnDisplay
    {
        ValueAndText = 0,
        TextOnly,
    }
}
