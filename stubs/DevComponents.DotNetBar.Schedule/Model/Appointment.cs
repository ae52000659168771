// Stand-in for DevComponents.Schedule.Model.Appointment of the DevComponents DotNetBar schedule library
// (not served by any registry): one calendar entry; each property set raises PropertyChanged with its name.
using System;
using System.ComponentModel;

namespace DevComponents.Schedule.Model
{
    public class Appointment : INotifyPropertyChanged
    {
        public const string CategoryBlue = "Blue";
        public const string CategoryGreen = "Green";
        public const string CategoryOrange = "Orange";
        public const string CategoryPurple = "Purple";
        public const string CategoryRed = "Red";
        public const string CategoryYellow = "Yellow";
        public const string TimerMarkerTentative = "Tentative";
        public const string TimerMarkerBusy = "Busy";
        public const string TimerMarkerOutOfOffice = "OutOfOffice";
        /// <summary>No marker: the time shows as the entry's own (a new entry's TimeMarkedAs).</summary>
        public const string TimerMarkerDefault = null;

        private string subject;
        private string tooltip;
        private DateTime startTime;
        private DateTime endTime;
        private string categoryColor;
        private string timeMarkedAs;
        private int id;
        private bool locked;
        private object tag;
        private AppointmentRecurrence recurrence;
        private string ownerKey;
        private string description;

        public event PropertyChangedEventHandler PropertyChanged;

        public Appointment()
        {
        }

        /// <summary>An entry of the given times and subject, shown under the given owner.</summary>
        public Appointment(DateTime startTime, DateTime endTime, string subject, string ownerKey)
        {
            this.startTime = startTime;
            this.endTime = endTime;
            this.subject = subject;
            this.ownerKey = ownerKey;
        }

        public string Subject { get => subject; set { subject = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Subject))); } }

        public string Tooltip { get => tooltip; set { tooltip = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tooltip))); } }

        public DateTime StartTime { get => startTime; set { startTime = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(StartTime))); } }

        public DateTime EndTime { get => endTime; set { endTime = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(EndTime))); } }

        public string CategoryColor { get => categoryColor; set { categoryColor = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(CategoryColor))); } }

        public string TimeMarkedAs { get => timeMarkedAs; set { timeMarkedAs = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(TimeMarkedAs))); } }

        public int Id { get => id; set { id = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id))); } }

        public bool Locked { get => locked; set { locked = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locked))); } }

        public object Tag { get => tag; set { tag = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tag))); } }

        public AppointmentRecurrence Recurrence { get => recurrence; set { recurrence = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Recurrence))); } }

        /// <summary>The calendar owner (a view's owner key) the entry is shown under.</summary>
        public string OwnerKey { get => ownerKey; set { ownerKey = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(OwnerKey))); } }

        public string Description { get => description; set { description = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Description))); } }

        private bool visible = true;
        private bool isSelected;
        private string imageKey;

        /// <summary>Whether the entry is selected in the views.</summary>
        public bool IsSelected { get => isSelected; set { isSelected = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected))); } }

        /// <summary>The key of the image (in the view's image list) shown on the entry.</summary>
        public string ImageKey { get => imageKey; set { imageKey = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageKey))); } }

        /// <summary>Whether the entry is one occurrence made from a recurring entry; the stand-in's model makes none.</summary>
        public bool IsRecurringInstance => RootAppointment != null;

        /// <summary>The recurring entry an occurrence was made from; null for an entry of its own.</summary>
        public Appointment RootAppointment { get; internal set; }

        /// <summary>The calendar model whose Appointments hold the entry; null while it is in none.</summary>
        public CalendarModel Calendar { get; internal set; }

        public bool Visible { get => visible; set { visible = value; OnPropertyChanged(new PropertyChangedEventArgs(nameof(Visible))); } }

        /// <summary>True when the entry spans a whole day or more, or runs over midnight.</summary>
        public bool IsMultiDayOrAllDayEvent => (EndTime - StartTime).TotalDays >= 1 || StartTime.Date != EndTime.Date;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
