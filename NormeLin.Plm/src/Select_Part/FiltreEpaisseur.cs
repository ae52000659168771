/*
 * Holds a unit and a numeric value and raises PropertyChanged only when a setter receives a value
 * different from the current one, so bound listeners are not notified for repeated assignments.
 * The unit starts from Param.Unite at construction, and ToString joins the unit's integer code and
 * the value with a colon.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.ComponentModel;

namespace NormeLin.Plm.Select_Part
{
    public class FiltreEpaisseur : INotifyPropertyChanged
    {
        private Unite fvUnite;

        private double fvVal;

        public Unite Unite
        {
            get
            {
                return this.fvUnite;
            }
            set
            {
                if (this.fvUnite != value)
                {
                    this.fvUnite = value;
                    this.OnPropertyChanged("Unite");
                }
            }
        }

        public double Value
        {
            get
            {
                return this.fvVal;
            }
            set
            {
                // Exact double comparison: assigning the same number raises nothing, but NaN never
                // equals itself, so assigning NaN again still raises.
                if (this.fvVal != value)
                {
                    this.fvVal = value;
                    this.OnPropertyChanged("Value");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public FiltreEpaisseur() {
            fvUnite = Param.Unite;
        }

        public override string ToString()
        {
            // For example, a unit with code 2 and a value of 1.5 gives "2:1.5" when the current
            // culture uses a dot as the decimal separator.
            return ((int)fvUnite).ToString() + ":" + Value.ToString();
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
            {
                return;
            }
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
