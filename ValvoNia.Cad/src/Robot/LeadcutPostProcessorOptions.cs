using System.ComponentModel;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Robot
{
    /// <summary> Options for the robot post processor. </summary>
    public class LeadcutPostProcessorOptions : INotifyPropertyChanged

    {
        #region Properties

        /// <summary> Version of the robot program. </summary>
        private Version version;

        /// <summary> The cutting technology. </summary>
        private Technology technology;

        /// <summary>
        ///     Whether to generate a stich everytime the robot crosses over the contour that is
        ///     cut
        /// </summary>
        private bool useStiches;

        /// <summary> Gets the cutting technology. </summary>
        ///
        /// <value> The cutting technology. Used for available as options for cutting </value>
        public Technology Technology
        {
            get => technology;
            set
            {
                if (technology == value)
                {
                    return;
                }

                technology = value;
                OnPropertyChanged(nameof(Technology));
            }
        }

        /// <summary> Value of the technology enumeration. </summary>
        [XmlIgnore]
        public int TechnologyValue
        {
            get
            {
                return (int)Technology;
            }

            set
            {
                // Compares before converting, so setting the current integer raises no event.
                // Enum.ToObject does not check that the integer names a defined member, so any int
                // reaches Technology unchanged.
                if (TechnologyValue != value)
                {
                    Technology =
                        (Technology)System.Enum.ToObject(typeof(Technology), value);
                }
            }
        }

        /// <summary>
        /// Stored and serialized as the enum itself; VersionValue is the integer view of the same
        /// field and is excluded from XML.
        /// </summary>
        public Version Version
        {
            get => version;
            set
            {
                if (version == value)
                {
                    return;
                }

                version = value;
                OnPropertyChanged(nameof(Version));
            }
        }

        /// <summary> Gets the version value. </summary>
        ///
        /// <value> The version value. </value>
        [XmlIgnore]
        public int VersionValue
        {
            get
            {
                return (int)Version;
            }

            set
            {
                if (VersionValue != value)
                {
                    // As with TechnologyValue, an integer outside the defined Version members is
                    // stored as is rather than rejected.
                    Version = (Version)System.Enum.ToObject(typeof(Version), value);
                }
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether we want to cut some stiches while the
        ///     robot passes to the new position.
        /// </summary>
        ///
        /// <value> true to use stiches, false to not. </value>
        public bool UseStiches
        {
            get => useStiches;
            set
            {
                if (useStiches == value)
                {
                    return;
                }

                useStiches = value;

                OnPropertyChanged(nameof(UseStiches));
            }
        }

        #endregion Properties

        #region Constructor
        /// <summary> Initializes a new instance of the ValvoNia.Cad.Robot.LeadcutPostProcessorOptions class. </summary>
        public LeadcutPostProcessorOptions()
        {
            // Writes the field directly, so no PropertyChanged is raised during construction.
            version = Robot.Version.Automatic;
            // Goes through the property, but no listener can be attached yet, so this raises
            // nothing either.
            Technology = Technology.Automatic;
            useStiches = false;
        }
        #endregion Constructor
        #region INotifyPropertyChanged Members

        /// <summary> Raises the property changed event. </summary>
        ///
        /// <param name="propertyName"> Name of the property. </param>
        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary> Event queue for all listeners interested in PropertyChanged events. </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
