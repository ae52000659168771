/*
 * Holds the settings for scribing and part marking as an object a UI can bind to and that can be
 * stored as XML. Every setter stores its value and raises PropertyChanged. Each enum setting has
 * an int twin that XML ignores, so bindings can use the number while the XML keeps the enum; a
 * change through either side notifies both names. Change events from the nested
 * ProfileScribingOptions are passed on under their own names. Deserialize falls back to
 * constructor defaults for empty, unreadable or invalid input, and Serialize gives compact XML or
 * null.
 */
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Scribing;
using System;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace ValvoNia.Services.Cad.Scribing
{
    /// <summary>
    /// XmlSerializer needs this public parameterless class; it builds the object with the
    /// constructor and then sets only the properties found in the XML, so missing elements keep the
    /// constructor defaults.
    /// </summary>
    [Serializable()]
    public class ScribingComputationOptions : INotifyPropertyChanged
    {
        private bool addScribingOnSecondaries;
        private double maximumDistance;
        private double edgeGap;
        private double flangeGap;

        public bool AddScribingOnSecondaries
        {
            get { return addScribingOnSecondaries; }
            // Every set also announces PositioningMarkingEnabled, because that computed property
            // reads this field; there is no equality check here, so both events fire even when the
            // value is unchanged.
            set { addScribingOnSecondaries = value; OnPropertyChanged("AddScribingOnSecondaries"); OnPropertyChanged("PositioningMarkingEnabled"); }
        }

        public double MaximumDistance
        {
            get { return maximumDistance; }
            set { maximumDistance = value; OnPropertyChanged("MaximumDistance"); }
        }

        public double EdgeGap
        {
            get { return edgeGap; }
            set { edgeGap = value; OnPropertyChanged("EdgeGap"); }
        }

        public double FlangeGap
        {
            get { return flangeGap; }
            set { flangeGap = value; OnPropertyChanged("FlangeGap"); }
        }

        private bool noWeldingCheck;
        private ProfileScribingOptions profileOptions;

        public ProfileScribingOptions ProfileOptions
        {
            get { return profileOptions; }
            // The handler is removed from the old ProfileOptions before the new one is stored, so
            // a replaced object no longer forwards its changes here; value must not be null, since
            // the handler is attached to it directly.
            set { profileOptions.PropertyChanged -= ProfileOptions_PropertyChanged; profileOptions = value; profileOptions.PropertyChanged += ProfileOptions_PropertyChanged; OnPropertyChanged("ProfileOptions"); }
        }

        private WebPartLocation webPartLocation;

        public WebPartLocation WebPartLocation
        {
            get { return webPartLocation; }
            // Notifies only on a real change, and raises both the enum name and the int twin name
            // so bindings on either form refresh.
            set { if (webPartLocation != value) { webPartLocation = value; OnPropertyChanged("WebPartLocation"); OnPropertyChanged("WebPartLocationValue"); } }
        }

        /// <summary>
        /// XmlIgnore keeps this numeric twin out of the XML, so only the enum form of the setting
        /// is stored.
        /// </summary>
        [XmlIgnore]
        public int WebPartLocationValue
        {
            get
            {
                return (int)WebPartLocation;
            }

            set
            {
                if(WebPartLocationValue != value)
                {
                    // Goes through the WebPartLocation setter, which raises both notifications;
                    // Enum.ToObject does not check that the number names a defined member, so an
                    // undefined number is stored as it is.
                    WebPartLocation = (WebPartLocation)(Enum)Enum.ToObject(typeof(WebPartLocation), value);
                }
            }
        }

        private bool addMarking;
        private MarkingLocation markingLocation;
        private bool markingMainPartOnly;
        private bool orientMarking;
        private double maximumMarkingDistance;

        public bool AddMarking
        {
            get { return addMarking; }
            set { addMarking = value; OnPropertyChanged("AddMarking"); }
        }

        public double MaximumMarkingDistance
        {
            get { return maximumMarkingDistance; }
            set { maximumMarkingDistance = value; OnPropertyChanged("MaximumMarkingDistance"); }
        }

        public MarkingLocation MarkingLocation
        {
            get { return markingLocation; }
            // Same pattern as WebPartLocation: no event when the value is equal, otherwise the
            // enum and int names are both raised.
            set { if (MarkingLocation != value) { markingLocation = value; OnPropertyChanged("MarkingLocation"); OnPropertyChanged("MarkingLocationValue"); } }
        }

        [XmlIgnore]
        public int MarkingLocationValue
        {
            get
            {
                return (int)MarkingLocation;
            }

            set
            {
                if (MarkingLocationValue != value)
                {
                    // Conversion and notification go through the MarkingLocation setter, as with
                    // the other numeric twins.
                    MarkingLocation = (MarkingLocation)(Enum)Enum.ToObject(typeof(MarkingLocation), value);
                }
            }
        }

        public bool MarkingMainPartOnly
        {
            get { return markingMainPartOnly; }
            set { markingMainPartOnly = value; OnPropertyChanged("MarkingMainPartOnly"); }
        }

        public bool OrientMarking
        {
            get { return orientMarking; }
            set { orientMarking = value; OnPropertyChanged("OrientMarking"); }
        }

        private MarkingSide markingSide;

        public MarkingSide MarkingSide
        {
            get { return markingSide; }
            set { if (markingSide != value) { markingSide = value; OnPropertyChanged("MarkingSide"); OnPropertyChanged("MarkingSideValue"); } }
        }

        [XmlIgnore]
        public int MarkingSideValue
        {
            get
            {
                return (int)MarkingSide;
            }
            set
            {
                if (MarkingSideValue != value)
                {
                    MarkingSide = (MarkingSide)(Enum)Enum.ToObject(typeof(MarkingSide), value);
                }
            }
        }

        private PartMarkingProcess markingProcess;
        private bool addPositioningMark;
        private PositioningMarkMode positioningMarkMode;
        private double positioningMarkLength;

        public bool AddPositioningMark
        {
            get { return addPositioningMark; }
            // Writes are ignored while AddScribingOnSecondaries is true: with the defaults,
            // setting this to true leaves it false and raises nothing. Turning
            // AddScribingOnSecondaries back on later does not clear a flag that is already true.
            set { if (addPositioningMark != value && addScribingOnSecondaries == false) { addPositioningMark = value; OnPropertyChanged("AddPositioningMark"); OnPropertyChanged("PositioningMarkingEnabled"); } }
        }

        public PositioningMarkMode PositioningMarkMode
        {
            get { return positioningMarkMode; }
            set { if (PositioningMarkMode != value) { positioningMarkMode = value; OnPropertyChanged("PositioningMarkMode"); OnPropertyChanged("PositioningMarkModeValue"); } }
        }

        [XmlIgnore]
        public int PositioningMarkModeValue
        {
            get
            {
                return (int)PositioningMarkMode;
            }

            set
            {
                if (PositioningMarkModeValue != value)
                {
                    PositioningMarkMode = (PositioningMarkMode)(Enum)Enum.ToObject(typeof(PositioningMarkMode), value);
                }
            }
        }

        public double PositioningMarkLength
        {
            get { return positioningMarkLength; }
            // Raises PositioningMarkLength only when the value actually changes.
            set { if(positioningMarkLength != value) { positioningMarkLength = value; OnPropertyChanged("PositioningMarkLength"); } }
        }

        public bool NoWeldingCheck
        {
            get { return noWeldingCheck; }
            set { if(noWeldingCheck != value) { noWeldingCheck = value; OnPropertyChanged("NoWeldingCheck"); } }
        }

        [XmlIgnore]
        public bool PositioningMarkingEnabled
        {
            get
            {
                // Both flags are tested, because addPositioningMark can still be true after
                // AddScribingOnSecondaries has been switched back on; for example true and true
                // gives false.
                return addScribingOnSecondaries == false && addPositioningMark == true;
            }
        }

        public PartMarkingProcess MarkingProcess
        {
            get { return markingProcess; }
            set { if (markingProcess != value) { markingProcess = value; OnPropertyChanged("MarkingProcess"); OnPropertyChanged("MarkingProcessValue"); } }
        }

        [XmlIgnore]
        public int MarkingProcessValue
        {
            get
            {
                return (int)MarkingProcess;
            }

            set
            {
                if (MarkingProcessValue != value)
                {
                    MarkingProcess = (PartMarkingProcess)(Enum)Enum.ToObject(typeof(PartMarkingProcess), value);
                }
            }
        }

        /// <summary>
        /// These defaults are also what Deserialize returns on any fallback. Because
        /// AddScribingOnSecondaries starts true, positioning marking starts disabled and
        /// AddPositioningMark cannot be turned on until that flag is cleared.
        /// </summary>
        public ScribingComputationOptions()
        {
            addScribingOnSecondaries = true;
            maximumDistance = 2;
            edgeGap = 1;
            flangeGap = 15;
            profileOptions = new ProfileScribingOptions();
            // Subscribes to the initial nested options; the ProfileOptions setter relies on this
            // object being non-null when it unsubscribes.
            profileOptions.PropertyChanged += ProfileOptions_PropertyChanged;
            webPartLocation = WebPartLocation.Out;
            addMarking = false;
            markingLocation = MarkingLocation.Webside;
            markingMainPartOnly = false;
            maximumMarkingDistance = 100;
            orientMarking = true;
            markingSide = MarkingSide.Out;
            addPositioningMark = false;
            positioningMarkMode = PositioningMarkMode.Line;
            positioningMarkLength = 10;
            markingProcess = PartMarkingProcess.PlasmaCutting;
            noWeldingCheck = true;
        }

        public bool Validate()
        {
            // A negative MaximumDistance, EdgeGap or PositioningMarkLength, or a ProfileOptions
            // whose own Validate fails, makes the whole object invalid. For example, EdgeGap -1
            // returns false, and Deserialize then replaces the object.
            return maximumDistance >= 0 && edgeGap >= 0 && profileOptions.Validate() && positioningMarkLength >= 0;
        }

        public void OnPropertyChanged(string propertyName)
        {
            // Raising the event with no subscribers is a no-op, not an error.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The field: target puts NonSerialized on the event's delegate field, so attached handlers
        /// are left out of binary serialization.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        public static ScribingComputationOptions Deserialize(string xml)
        {
            ScribingComputationOptions scribingComputationOptions = null;
            // Null or empty input gives defaults without any parsing.
            if (string.IsNullOrEmpty(xml))
            {
                scribingComputationOptions = new ScribingComputationOptions();
            }
            else
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(ScribingComputationOptions));

                    // The string is encoded as UTF-16 bytes so that XmlSerializer can read it as a
                    // stream.
                    using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        scribingComputationOptions = (ScribingComputationOptions)ser.Deserialize(memoryStream);

                        memoryStream.Close();
                    }
                }
                catch (Exception exc)
                {
                    // Any parse failure is written to the console and replaced by defaults rather
                    // than passed to the caller.
                    Console.WriteLine(exc);
                    scribingComputationOptions = new ScribingComputationOptions();
                }

                // A result that parsed but fails Validate is also swapped for defaults, so this
                // method never returns null.
                if (scribingComputationOptions == null || !scribingComputationOptions.Validate())
                {
                    scribingComputationOptions = new ScribingComputationOptions();
                }
            }

            return scribingComputationOptions;
        }

        public static string Serialize(ScribingComputationOptions scribingComputationOptions)
        {
            string xml = null;

            try
            {
                StringBuilder sb = new StringBuilder();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                // No XML declaration and no indentation, so the result is a single compact string.
                settings.OmitXmlDeclaration = true;
                settings.Indent = false;

                using (XmlWriter xmlWriter = XmlWriter.Create(sb, settings))
                {

                    XmlSerializerNamespaces nameSpaces = new XmlSerializerNamespaces();
                    // An empty prefix mapped to an empty namespace stops the serializer from
                    // adding xsi and xsd namespace attributes to the root element.
                    nameSpaces.Add("", "");

                    XmlSerializer ser = new XmlSerializer(typeof(ScribingComputationOptions));
                    ser.Serialize(xmlWriter, scribingComputationOptions, nameSpaces);
                }

                xml = sb.ToString();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                // Callers get null rather than an exception when serialization fails, so they must
                // check for it.
                xml = null;
            }

            return xml;
        }

        private void ProfileOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes the nested property name on unchanged, so listeners see changes to
            // ProfileOptions members as if they were properties of this object.
            OnPropertyChanged(e.PropertyName);
        }
    }
}
