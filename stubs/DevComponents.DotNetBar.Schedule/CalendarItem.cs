// Stand-in for DevComponents.DotNetBar.Schedule.CalendarItem of the DevComponents DotNetBar schedule library
// (not served by any registry): an item a calendar view shows over a time span. It holds its span, text,
// bounds and selection; the stand-in's view draws no items, so nothing hit-tests or paints it on its own.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Schedule
{
    public class CalendarItem : BaseItem
    {
        /// <summary>The part of an item a mouse action works on.</summary>
        public enum eHitArea
        {
            None,
            Move,
            LeftResize,
            RightResize,
            TopResize,
            BottomResize
        }

        private DateTime startTime;
        private DateTime endTime;
        private string text;
        private bool isSelected;

        public event EventHandler StartTimeChanged;

        public event EventHandler EndTimeChanged;

        public event EventHandler TextChanged;

        public event EventHandler IsSelectedChanged;

        public virtual DateTime StartTime
        {
            get { return startTime; }
            set
            {
                if (startTime == value)
                    return;
                startTime = value;
                StartTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual DateTime EndTime
        {
            get { return endTime; }
            set
            {
                if (endTime == value)
                    return;
                endTime = value;
                EndTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The item's text; a change raises TextChanged.</summary>
        public override string Text
        {
            get { return text; }
            set
            {
                if (text == value)
                    return;
                text = value;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                IsSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Where the item stands on its view.</summary>
        public Rectangle Bounds { get; set; }

        /// <summary>The part of the item the mouse is over.</summary>
        public eHitArea HitArea { get; set; }

        public virtual void InternalMouseMove(MouseEventArgs objArg)
        {
        }

        /// <summary>Called when the item is double-clicked; the stand-in's view hit-tests no items, so nothing calls it.</summary>
        protected virtual void InvokeDoubleClick()
        {
        }

        /// <summary>Copies the item's span, text, tag and selection to the given copy.</summary>
        protected virtual void CopyToItem(BaseItem copy)
        {
            if (copy is CalendarItem item)
            {
                item.StartTime = StartTime;
                item.EndTime = EndTime;
                item.Text = Text;
                item.Tag = Tag;
                item.Name = Name;
                item.Visible = Visible;
                item.Enabled = Enabled;
            }
        }
    }
}
