/*
 * Holds the three numbers of a tapping tool and raises PropertyChanged from each setter only when
 * the value actually changes. The constructors set the fields directly, so building a tool raises
 * no events.
 */
using ValvoNia.Cad.Tapping;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace ValvoNia.Cad.Tapping
{
    [Serializable]
    public class TappingTool : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        private double tappedDiameter;

        public double TappedDiameter
        {
            get => tappedDiameter;
            set
            {
                // This is an exact double comparison: setting 6.0 over 6.0 raises nothing, but
                // assigning NaN always raises, because NaN never equals itself.
                if (tappedDiameter != value)
                {
                    tappedDiameter = value; OnPropertyChanged();
                }
            }
        }

        private double preHoleDiameter;

        public double PreHoleDiameter
        {
            get => preHoleDiameter;
            set
            {
                if (preHoleDiameter != value)
                {
                    preHoleDiameter = value; OnPropertyChanged();
                }
            }
        }

        private double step;

        public double Step
        {
            get => step;
            set
            {
                if (step != value)
                {
                    step = value; OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The parameterless form yields a tool whose three values are all zero.
        /// </summary>
        public TappingTool() : this(0, 0, 0) { }

        public TappingTool(double tappedDiameter, double preHoleDiameter, double step)
        {
            this.tappedDiameter = tappedDiameter;
            this.step = step;
            this.preHoleDiameter = preHoleDiameter;
        }
        /// <summary>
        /// CallerMemberName supplies the setter's property name, for example "Step" when called
        /// from the Step setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
