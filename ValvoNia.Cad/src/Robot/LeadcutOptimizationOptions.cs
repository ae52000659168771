/*
 * Holds the settings for leadcut path optimization as an object that notifies bindings of changes:
 * a mode, plus orientation, compensation, direction and inline compensation for the web and for
 * the flanges, and a priority. Each enum value sits in a private field and is exposed twice: as an
 * enum property that XmlSerializer persists, and as an int mirror marked XmlIgnore for controls
 * that work with integers. Setting either view raises PropertyChanged for both names. Read-only
 * flags derived from the mode and the orientations tell which dependent settings apply, and the
 * constructor supplies defaults that remain for any element absent when the object is
 * deserialized.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Robot
{
    public class LeadcutOptimizationOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields are written directly only by the constructor; elsewhere they change
        /// through the enum property setters, so notifications are raised.
        /// </summary>
        private Optimization configuration;

        private PathOrientation webOrientation;

        private Compensation webCompensation;

        private PathDirection webDirection;

        private Compensation webInlineCompensation;

        private PathOrientation flangeOrientation;

        private Compensation flangeCompensation;

        private PathDirection flangeDirection;

        private Compensation flangeInlineCompensation;

        private Priority priority;

        /// <summary>
        /// Both mode flags are computed from Configuration and left out of the XML; a Configuration
        /// value that is neither Automatic nor Manual makes both false.
        /// </summary>
        [XmlIgnore]
        public bool IsAutomatic => Configuration == Optimization.Automatic;

        [XmlIgnore]
        public bool IsManual => Configuration == Optimization.Manual;

        public Optimization Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                // The equality guard means assigning the current value raises nothing; the field
                // is updated before the events so handlers that read the property see the new
                // value.
                if (configuration != value)
                {
                    configuration = value;
                    // Both the enum name and its int mirror are announced, since a binding may
                    // watch either view of the same field.
                    OnPropertyChanged("Configuration");
                    OnPropertyChanged("ConfigurationValue");
                }
            }
        }

        /// <summary>
        /// Integer view of Configuration for bindings that use numbers, such as a selected index;
        /// it stores nothing itself.
        /// </summary>
        [XmlIgnore]
        public int ConfigurationValue
        {
            get
            {
                return (int)Configuration;
            }
            set
            {
                // Conversion goes through the Configuration setter, so the pair of notifications
                // comes from there and is raised once. Enum.ToObject does not check that the
                // integer names a defined member, so such a value is stored as it is.
                if (ConfigurationValue != value)
                {
                    Configuration = (Optimization)Enum.ToObject(typeof(Optimization), value);
                }
            }
        }

        public PathOrientation WebOrientation
        {
            get
            {
                return webOrientation;
            }
            set
            {
                if (webOrientation != value)
                {
                    webOrientation = value;
                    OnPropertyChanged("WebOrientation");
                    OnPropertyChanged("WebOrientationValue");
                }
            }
        }

        [XmlIgnore]
        public int WebOrientationValue
        {
            get
            {
                // Reads the field directly where ConfigurationValue reads the property; both
                // return the same number.
                return (int)webOrientation;
            }
            set
            {
                if (WebOrientationValue != value)
                {
                    WebOrientation = (PathOrientation)Enum.ToObject(typeof(PathOrientation), value);
                }
            }
        }

        public Compensation WebCompensation
        {
            get
            {
                return webCompensation;
            }
            set
            {
                if (webCompensation != value)
                {
                    webCompensation = value;
                    OnPropertyChanged("WebCompensation");
                    OnPropertyChanged("WebCompensationValue");
                }
            }
        }

        [XmlIgnore]
        public int WebCompensationValue
        {
            get
            {
                return (int)webCompensation;
            }
            set
            {
                if (WebCompensationValue != value)
                {
                    WebCompensation = (Compensation)Enum.ToObject(typeof(Compensation), value);
                }
            }
        }

        /// <summary>
        /// Web compensation applies only in manual mode with the web oriented ByCompensation; in
        /// automatic mode this is false whatever the orientation.
        /// </summary>
        [XmlIgnore]
        public bool WebCompensationActivated
        {
            get
            {
                if (IsManual)
                {
                    return WebOrientation == PathOrientation.ByCompensation;
                }
                return false;
            }
        }

        public PathDirection WebDirection
        {
            get
            {
                return webDirection;
            }
            set
            {
                if (webDirection != value)
                {
                    webDirection = value;
                    OnPropertyChanged("WebDirection");
                    OnPropertyChanged("WebDirectionValue");
                }
            }
        }

        [XmlIgnore]
        public int WebDirectionValue
        {
            get
            {
                return (int)webDirection;
            }
            set
            {
                if (WebDirectionValue != value)
                {
                    WebDirection = (PathDirection)Enum.ToObject(typeof(PathDirection), value);
                }
            }
        }

        /// <summary>
        /// Pairs with WebCompensationActivated. With Configuration Manual and WebOrientation
        /// ByPath, this is true and the compensation flag false. With the default Automatic mode,
        /// both are false.
        /// </summary>
        [XmlIgnore]
        public bool WebDirectionActivated
        {
            get
            {
                if (IsManual)
                {
                    return WebOrientation == PathOrientation.ByPath;
                }
                return false;
            }
        }

        /// <summary>
        /// Inline compensation has no activation flag of its own, so nothing in this class ties it
        /// to the mode or the orientation.
        /// </summary>
        public Compensation WebInlineCompensation
        {
            get
            {
                return webInlineCompensation;
            }
            set
            {
                if (webInlineCompensation != value)
                {
                    webInlineCompensation = value;
                    OnPropertyChanged("WebInlineCompensation");
                    OnPropertyChanged("WebInlineCompensationValue");
                }
            }
        }

        [XmlIgnore]
        public int WebInlineCompensationValue
        {
            get
            {
                return (int)webInlineCompensation;
            }
            set
            {
                if (WebInlineCompensationValue != value)
                {
                    WebInlineCompensation = (Compensation)Enum.ToObject(typeof(Compensation), value);
                }
            }
        }

        public PathOrientation FlangeOrientation
        {
            get
            {
                return flangeOrientation;
            }
            set
            {
                if (flangeOrientation != value)
                {
                    flangeOrientation = value;
                    OnPropertyChanged("FlangeOrientation");
                    OnPropertyChanged("FlangeOrientationValue");
                }
            }
        }

        [XmlIgnore]
        public int FlangeOrientationValue
        {
            get
            {
                return (int)flangeOrientation;
            }
            set
            {
                if (FlangeOrientationValue != value)
                {
                    FlangeOrientation = (PathOrientation)Enum.ToObject(typeof(PathOrientation), value);
                }
            }
        }

        public Compensation FlangeCompensation
        {
            get
            {
                return flangeCompensation;
            }
            set
            {
                if (flangeCompensation != value)
                {
                    flangeCompensation = value;
                    OnPropertyChanged("FlangeCompensation");
                    OnPropertyChanged("FlangeCompensationValue");
                }
            }
        }

        [XmlIgnore]
        public int FlangeCompensationValue
        {
            get
            {
                return (int)flangeCompensation;
            }
            set
            {
                if (FlangeCompensationValue != value)
                {
                    FlangeCompensation = (Compensation)Enum.ToObject(typeof(Compensation), value);
                }
            }
        }

        /// <summary>
        /// Same rule as on the web side, read from FlangeOrientation: manual mode and
        /// ByCompensation.
        /// </summary>
        [XmlIgnore]
        public bool FlangeCompensationActivated
        {
            get
            {
                if (IsManual)
                {
                    return FlangeOrientation == PathOrientation.ByCompensation;
                }
                return false;
            }
        }

        public PathDirection FlangeDirection
        {
            get
            {
                return flangeDirection;
            }
            set
            {
                if (flangeDirection != value)
                {
                    flangeDirection = value;
                    OnPropertyChanged("FlangeDirection");
                    OnPropertyChanged("FlangeDirectionValue");
                }
            }
        }

        [XmlIgnore]
        public int FlangeDirectionValue
        {
            get
            {
                return (int)flangeDirection;
            }
            set
            {
                if (FlangeDirectionValue != value)
                {
                    FlangeDirection = (PathDirection)Enum.ToObject(typeof(PathDirection), value);
                }
            }
        }

        /// <summary>
        /// True only for manual mode with FlangeOrientation ByPath; an orientation cannot equal
        /// both values, so at most one of the two flange flags is true at a time.
        /// </summary>
        [XmlIgnore]
        public bool FlangeDirectionActivated
        {
            get
            {
                if (IsManual)
                {
                    return FlangeOrientation == PathOrientation.ByPath;
                }
                return false;
            }
        }

        public Compensation FlangeInlineCompensation
        {
            get
            {
                return flangeInlineCompensation;
            }
            set
            {
                if (flangeInlineCompensation != value)
                {
                    flangeInlineCompensation = value;
                    OnPropertyChanged("FlangeInlineCompensation");
                    OnPropertyChanged("FlangeInlineCompensationValue");
                }
            }
        }

        [XmlIgnore]
        public int FlangeInlineCompensationValue
        {
            get
            {
                return (int)flangeInlineCompensation;
            }
            set
            {
                if (FlangeInlineCompensationValue != value)
                {
                    FlangeInlineCompensation = (Compensation)Enum.ToObject(typeof(Compensation), value);
                }
            }
        }

        /// <summary>
        /// Priority follows the same pattern as the other settings: a guarded setter, two
        /// notifications and an int mirror below.
        /// </summary>
        public Priority Priority
        {
            get
            {
                return priority;
            }
            set
            {
                if (priority != value)
                {
                    priority = value;
                    OnPropertyChanged("Priority");
                    OnPropertyChanged("PriorityValue");
                }
            }
        }

        [XmlIgnore]
        public int PriorityValue
        {
            get
            {
                return (int)priority;
            }
            set
            {
                if (PriorityValue != value)
                {
                    Priority = (Priority)Enum.ToObject(typeof(Priority), value);
                }
            }
        }

        /// <summary>
        /// Defaults are automatic mode, Left for all four compensation settings, ByPath for both
        /// orientations, ToEdges for the web direction, FromBottomToTop for the flange direction,
        /// and web before flanges. XmlSerializer builds the object through this parameterless
        /// constructor before applying the elements it finds, so these values survive for any
        /// element missing from the XML. The fields are set directly, so no events fire here.
        /// </summary>
        public LeadcutOptimizationOptions()
        {
            configuration = Optimization.Automatic;
            flangeCompensation = Compensation.Left;
            webCompensation = Compensation.Left;
            flangeInlineCompensation = Compensation.Left;
            webInlineCompensation = Compensation.Left;
            webDirection = PathDirection.ToEdges;
            flangeDirection = PathDirection.FromBottomToTop;
            webOrientation = PathOrientation.ByPath;
            flangeOrientation = PathOrientation.ByPath;
            priority = Priority.WebBeforeFlanges;
        }

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Public, so other code can raise a notification for any property name; with no
        /// subscribers attached it does nothing.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raised by the enum setters, once for the enum name and once for its int mirror each time
        /// a stored value actually changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
