/*
 * Holds the lengths the stretch dialog binds to and raises PropertyChanged so bound controls
 * refresh. InitialLength is fixed at construction, StretchLength is edited by the user, and
 * FinalLength and StretchLengthValid follow from it.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public class FormStretchPresenterView : INotifyPropertyChanged
    {
        #region Properties

        private double _initialLength;
        public double InitialLength
        {
            get { return _initialLength; }
        }

        private double _finalLength;
        public double FinalLength
        {
            get { return _finalLength; }
            // Set only through CalculateFinalLength.
            private set
            {
                if (_finalLength != value)
                {
                    _finalLength = value;
                    OnPropertyChanged();
                }
            }
        }

        private double _stretchLength;
        public double StretchLength
        {
            get { return _stretchLength; }
            // For example, with an initial length of 1000, entering 250 gives 1250 and valid;
            // entering -50 gives 950 and not valid.
            set
            {
                if (_stretchLength != value)
                {
                    _stretchLength = value;
                    // FinalLength is recalculated and its notification raised before
                    // StretchLength's, so handlers of either see a consistent pair.
                    CalculateFinalLength();
                    OnPropertyChanged();

                    // Zero, the starting value, is not valid, and this matches the default false,
                    // so no change is raised until the user enters something.
                    StretchLengthValid = StretchLength > 0;
                }
            }
        }

        private bool _stretchLengthValid;
        public bool StretchLengthValid
        {
            get
            {
                return _stretchLengthValid;
            }
            private set
            {
                if (_stretchLengthValid != value)
                {
                    _stretchLengthValid = value;
                    OnPropertyChanged();
                }
            }
        }

        #endregion Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public FormStretchPresenterView(double initialLength)
        {
            _initialLength = initialLength;
            // No handler can be attached yet, so this sets FinalLength to the initial length
            // without raising an event.
            CalculateFinalLength();
        }

        private void CalculateFinalLength()
        {
            FinalLength = InitialLength + StretchLength;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
