/*
 * Holds a set of import settings: a precision, plate and profile limits, which element kinds to
 * import, a NURBS length, an analysis time limit and a list of BlockFilter rules. Every setter
 * except MaximumAnalysisTime's raises PropertyChanged, so a bound view can refresh. BlockFilters
 * is a SortableBindingList, so a grid can edit the rules directly. Copies are made through the
 * copy constructor, which Clone wraps for ICloneable callers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Collections;
namespace ValvoNia.Cad.Step
{
    public class StepImportOptions : INotifyPropertyChanged, ICloneable
    {
        private double _precision;
        private double _maxPlateThickness;
        private double _minProfileLength;
        private bool _importPlates;
        private bool _importProfiles;
        private double _nurbsLength;
        private double _maximumAnalysisTime;
        /// <summary>
        /// Starts as an empty list rather than null, so callers and the copy constructor can
        /// enumerate it at once; replacing the whole list through the setter raises a notification.
        /// </summary>
        private SortableBindingList<BlockFilter> _blockFilters;
        /// <summary>
        /// Subscriber list behind PropertyChanged; the copy constructor does not copy it, so a
        /// clone starts with no subscribers.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        public double Precision
        {
            get
            {
                return _precision;
            }

            set
            {
                _precision = value;
                OnPropertyChanged("Precision");
            }
        }
        
        public double MaxPlateThickness
        {
            get
            {
                return _maxPlateThickness;
            }

            set
            {
                _maxPlateThickness = value;
                OnPropertyChanged("MaxPlateThickness");
            }
        }

        public double MinProfileLength
        {
            get
            {
                return _minProfileLength;
            }

            set
            {
                _minProfileLength = value;
                OnPropertyChanged("MinProfileLength");
            }
        }

        public bool ImportPlates
        {
            get
            {
                return _importPlates;
            }

            set
            {
                _importPlates = value;
                OnPropertyChanged("ImportPlates");
            }
        }

        public bool ImportProfiles
        {
            get
            {
                return _importProfiles;
            }

            set
            {
                _importProfiles = value;
                OnPropertyChanged("ImportProfiles");
            }
        }

        public double NurbsLength
        {
            get
            {
                return _nurbsLength;
            }

            set
            {
                _nurbsLength = value;
                OnPropertyChanged("NurbsLength");
            }
        }
        /// <summary>
        /// Setting this raises no PropertyChanged, so bound views are not told when it changes.
        /// </summary>
        public double MaximumAnalysisTime
        {
            get
            {
                return _maximumAnalysisTime;
            }

            set
            {
                _maximumAnalysisTime = value;
            }
        }

        public SortableBindingList<BlockFilter> BlockFilters
        {
            get
            {
                return _blockFilters;
            }

            set
            {
                _blockFilters = value;
                OnPropertyChanged("BlockFilters");
            }
        }
        /// <summary>
        /// Defaults: precision 0.01, plate thickness limit 50, minimum profile length 100, NURBS
        /// length 3, analysis time 15, plates and profiles both imported, and no block filters. The
        /// fields are assigned directly, so no notification fires during construction.
        /// </summary>
        public StepImportOptions()
        {
            _precision = 0.01;
            _maxPlateThickness = 50.0;
            _importProfiles = true;
            _importPlates = true;
            _nurbsLength = 3.00;
            _blockFilters = new SortableBindingList<BlockFilter>();
            _minProfileLength = 100;
            _maximumAnalysisTime = 15;
        }
        /// <summary>
        /// Copies every value field of the source; mixing field and property reads gives the same
        /// values, because the getters only return the fields.
        /// </summary>
        public StepImportOptions(StepImportOptions clone)
        {
            this._precision = clone._precision;
            this._importProfiles = clone.ImportProfiles;
            this._maximumAnalysisTime = clone._maximumAnalysisTime;
            this._maxPlateThickness = clone.MaxPlateThickness;
            this._minProfileLength = clone.MinProfileLength;
            this._importPlates = clone.ImportPlates;
            this._nurbsLength = clone.NurbsLength;
            // The new list is separate, so adding or removing rules on one copy leaves the other's
            // list unchanged. It holds the same BlockFilter objects, though, so editing a rule's
            // name or mode shows in both.
            this._blockFilters = new SortableBindingList<BlockFilter>();
            // Adds go through the BlockFilters property, which at this point returns the list just
            // created above.
            foreach (var o in clone.BlockFilters)
                BlockFilters.Add(o);
        }
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = null;
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler =
                      (PropertyChangedEventHandler)System.Delegate.Combine(oldHandler, value);
                    // CompareExchange stores the combined list only if the field still holds
                    // oldHandler, and it returns what the field held; a mismatch means another
                    // thread changed it first, so the loop retries.
                    handler = System.Threading.Interlocked.CompareExchange(
                      ref _propertyChanged, newHandler, oldHandler);
                }
                while (oldHandler != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler = null;
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    // Removing a handler that was never added yields the same list, so the
                    // exchange succeeds on the first pass and nothing changes.
                    newHandler = (PropertyChangedEventHandler)System.Delegate.Remove(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                      ref _propertyChanged, newHandler, oldHandler);
                }
                while (oldHandler != handler);
            }
        }
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns the copy typed as object, so callers must cast it; the result is the same as
        /// calling the copy constructor.
        /// </summary>
        public object Clone()
        {
            return new StepImportOptions(this);
        }
    }
}
