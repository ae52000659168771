// Stand-in for DevComponents.DotNetBar.Schedule.CustomCalendarItem of the DevComponents DotNetBar schedule library
// (not served by any registry): an item the program adds to a calendar view itself (CalendarView.CustomItems),
// shown under an owner; a copy names the item it was copied from as its base item.
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar.Schedule
{
    public class CustomCalendarItem : CalendarItem
    {
        /// <summary>The item this one is a copy of, or null.</summary>
        public virtual CustomCalendarItem BaseCalendarItem { get; set; }

        /// <summary>The owner (an owner key of the view's model) the item is shown under.</summary>
        public string OwnerKey { get; set; } = "";

        /// <summary>Whether the item may not be moved or resized.</summary>
        public bool Locked { get; set; }

        /// <summary>The category colour name the item is drawn with.</summary>
        public string CategoryColor { get; set; }

        public override BaseItem Copy()
        {
            CustomCalendarItem copy = new CustomCalendarItem();
            CopyToItem(copy);
            return copy;
        }

        protected override void CopyToItem(BaseItem copy)
        {
            base.CopyToItem(copy);
            if (copy is CustomCalendarItem item)
            {
                item.OwnerKey = OwnerKey;
                item.Locked = Locked;
                item.CategoryColor = CategoryColor;
            }
        }
    }
}
