/*
 * Holds a web and a flange cutting angle, each clamped to ±90, plus a break side, and raises
 * change notifications so bound views refresh. The setters clamp and notify, while CopyFrom and
 * Copy move the fields directly and raise no events. Equality compares both angles and the side.
 * The ordering operators and CompareTo sort by web angle, then by flange angle, and ignore the
 * side. GetStringValue builds translated text from the non-zero angles, and ToString returns that
 * text.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.TradComboList;
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam.ToolingValue
{
    public class CuttingValue : INotifyPropertyChanged, IComparable
    {
        private PartBreakSide side;
        private CuttingSideCollection cuttingSides;

        /// <summary>
        /// Bounds applied by both angle setters: setting WebAngle to 120 stores 90, and setting it
        /// to -100 stores -90.
        /// </summary>
        public const double MinimumCuttingValue = -90;
        public const double MaximumCuttingValue = 90;

        double webAngle = 0; 
        public double WebAngle
        {
            get => webAngle;
            set
            {
                if (value > MaximumCuttingValue)
                    value = MaximumCuttingValue;
                else if (value < MinimumCuttingValue)
                    value = MinimumCuttingValue;
                // The change check runs after clamping, so assigning 120 when the angle is already
                // 90 raises no event.
                if (webAngle != value)
                {
                    webAngle = value;
                    OnPropertyChanged("WebAngle");
                }
            }

        }
        double flangeAngle = 0;
        public double FlangeAngle
        {
            get => flangeAngle;
            set
            {
                if (value > MaximumCuttingValue)
                    value = MaximumCuttingValue;
                else if (value < MinimumCuttingValue)
                    value = MinimumCuttingValue;
                if (flangeAngle != value)
                {
                    flangeAngle = value;
                    OnPropertyChanged("FlangeAngle");
                }
            }
        }


        public PartBreakSide Side
        {
            get => side;
            set
            {
                // A side change also raises SideInt so that bindings on the integer form refresh
                // too.
                if (Side != value)
                {
                    side = value;
                    OnPropertyChanged("Side");
                    OnPropertyChanged("SideInt");
                }
            }
        }
        public int SideInt
        {
            get => (int)side;
            set
            {
                if (SideInt != value)
                {
                    // Goes through Side so the field and both notifications are handled in one
                    // place; the number's string form parses to the enum value with that number.
                    Side = (PartBreakSide)Enum.Parse(typeof(PartBreakSide), value.ToString());
                }
            }
        }
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        /// <summary>
        /// Takes the angles and side from the source through CopyFrom; cuttingSides is not assigned
        /// on this path.
        /// </summary>
        public CuttingValue(CuttingValue cuttingValue)
        {
            CopyFrom(cuttingValue);
        }

        public CuttingValue()
        {
            side = PartBreakSide.Front;
            // A default value has zero angles and the Front side.
            cuttingSides = CuttingSideCollection.GetAll();
        }

        public string GetStringValue(bool trad = false)
        {
            UnitConverter unitConverter = new UnitConverter();
            unitConverter.SP_Type = MeasurementType.Angle;
            string sal = String.Empty;
            // Zero angles are left out, so a value with both angles at 0 gives an empty string;
            // each part ends in ", ", and Trim removes only the trailing space.
            if (this.WebAngle != 0)
            {
                sal += string.Format("{0}: {1}{2}, ", Traduction.TradWord("Angle"), unitConverter.SetVal(WebAngle), unitConverter.sLibUnit());
            }
            if (this.FlangeAngle != 0)
            {
                sal += string.Format("{0}: {1}{2}, ", Traduction.TradWord("Collé"), unitConverter.SetVal(FlangeAngle), unitConverter.sLibUnit());
            }

            return sal.Trim();

        }
 
        #region "Autres"

        /// <summary>
        /// Every instance returns the same hash, so hashed collections fall back entirely on
        /// Equals, which compares both angles and the side.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return GetStringValue(true);
        }
        public override bool Equals(Object obj)
        {

            if (obj is CuttingValue)
            {
                CuttingValue valeur = obj as CuttingValue;
                if (valeur.WebAngle == this.WebAngle &&
                    valeur.FlangeAngle == this.FlangeAngle &&
                    valeur.Side == this.Side)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        public void CopyFrom(CuttingValue cuttingValue)
        {
            // Fields are written directly, so no clamping runs and no PropertyChanged event is
            // raised; cuttingSides is not copied.
            webAngle = cuttingValue.WebAngle;
            flangeAngle = cuttingValue.FlangeAngle;
            side = cuttingValue.Side;
        }
        public CuttingValue Copy()
        {
            CuttingValue cuttingValue = new CuttingValue();
            cuttingValue.CopyFrom(this);
            return cuttingValue;
        }
        // Default comparer for sorting (by web angle then by flange angle)
        public int CompareTo(object obj)
        {
            // An argument that is not a CuttingValue, null included, yields -1 and places this
            // instance before it.
            if (obj is CuttingValue)
            {
                CuttingValue b = obj as CuttingValue;
                // For example, (web 10, flange 5) against (10, 20) has equal webs and 5 < 20, so
                // the result is -1; values that differ only in side give 0 even though Equals is
                // false.
                if (this > b)
                    return 1;
                else if (this < b)
                    return -1;
                else
                    return 0;
            }
            return -1;
        }
        /// <summary>
        /// ReferenceEquals is used so the null checks do not call back into this operator; once
        /// both sides are non-null, Equals decides.
        /// </summary>
        public static bool operator ==(CuttingValue val1, CuttingValue val2)
        {
            //If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(val1, null) && object.ReferenceEquals(val2, null))
                return true;



            //In case the compared object is null
            if (!object.ReferenceEquals(val1, null) && object.ReferenceEquals(val2, null))
                return false;

            //In case the base object is null
            if (object.ReferenceEquals(val1, null) && !object.ReferenceEquals(val2, null))
                return false;

            return val1.Equals(val2);

        }
        public static bool operator !=(CuttingValue val1, CuttingValue val2)
        {
            return !(val1 == val2);
        }
        public static bool operator <(CuttingValue val1, CuttingValue val2)
        {

            // The web angle decides first, the flange angle only breaks ties, and the side never
            // takes part.
            if (val1.WebAngle != val2.WebAngle)
            {
                return val1.WebAngle < val2.WebAngle;
            }
            else if (val1.FlangeAngle != val2.FlangeAngle)
            {
                return val1.FlangeAngle < val2.FlangeAngle;
            }

            return false;
        }
        public static bool operator >(CuttingValue val1, CuttingValue val2)
        {

            // Equal angles are not greater, whatever the Side, matching the ordering used by "<".
            if (val1 == val2 || (val1.WebAngle == val2.WebAngle && val1.FlangeAngle == val2.FlangeAngle))
            {
                return false;
            }
            else if (val1 < val2)
            {
                return false;
            }

            // Reached only when the angles differ and "<" is false, which means val1 sorts after
            // val2.
            return true;
        }
    }

}
