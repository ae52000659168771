/*
 * Holds a project element, a weight and an optional maximum weight for data binding, and raises
 * PropertyChanged whenever a setter stores a value different from the current one. Both
 * constructors start with a new Element, and Clear resets all three properties through their
 * setters so that listeners hear each change.
 */
using System.ComponentModel;
using ValvoNia.Base;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.Ship.Package
{
    public class PackageElement : INotifyPropertyChanged
    {
        #region Property Declarations

        double _weight;
        /// <summary>
        /// Null means no maximum weight is set, which is also the state Clear restores.
        /// </summary>
        double? _maxWeight;
        Element _project = null;

        public Element Project
        {
            get
            {
                return _project;
            }
            set
            {
                if (_project != value)
                {
                    _project = value;
                    OnPropertyChanged("Project");
                }
            }
        }

        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        public double? MaxWeight
        {
            get
            {
                return _maxWeight;
            }
            set
            {
                // This is a lifted nullable comparison: null against null counts as equal and
                // raises nothing, while null against any number raises the event.
                if (_maxWeight != value)
                {
                    _maxWeight = value;
                    OnPropertyChanged("MaxWeight");
                }
            }
        }
        #endregion Property Declarations

        public event PropertyChangedEventHandler PropertyChanged;

        public PackageElement()
        {
            // Assigned to the field directly, so no PropertyChanged is raised during construction.
            this._project = new Element();
        }

        public PackageElement(string name, int id)
        {
            this._project = new Element(name, id);
        }

        /// <summary>
        /// Goes through the setters, so only the properties that actually change raise an event,
        /// and calling Clear a second time raises none.
        /// </summary>
        public void Clear()
        {
            this.Project = null;
            this.Weight = 0;
            this.MaxWeight = null;
        }

        /// <summary>
        /// Raises nothing when no handler is attached. The setters pass their names explicitly, so
        /// the CallerMemberName default only applies to callers that omit the argument.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName]string propertyname = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
}
