using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Robot
{
    /// <summary> Contains leadin and leadout informations. </summary>
    public class LeadcutLeadInOptions : INotifyPropertyChanged, ICloneable
    {
        #region Properties

        /// <summary> The thickness. </summary>
        private double thickness;

        /// <summary> The leadin type. </summary>
        private LeadInType leadInType;

        /// <summary> The leadout type. </summary>
        private LeadOutType leadOutType;

        /// <summary> The leadin dimension. </summary>
        private double leadInDimension;

        /// <summary> The leadout dimension. </summary>
        private double leadOutDimension;

        /// <summary> The pre-hole diameter. </summary>
        private double preHoleDiameter;

        /// <summary> Gets the thickness. </summary>
        ///
        /// <value> The thickness. </value>
        public double Thickness
        {
            get => thickness;
            set
            {
                // Exact double comparison; only a bit-identical value suppresses the event. A NaN
                // never equals itself, so assigning NaN raises the event every time.
                if (thickness == value)
                {
                    return;
                }

                thickness = value;
                OnPropertyChanged(nameof(Thickness));
            }
        }

        /// <summary> Gets the type of the lead in. </summary>
        ///
        /// <value> The type of the lead in. </value>
        public LeadInType LeadInType
        {
            get => leadInType;
            set
            {
                if (leadInType == value)
                {
                    return;
                }

                leadInType = value;
                OnPropertyChanged(nameof(LeadInType));
            }
        }

        /// <summary> The lead in type value. </summary>
        [XmlIgnore]
        public int LeadInTypeValue
        {
            get
            {
                return (int)LeadInType;
            }

            set
            {
                // Same guard as the other integer views: an unchanged integer raises nothing, and
                // an integer with no named LeadInType member is stored without complaint.
                if (LeadInTypeValue != value)
                {
                    LeadInType = (LeadInType)System.Enum.ToObject(typeof(LeadInType), value);
                }
            }
        }

        /// <summary> Type of the lead out. </summary>
        public LeadOutType LeadOutType
        {
            get => leadOutType;
            set
            {
                if (leadOutType == value)
                {
                    return;
                }

                leadOutType = value;
                OnPropertyChanged(nameof(LeadOutType));
            }
        }

        /// <summary> The lead out type value. </summary>
        [XmlIgnore]
        public int LeadOutTypeValue
        {
            get
            {
                return (int)LeadOutType;
            }

            set
            {
                if (LeadOutTypeValue != value)
                {
                    LeadOutType = (LeadOutType)System.Enum.ToObject(typeof(LeadOutType), value);
                }
            }
        }

        /// <summary> The leadin dimension (in case of linear lead in). </summary>
        ///
        /// <value> The leadin dimension. </value>
        public double LeadInDimension
        {
            get => leadInDimension;
            set
            {
                if (leadInDimension == value)
                {
                    return;
                }

                leadInDimension = value;

                OnPropertyChanged(nameof(LeadInDimension));
            }
        }

        /// <summary> The leadout dimension. </summary>
        public double LeadOutDimension
        {
            get => leadOutDimension;

            set
            {
                if (leadOutDimension == value)
                {
                    return;
                }

                leadOutDimension = value;

                OnPropertyChanged(nameof(LeadOutDimension));
            }
        }

        /// <summary>
        ///     Gets the pre-hole diameter. The pre hole is drilled before
        ///     the robot starts.
        /// </summary>
        ///
        /// <value> The pre-hole diameter. </value>
        public double PreHoleDiameter
        {
            get => preHoleDiameter;

            set
            {
                if (preHoleDiameter == value)
                {
                    return;
                }

                preHoleDiameter = value;

                OnPropertyChanged(nameof(PreHoleDiameter));
            }
        }
        #endregion Properties

        #region Constructors

        /// <summary> Initializes a new instance of the ValvoNia.Cad.Robot.LeadcutLeadInOptions class. </summary>
        public LeadcutLeadInOptions()
        {
            thickness = 0;
            // Assigned through the properties; no listeners exist yet, so no events reach anyone.
            // Thickness uses the field instead, to the same effect.
            LeadInType = LeadInType.Point;
            LeadOutType = LeadOutType.Point;
            LeadInDimension = 0;
            LeadOutDimension = 0;
            PreHoleDiameter = 0;
        }

        /// <summary> Initializes a new instance of the ValvoNia.Cad.Robot.LeadcutLeadInOptions class. </summary>
        ///
        /// <remarks> Copy Contructor. </remarks>
        ///
        /// <param name="options"> Options for controlling the operation. </param>
        public LeadcutLeadInOptions(LeadcutLeadInOptions options)
        {
            // Throws NullReferenceException when options is null. Copies values only; the source's
            // PropertyChanged subscribers are not carried over to the new instance.
            Thickness = options.Thickness;
            LeadInType = options.LeadInType;
            LeadOutType = options.LeadOutType;
            LeadInDimension = options.LeadInDimension;
            LeadOutDimension = options.LeadOutDimension;
            // Reads the private field of the source, which holds the same value as its
            // PreHoleDiameter property.
            PreHoleDiameter = options.preHoleDiameter;
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        ///     Query if this ValvoNia.Cad.Robot.LeadcutLeadInOptions is valid. if not, we
        ///     shouldnt even generate a code
        /// </summary>
        ///
        /// <returns> true if valid, false if not. </returns>
        public bool IsValid()
        {
            // Thickness below 0.1 in either sign counts as unset; for example 0.05 or -0.05 fails,
            // 0.1 passes. A negative thickness such as -2 still passes because only the magnitude
            // is tested.
            if (Math.Abs(Thickness) < 0.1)
            {
                return false;
            }

            // A dimension is only required when the lead-in is not a point; a Point lead-in with
            // dimension 0 stays valid.
            if (LeadInType != LeadInType.Point && Math.Abs(LeadInDimension) < 0.1)
            {
                return false;
            }

            // Same rule for the lead-out: non-point types need a dimension of at least 0.1 in
            // magnitude.
            if (LeadOutType != LeadOutType.Point && Math.Abs(LeadOutDimension) < 0.1)
            {
                return false;
            }

            // PreHoleDiameter takes no part in validity, so any value, including 0, passes.
            return true;
        }
        #endregion
        #region INotifyPropertyChanged Members

        /// <summary> Raises the property changed event. </summary>
        ///
        /// <param name="propertyName"> Name of the property. </param>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary> Event queue for all listeners interested in PropertyChanged events. </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region ICloneable Members

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // All members are value types, so the copy constructor gives a fully independent copy
            // with no event subscribers.
            return new LeadcutLeadInOptions(this);


        }
        #endregion
    }
}
