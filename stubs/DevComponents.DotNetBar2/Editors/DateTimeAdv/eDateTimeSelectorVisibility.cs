// Stand-in for DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.Editors.DateTimeAdv
{
    public enum eDateTimeSelectorVisibility
    {
        DateSelector,
        TimeSelector,
        Both,
        Hidden
    }
}
