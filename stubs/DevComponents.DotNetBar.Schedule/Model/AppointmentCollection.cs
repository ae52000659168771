// Stand-in for DevComponents.Schedule.Model.AppointmentCollection of the DevComponents DotNetBar schedule library
// (not served by any registry): the entries of a calendar model.
using System.Collections.ObjectModel;

namespace DevComponents.Schedule.Model
{
    public class AppointmentCollection : Collection<Appointment>
    {
        private readonly CalendarModel owner;

        public AppointmentCollection()
        {
        }

        /// <summary>A model's own collection: the entries it holds name the model as their Calendar.</summary>
        public AppointmentCollection(CalendarModel owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Appointment item)
        {
            base.InsertItem(index, item);
            if (owner != null && item != null)
                item.Calendar = owner;
        }

        protected override void SetItem(int index, Appointment item)
        {
            if (owner != null && this[index] != null)
                this[index].Calendar = null;
            base.SetItem(index, item);
            if (owner != null && item != null)
                item.Calendar = owner;
        }

        protected override void RemoveItem(int index)
        {
            if (owner != null && this[index] != null)
                this[index].Calendar = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            if (owner != null)
                foreach (Appointment item in this)
                    if (item != null)
                        item.Calendar = null;
            base.ClearItems();
        }
    }
}
