// Stand-in for DevComponents.DotNetBar.Schedule.eTimeIndicatorVisibility of the DevComponents DotNetBar schedule library
// (not served by any registry): which owners a time indicator is drawn for.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eTimeIndicatorVisibility
    {
        Hidden,
        AllResources,
        SelectedResources
    }
}
