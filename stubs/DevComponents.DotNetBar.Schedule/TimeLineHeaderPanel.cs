// Stand-in for DevComponents.DotNetBar.Schedule.TimeLineHeaderPanel of the DevComponents DotNetBar schedule
// library (not served by any registry): the period and interval header rows above a time line. The stand-in lays
// nothing out, so no point lies in any of its rows.
using System.Drawing;

namespace DevComponents.DotNetBar.Schedule
{
    public class TimeLineHeaderPanel : BaseItem
    {
        /// <summary>The header row under the point: none, as the stand-in lays no rows out.</summary>
        public eViewArea GetViewAreaFromPoint(Point pt)
        {
            return eViewArea.NotInView;
        }
    }
}
