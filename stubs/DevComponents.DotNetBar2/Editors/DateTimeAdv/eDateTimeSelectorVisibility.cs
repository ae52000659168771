// Stand-in for DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.Editors.DateTimeAdv
{
    public enum eDateTimeSelectorVisibility
    {
        DateSelector,
        TimeSelector,
        Both,
        Hidden,
        // Set by 053's welder-approval renewal date columns: the selectors follow the input's format.
        Auto
    }
}
