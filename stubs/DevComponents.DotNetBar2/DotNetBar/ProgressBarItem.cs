// Stand-in for DevComponents.DotNetBar.ProgressBarItem of the DevComponents DotNetBar control library
// (not served by any registry): a progress bar item of a bar; Value is kept between Minimum and Maximum.
using System;

namespace DevComponents.DotNetBar
{
    public class ProgressBarItem : BaseItem
    {
        private int _value;

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public eProgressItemType ProgressType { get; set; }

        public bool TextVisible { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public int Step { get; set; } = 1;

        public void PerformStep()
        {
            Value += Step;
        }
    }
}
