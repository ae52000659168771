// Stand-in for DevComponents.DotNetBar.Schedule.eCondensedViewVisibility of the DevComponents DotNetBar schedule library
// (not served by any registry): which owners the time line's condensed view is shown for.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eCondensedViewVisibility
    {
        AllResources,
        SelectedResource,
        Hidden
    }
}
