// Stand-in for DevComponents.DotNetBar.Schedule.TimeIndicator of the DevComponents DotNetBar schedule library
// (not served by any registry): a line a calendar view draws at a time (the current time, by default).
namespace DevComponents.DotNetBar.Schedule
{
    public class TimeIndicator
    {
        public bool Enabled { get; set; } = true;

        public int Thickness { get; set; } = 1;

        /// <summary>Which owners the indicator is drawn for.</summary>
        public eTimeIndicatorVisibility Visibility { get; set; } = eTimeIndicatorVisibility.Hidden;

        /// <summary>Where the indicator is drawn (header, content or both).</summary>
        public eTimeIndicatorArea IndicatorArea { get; set; } = eTimeIndicatorArea.Header;

        public ColorDef IndicatorColor { get; set; }

        public System.Drawing.Color BorderColor { get; set; } = System.Drawing.Color.Empty;

        public object Tag { get; set; }
    }
}
