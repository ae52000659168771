/*
 * Holds the display settings for dimensions and converts them to and from XML strings. The
 * settings are a unit, ARGB colours for linear, angular and radial dimensions in a normal and a
 * dark set, a decimal count for each kind, and three display flags. Every property setter stores a
 * value only when it differs from the current one, and then raises PropertyChanged with the
 * property's name. The constructor supplies the defaults. Deserialize falls back to a default
 * instance when the text is empty or cannot be read, while Serialize returns null on failure.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ElnoRa.Graphics.Options
{
    /// <summary>
    /// The attribute covers runtime serialization. The XML methods below use XmlSerializer, which
    /// writes the public read/write properties, so the property names, not the private fields,
    /// become the element names in stored XML.
    /// </summary>
    [Serializable]
    public class DimensioningOptions : INotifyPropertyChanged
    {
        private Unite _unit;

        /// <summary>
        /// Colours are kept as 32-bit ARGB integers as produced by Color.ToArgb, and the Dark
        /// fields hold a second set alongside the normal one.
        /// </summary>
        private int _colorLinear;

        private int _colorAngular;

        private int _colorRadial;


        private int _colorLinearDark;

        private int _colorAngularDark;

        private int _colorRadialDark;

        /// <summary>
        /// These are decimal counts per dimension kind: the constructor sets 2 for linear and
        /// radial and 1 for angular.
        /// </summary>
        private int _decimalLinear;

        private int _decimalAngular;

        private int _decimalRadial;

        private bool _displayXYZ;

        private bool _displayLocationSnap;

        private bool _showPlanes;



        public Unite Unit
        {
            get => this._unit;
            set
            {
                // Comparing first means that assigning the same value raises no event, so
                // listeners are told only about real changes.
                if (this._unit != value)
                {
                    this._unit = value;
                   this.OnPropertyChanged("Unit");
                }
            }
        }

        public int ColorLinear
        {
            get => this._colorLinear;
            set
            {
                if (this._colorLinear != value)
                {
                    this._colorLinear = value;
                   this.OnPropertyChanged("ColorLinear");
                }
            }
        }

        public int ColorAngular
        {
            get => this._colorAngular;
            set
            {
                if (this._colorAngular != value)
                {
                    this._colorAngular = value;
                    this.OnPropertyChanged("ColorAngular");
                }
            }
        }

        public int ColorRadial
        {
            get => this._colorRadial;
            set
            {
                if (this._colorRadial != value)
                {
                    this._colorRadial = value;
                    this.OnPropertyChanged("ColorRadial");
                }
            }
        }

        public int ColorLinearDark
        {
            get => this._colorLinearDark;
            set
            {
                if (this._colorLinearDark != value)
                {
                    this._colorLinearDark = value;
                    this.OnPropertyChanged("ColorLinearDark");
                }
            }
        }

        public int ColorAngularDark
        {
            get => this._colorAngularDark;
            set
            {
                if (this._colorAngularDark != value)
                {
                    this._colorAngularDark = value;
                    this.OnPropertyChanged("ColorAngularDark");
                }
            }
        }

        public int ColorRadialDark
        {
            get => this._colorRadialDark;
            set
            {
                if (this._colorRadialDark != value)
                {
                    this._colorRadialDark = value;
                    this.OnPropertyChanged("ColorRadialDark");
                }
            }
        }

        public int DecimalLinear
        {
            get => this._decimalLinear;
            set
            {
                if (this._decimalLinear != value)
                {
                    this._decimalLinear = value;
                    this.OnPropertyChanged("DecimalLinear");
                }
            }
        }

        public int DecimalAngular
        {
            get => this._decimalAngular;
            set
            {
                if (this._decimalAngular != value)
                {
                    this._decimalAngular = value;
                    this.OnPropertyChanged("DecimalAngular");
                }
            }
        }

        public int DecimalRadial
        {
            get => this._decimalRadial;
            set
            {
                if (this._decimalRadial != value)
                {
                    this._decimalRadial = value;
                    this.OnPropertyChanged("DecimalRadial");
                }
            }
        }

        public bool DisplayXyz
        {
            get => this._displayXYZ;
            set
            {
                if (this._displayXYZ != value)
                {
                    this._displayXYZ = value;
                    // The event carries the property spelling DisplayXyz, not the field's XYZ, so
                    // handlers that match on the name must use this form.
                    this.OnPropertyChanged("DisplayXyz");
                }
            }
        }

        public bool DisplayLocationSnap
        {
            get => this._displayLocationSnap;
            set
            {
                if (this._displayLocationSnap != value)
                {
                    this._displayLocationSnap = value;
                    this.OnPropertyChanged("DisplayLocationSnap");
                }
            }
        }

        public bool ShowPlanes
        {
            get => this._showPlanes;
            set
            {
                if (this._showPlanes != value)
                {
                    this._showPlanes = value;
                    this.OnPropertyChanged("ShowPlanes");
                }
            }
        }

        /// <summary>
        /// Sets the values every new instance starts with. XmlSerializer also calls this
        /// constructor before reading, so any element missing from the XML keeps these values.
        /// </summary>
        public DimensioningOptions()
        {
            // The unit starts from whatever Param.Unite holds at the moment the object is built.
            _unit = Param.Unite;
            // Color.Blue.ToArgb() gives 0xFF0000FF, stored as the signed int -16776961; LightGreen
            // below gives 0xFF90EE90, which is -7278960.
            _colorLinear = System.Drawing.Color.Blue.ToArgb();
            _colorAngular = System.Drawing.Color.Blue.ToArgb();
            _colorRadial = System.Drawing.Color.Blue.ToArgb();
            _colorAngularDark = System.Drawing.Color.LightGreen.ToArgb();
            _colorRadialDark = System.Drawing.Color.LightGreen.ToArgb();
            _colorLinearDark = System.Drawing.Color.LightGreen.ToArgb();
            _displayLocationSnap = true;
            _decimalAngular = 1;
            _decimalLinear = 2;
            _showPlanes = false;
            _decimalRadial = 2;
            _displayXYZ = true;
        }


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed; the setters
        /// here pass their names explicitly.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region XML

        /// <summary>
        /// Builds an instance from XML text of the form Serialize writes, and returns a default
        /// instance for null or empty text.
        /// </summary>
        public static DimensioningOptions Deserialize(string xml)
        {
            DimensioningOptions options = null;

            if (String.IsNullOrEmpty(xml))
            {
                options = new DimensioningOptions();
            }
            else
            {
                try
                {
                    XmlSerializer xSerializer = new XmlSerializer(typeof(DimensioningOptions));
                    // The string is encoded as UTF-16 bytes so the serializer reads a stream
                    // holding the same characters.
                    using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        // encoding with default string (Unicode)
                        new XmlTextWriter(memoryStream, Encoding.Unicode);

                        // Elements present in the XML are applied through the property setters.
                        // The new object has no subscribers yet, so the PropertyChanged events
                        // raised here reach no one.
                        options = (DimensioningOptions)xSerializer.Deserialize(memoryStream);

                        memoryStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Any read or parse error is written to the console and replaced by defaults,
                    // so unreadable stored text resets every dimensioning setting instead of
                    // throwing.
                    Console.WriteLine(ex);
                    options = new DimensioningOptions();
                }
            }

            return options;
        }

        /// <summary>
        /// Writes the properties as a single unindented line of XML without an XML declaration.
        /// </summary>
        public static string Serialize(DimensioningOptions options)
        {
            string xml = null;

            try
            {
                StringBuilder sBuilder = new StringBuilder();
                XmlWriterSettings xSettings = new XmlWriterSettings
                {
                    OmitXmlDeclaration = true,
                    Encoding = Encoding.UTF8,
                    Indent = false

                };

                using (XmlWriter xWriter = XmlWriter.Create(sBuilder, xSettings))
                {
                    XmlSerializerNamespaces xNamespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd namespace declarations to the root element.
                    xNamespaces.Add("", "");
                    XmlSerializer xSerializer = new XmlSerializer(typeof(DimensioningOptions));
                    xSerializer.Serialize(xWriter, options, xNamespaces);
                }

                // The using block has already disposed the writer at this point, so all buffered
                // output is flushed into the builder.
                xml = sBuilder.ToString();
            }
            catch (Exception ex)
            {
                // On failure the caller gets null; if that null is passed to Deserialize, it
                // yields a default instance.
                Console.WriteLine(ex);
                xml = null;
            }

            return xml;
        }

        #endregion
    }
}
