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

        // The bar's look and menu settings (112's profile management screen sets them); kept, nothing drawn from them.
        public ElementStyle BackStyle { get; } = new ElementStyle();

        public float ChunkGradientAngle { get; set; }

        public eMenuVisibility MenuVisibility { get; set; }

        public bool RecentlyUsed { get; set; }

        public void PerformStep()
        {
            Value += Step;
        }
    }
}
