// Stand-in for DevComponents.AdvTree.eCellEditorType of the DevComponents DotNetBar control library (not
// served by any registry).
namespace DevComponents.AdvTree
{
    public enum eCellEditorType
    {
        Default,
        NumericInteger,
        NumericDouble,
        NumericCurrency,
        Custom,
        TextBox,
        // the date-time input editor (053's revision-date cell)
        DateTimeAdv
    }
}
