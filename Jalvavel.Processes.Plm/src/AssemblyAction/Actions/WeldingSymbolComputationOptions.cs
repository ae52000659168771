using ValvoNia.Cad.Cam3D.WeldingSymbol;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// Holds weld symbol computation options.
    /// </summary>
    /// <remarks>
    /// Objects of this type can be serialized into and from XML files.
    /// </remarks>
    [Serializable()]
    public class WeldingSymbolComputationOptions : INotifyPropertyChanged
    {
        #region Fields

        private WeldingSymbolRepresentationMode mode;
        private WeldingSymbolPrecisionLevel details;
        private WeldingSymbolLocation location;
        private double precision;
        private double edgeGap;
        private double maxDistance;
        private double fontHeight;
        private double fontWidth;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Properties

        // The representation mode
        public WeldingSymbolRepresentationMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                if (mode != value)
                {
                    mode = value;
                    // Bound views read ModeValue through Mode, so both names are raised; without
                    // the second one, a control bound to ModeValue would go stale.
                    OnPropertyChanged("Mode");
                    OnPropertyChanged("ModeValue");
                }
            }
        }

        /// <summary>
        /// The integer form is left out of XML so that only Mode is written and nothing is stored
        /// twice.
        /// </summary>
        [XmlIgnore]
        public int ModeValue
        {
            get
            {
                return (int)Mode;
            }
            set
            {
                // Comparing through the getter keeps an unchanged value from raising any event.
                if (ModeValue != value)
                {
                    // Enum.ToObject does not check the range, so an integer with no named member
                    // is stored as is and is not rejected here.
                    Mode = (WeldingSymbolRepresentationMode)Enum.ToObject(typeof(WeldingSymbolRepresentationMode), value);
                }
            }
        }

        // The details permitted for the representation
        public WeldingSymbolPrecisionLevel Details
        {
            get
            {
                return details;
            }
            set
            {
                if (Details != value)
                {
                    details = value;
                    // Raising DetailsValue as well keeps controls bound to the integer form in
                    // step with Details.
                    OnPropertyChanged("Details");
                    OnPropertyChanged("DetailsValue");
                }
            }
        }

        [XmlIgnore]
        public int DetailsValue
        {
            get
            {
                return (int)Details;
            }
            set
            {
                if (DetailsValue != value)
                {
                    // Values outside the enum are kept without any error, in the same way as
                    // ModeValue.
                    Details = (WeldingSymbolPrecisionLevel)Enum.ToObject(typeof(WeldingSymbolPrecisionLevel), value);
                }
            }
        }

        // The location of the welding symbol with respect to the extracted edges of the weld
        public WeldingSymbolLocation Location
        {
            get
            {
                return location;
            }
            set
            {
                if (Location != value)
                {
                    location = value;
                    // LocationValue is raised too, so views bound to the integer form get
                    // refreshed.
                    OnPropertyChanged("Location");
                    OnPropertyChanged("LocationValue");
                }
            }
        }

        [XmlIgnore]
        public int LocationValue
        {
            get
            {
                return (int)Location;
            }
            set
            {
                if (LocationValue != value)
                {
                    // Values outside the enum are kept without any error, in the same way as
                    // ModeValue.
                    Location = (WeldingSymbolLocation)Enum.ToObject(typeof(WeldingSymbolLocation), value);
                }
            }
        }

        /// <summary>
        /// The precision level.
        /// </summary>
        public double Precision
        {
            get
            {
                return precision;
            }
            set
            {
                if (precision != value)
                {
                    precision = value;
                    OnPropertyChanged("Precision");
                }
            }
        }

        /// <summary>
        /// An estimated measure of the weld edge gap.
        /// </summary>
        public double EdgeGap
        {
            get
            {
                return edgeGap;
            }
            set
            {
                if (edgeGap != value)
                {
                    edgeGap = value;
                    OnPropertyChanged("EdgeGap");
                }
            }
        }

        /// <summary>
        /// The maximum distance allowed from one edge to the other of a welding (in Eyeshot drawing units).
        /// </summary>
        public double MaxDistance
        {
            get
            {
                return maxDistance;
            }
            set
            {
                if (maxDistance != value)
                {
                    maxDistance = value;
                    OnPropertyChanged("MaxDistance");
                }
            }
        }

        /// <summary>
        /// Height of the text (in Eyeshot drawing units).
        /// </summary>
        public double FontHeight
        {
            get
            {
                return fontHeight;
            }
            set
            {
                if (fontHeight != value)
                {
                    fontHeight = value;
                    OnPropertyChanged("FontHeight");
                }
            }
        }

        /// <summary>
        /// Height of the text rounded to an integer (in Eyeshot drawing units).
        /// </summary>
        [XmlIgnore]
        public int FontHeightInt
        {
            get
            {
                // If it's integer, return as is
                if ((int)fontHeight == fontHeight)
                {
                    return (int)fontHeight;
                }
                // Otherwise round and convert to int
                return (int)Math.Round(fontHeight, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Width of the text (in Eyeshot drawing units).
        /// </summary>
        public double FontWidth
        {
            get
            {
                return fontWidth;
            }
            set
            {
                if (fontWidth != value)
                {
                    fontWidth = value;
                    OnPropertyChanged("FontWidth");
                }
            }
        }

        /// <summary>
        /// Width of the text rounded to an integer (in Eyeshot drawing units).
        /// </summary>
        [XmlIgnore]
        public int FontWidthInt
        {
            get
            {
                // If it's integer, return as is
                if ((int)fontWidth == fontWidth)
                {
                    return (int)fontWidth;
                }
                // Otherwise round and convert to int
                return (int)Math.Round(fontWidth, MidpointRounding.AwayFromZero);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// Sets default options of the representation.
        /// </remarks>
        public WeldingSymbolComputationOptions()
        {
            // Location is never set here, so it keeps the enum's zero value; Validate does not
            // check the enums.
            Mode = WeldingSymbolRepresentationMode.Auto;
            // These defaults pass Validate, since both font sizes of 10 are at least 5 and a
            // MaxDistance of 100 is at least 10.
            Precision = 1.5;
            EdgeGap = 1.0;
            Details = WeldingSymbolPrecisionLevel.Detailed;
            FontHeight = 10.0;
            MaxDistance = 100;
            FontWidth = 10.0;
        }

        /// <summary>
        /// Checks if the values of the data members are meaningful.
        /// </summary>
        /// <returns>
        /// True if FontWidth is at least 5.0, FontHeight is at least 5.0, MaxDistance is at least 10.0,
        /// EdgeGap is at least 0.0, Precision is at least 0.0. False otherwise.
        /// </returns> 
        public bool Validate()
        {
            // Every comparison with NaN is false, so a NaN in any of these fields fails
            // validation.
            return (fontWidth >= 5.0 && fontHeight >= 5.0 && maxDistance >= 10.0 && edgeGap >= 0.0 && precision >= 0.0);
        }

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        public void OnPropertyChanged(string propertyName)
        {
            // The handler is copied before the call, so a subscriber that unsubscribes on another
            // thread cannot cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Converts a string representation of the options to an object of type WeldingSymbolComputationOptions.
        /// </summary>
        /// <param name="xml">The string representation of the options</param>
        /// <returns>
        /// The object.
        /// </returns>
        /// <remarks>
        /// If errors are encountered in the process of deserialization a new object of type
        /// WeldingSymbolComputationOptions is created, invoking the appropriate default constructor.
        /// </remarks>
        public static WeldingSymbolComputationOptions Deserialize(string xml)
        {
            WeldingSymbolComputationOptions weldingSymbolComputationOptions = null;

            // If xml is null or empty, create a default object
            if (string.IsNullOrEmpty(xml)) weldingSymbolComputationOptions = new WeldingSymbolComputationOptions();
            else
            {
                try
                {
                    // Deserialize
                    XmlSerializer xs = new XmlSerializer(typeof(WeldingSymbolComputationOptions));
                    // The text is encoded as UTF-16, so an XML declaration that names a different
                    // encoding can make the read fail, and the catch then returns defaults.
                    MemoryStream ms = new MemoryStream(new UnicodeEncoding().GetBytes(xml));
                    // The writer is created but never used, since the serializer reads from the
                    // stream directly.
                    XmlTextWriter xtw;
                    try
                    {
                        xtw = new XmlTextWriter(ms, Encoding.Unicode);
                        // The setters run while the object is read, but no handler is attached
                        // yet, so no events are raised.
                        weldingSymbolComputationOptions = (WeldingSymbolComputationOptions)xs.Deserialize(ms);
                        ms.Close();
                    }
                    finally
                    {
                        if (ms != null)
                            ((IDisposable)ms).Dispose();
                    }
                }
                catch (Exception e)
                {
                    // If something goes wrong, create a default object
                    Console.WriteLine(e);
                    // Any bad input gives the defaults instead of an exception, which means
                    // callers cannot tell a parse failure apart from a default object.
                    weldingSymbolComputationOptions = new WeldingSymbolComputationOptions();
                }
            }
            return weldingSymbolComputationOptions;
        }

        /// <summary>
        /// Converts a WeldingSymbolComputationOptions object to its string representation.
        /// </summary>
        /// <param name="weldingSymbolComputationOptions">The WeldingSymbolComputationOptions object to convert</param>
        /// <returns>
        /// The string representation.
        /// </returns>
        /// <remarks>
        /// If errors are encountered in the process of serialization it returns null.
        /// </remarks>
        public static string Serialize(WeldingSymbolComputationOptions weldingSymbolComputationOptions)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings xwSettings = new XmlWriterSettings();
                xwSettings.Indent = false;
                // Writing to a StringBuilder always gives UTF-16 text, so this encoding setting
                // has no effect on the result.
                xwSettings.Encoding = Encoding.UTF8;
                // Leaving out the declaration and the namespaces keeps the string short, and
                // Deserialize can read it back because there is no declared encoding to conflict
                // with.
                xwSettings.OmitXmlDeclaration = true;

                using (XmlWriter writer = XmlWriter.Create(sb, xwSettings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add("", "");
                    XmlSerializer xs = new XmlSerializer(typeof(WeldingSymbolComputationOptions));
                    // If the argument is null, the output is an empty-element form and not a
                    // failure, depending on how XmlSerializer handles the root.
                    xs.Serialize(writer, weldingSymbolComputationOptions, ns);
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // A null return marks a failure, so callers must check for it before they store
                // the result.
                return null;
            }
        }

        #endregion
    }
}
