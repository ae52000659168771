// Stand-in for DevComponents.DotNetBar.Schedule.DaySlotAppearance of the DevComponents DotNetBar schedule library
// (not served by any registry): how a day slot is painted; the view that paints it is not part of the stand-in.
namespace DevComponents.DotNetBar.Schedule
{
    public class DaySlotAppearance
    {
        public DaySlotAppearance()
        {
        }

        /// <summary>The slots from the start to the end time, with their fill and hour/half-hour border colours.</summary>
        public DaySlotAppearance(DevComponents.Schedule.Model.WorkTime startTime, DevComponents.Schedule.Model.WorkTime endTime,
            System.Drawing.Color backColor, System.Drawing.Color hourBorderColor, System.Drawing.Color halfHourBorderColor)
        {
            StartTime = startTime;
            EndTime = endTime;
            BackColor = backColor;
            HourBorderColor = hourBorderColor;
            HalfHourBorderColor = halfHourBorderColor;
        }

        public DevComponents.Schedule.Model.WorkTime StartTime { get; set; }

        public DevComponents.Schedule.Model.WorkTime EndTime { get; set; }

        public System.Drawing.Color BackColor { get; set; }

        public System.Drawing.Color HourBorderColor { get; set; }

        public System.Drawing.Color HalfHourBorderColor { get; set; }
    }
}
