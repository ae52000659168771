// Stand-in for DevComponents.DotNetBar.Schedule.eTimeIndicatorArea of the DevComponents DotNetBar schedule library
// (not served by any registry): where a time indicator is drawn.
namespace DevComponents.DotNetBar.Schedule
{
    public enum eTimeIndicatorArea
    {
        Header,
        Content,
        All
    }
}
