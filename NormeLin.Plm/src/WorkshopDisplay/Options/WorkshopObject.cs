/*
 * Abstract base for every item on the workshop display. It stores a display duration in seconds
 * and a comment, and raises PropertyChanged when either changes. DisplayTime is a TimeSpan view
 * over the same seconds field and is excluded from XML, so only Time is persisted. XmlInclude
 * lists the subclasses XmlSerializer may meet behind a WorkshopObject reference. Equals treats any
 * two objects of the same runtime type as equal, and subclasses add their own field checks on top.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    /// <summary>
    /// Definuje jeden ze dvou možných zobrazení na obrazovce
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(WorkshopGadget))]
    [XmlInclude(typeof(WorkshopObjectWithFilter))]
    [XmlInclude(typeof(WorkshopDocument))]
    [XmlInclude(typeof(WorkshopBalance))]
    public abstract class WorkshopObject : INotifyPropertyChanged
    {
        protected WorkshopObject() { }

        #region IMPLEMENTAION OF INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged ([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
        }
        #endregion

        #region PRIVATE FIELDS
        double time;
        /// <summary>
        /// Starts as empty rather than null, so a fresh item has a usable comment.
        /// </summary>
        string comment = string.Empty;
        #endregion

        #region PUBLIC PROPERTIES
        public double Time
        {
            get { return time; }
            set
            {
                // Setting the same value again raises no event.
                if (time != value)
                {
                    time = value;
                    OnPropertyChanged("Time");
                }
            }
        }

        public String Comment
        {
            get { return comment; }
            set
            {
                if (comment != value)
                {
                    comment = value;
                    OnPropertyChanged("Comment");
                }

            }
        }

        /// <summary>
        /// Z těchto vlastností se vytvoří kalkulovaný field DispatherTime
        /// </summary>
        [XmlIgnore]
        public TimeSpan DisplayTime
        {
            // Converts the stored seconds: a Time of 90 reads as 00:01:30.
            get { return TimeSpan.FromSeconds(time); }
            set
            {
                // Writes the field directly, so a DisplayTime of 1.5 minutes stores 90 and raises
                // only "DisplayTime", not "Time".
                time = value.TotalSeconds;
                OnPropertyChanged("DisplayTime");
            }
        }
        #endregion

        #region PUBLIC METHODS
        public override bool Equals(object obj)
        {
            // Comparing runtime types means a gadget never equals a document, even when a subclass
            // calls this base check.
            if (obj == null || !this.GetType().Equals(obj.GetType()))
                return false;

            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
