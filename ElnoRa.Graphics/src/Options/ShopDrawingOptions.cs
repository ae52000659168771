/*
 * Holds shop drawing settings: view and dimensioning gaps, three dimension colours, six Auto view
 * flags, a representation mode, Absolute and Relative flags and a list of RowDim rows. Setters
 * raise PropertyChanged so data-bound controls refresh, and Representation raises several names at
 * once. The static Serialize and Deserialize pair turns the object into a UTF-16 XML string and
 * back through XmlSerializer. Deserialize falls back to a default instance on empty or unreadable
 * input, while Serialize returns null on failure.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ElnoRa.Graphics.Options
{
    [Serializable]
    public class ShopDrawingOptions : INotifyPropertyChanged
    {
        private double viewGap;
        private double dimensioningGap;
        private RepresentationMode representation;
        private SortableBindingList<RowDim> listRowDim;
        private int colorLinear;
        private int colorAngular;
        private int colorRadial;
        private bool autoTop;
        private bool autoFront;
        private bool autoBottom;
        private bool autoBack;
        private bool autoLeft;
        private bool autoRight;
        private bool absolute;
        private bool relative;

        /// <summary>
        /// Deserialize also uses these defaults on empty or failing input. XmlSerializer runs this
        /// constructor before applying elements, so any element missing from stored XML keeps these
        /// values.
        /// </summary>
        public ShopDrawingOptions()
        {
            this.viewGap = 100.0;
            this.dimensioningGap = 20.0;
            this.listRowDim = new SortableBindingList<RowDim>();
            this.colorLinear = 0;
            this.colorAngular = 0;
            this.colorRadial = 0;
            this.autoFront = true;
            this.autoTop = true;
            this.autoBottom = true;
            this.autoBack = true;
            this.autoRight = true;
            this.autoLeft = true;
            this.representation = default(RepresentationMode);
            this.absolute = true;
            this.relative = true;
        }

        /// <summary>
        /// Raised by setters with no equality check, apart from ListRowDim and RepresentationValue,
        /// so assigning the current value still notifies listeners.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each Auto setter stores its value and raises only its own name; nothing ties the six
        /// flags together.
        /// </summary>
        public bool AutoTop
        {
            get
            {
                return this.autoTop;
            }
            set
            {
                this.autoTop = value;
                this.OnPropertyChanged("AutoTop");
            }
        }

        public bool AutoBottom
        {
            get
            {
                return this.autoBottom;
            }
            set
            {
                this.autoBottom = value;
                this.OnPropertyChanged("AutoBottom");
            }
        }

        public bool AutoFront
        {
            get
            {
                return this.autoFront;
            }
            set
            {
                this.autoFront = value;
                this.OnPropertyChanged("AutoFront");
            }
        }

        public bool AutoBack
        {
            get
            {
                return this.autoBack;
            }
            set
            {
                this.autoBack = value;
                this.OnPropertyChanged("AutoBack");
            }
        }

        public bool AutoLeft
        {
            get
            {
                return this.autoLeft;
            }
            set
            {
                this.autoLeft = value;
                this.OnPropertyChanged("AutoLeft");
            }
        }

        public bool AutoRight
        {
            get
            {
                return this.autoRight;
            }
            set
            {
                this.autoRight = value;
                this.OnPropertyChanged("AutoRight");
            }
        }

        public int ColorLinear
        {
            get
            {
                return this.colorLinear;
            }
            set
            {
                this.colorLinear = value;
                this.OnPropertyChanged("ColorLinear");
            }
        }

        public int ColorAngular
        {
            get
            {
                return this.colorAngular;
            }
            set
            {
                this.colorAngular = value;
                this.OnPropertyChanged("ColorAngular");
            }
        }

        public int ColorRadial
        {
            get
            {
                return this.colorRadial;
            }
            set
            {
                this.colorRadial = value;
                this.OnPropertyChanged("ColorRadial");
            }
        }

        public double ViewGap
        {
            get
            {
                return this.viewGap;
            }
            set
            {
                this.viewGap = value;
                this.OnPropertyChanged("ViewGap");
            }
        }

        public double DimensioningGap
        {
            get
            {
                return this.dimensioningGap;
            }
            set
            {
                this.dimensioningGap = value;
                this.OnPropertyChanged("DimensioningGap");
            }
        }

        public SortableBindingList<RowDim> ListRowDim
        {
            get
            {
                return this.listRowDim;
            }
            set
            {
                // Compares references only: assigning a different list raises ListRowDim, but
                // adding, removing or editing rows in the current list raises nothing from this
                // class.
                if (this.listRowDim != value)
                {
                    this.listRowDim = value;
                    this.OnPropertyChanged("ListRowDim");
                }
            }
        }

        public RepresentationMode Representation
        {
            get
            {
                return this.representation;
            }
            set
            {
                this.representation = value;
                // Some bindings listen for these two names, so they are raised alongside
                // Representation and RepresentationValue.
                this.OnPropertyChanged("RepresentationAbsolu");
                this.OnPropertyChanged("RepresentationRelatif");
                // Representation and RepresentationValue read the same field, so both are
                // announced on every assignment, even when the value is unchanged.
                this.OnPropertyChanged("Representation");
                this.OnPropertyChanged("RepresentationValue");
            }
        }

        /// <summary>
        /// An int view of Representation for bindings that work with numbers. It is kept out of XML
        /// because it stores nothing of its own and Representation is already written.
        /// </summary>
        [XmlIgnore]
        public int RepresentationValue
        {
            get
            {
                return (int)this.representation;
            }
            set
            {
                // Equal values are skipped, so binding an unchanged int raises nothing. Otherwise
                // Enum.ToObject converts without range checking, so an int with no named
                // RepresentationMode member is stored as is, and the Representation setter then
                // raises its four notifications.
                if (this.RepresentationValue != value)
                {
                    this.Representation = (RepresentationMode)Enum.ToObject(typeof(RepresentationMode), value);
                }
            }
        }

        /// <summary>
        /// Absolute and Relative are independent flags, both true by default, and are not derived
        /// from Representation, whose setter does not raise these names.
        /// </summary>
        public bool Absolute
        {
            get
            {
                return this.absolute;
            }
            set
            {
                this.absolute = value;
                this.OnPropertyChanged("Absolute");
            }
        }

        public bool Relative
        {
            get
            {
                return this.relative;
            }
            set
            {
                this.relative = value;
                this.OnPropertyChanged("Relative");
            }
        }

        /// <summary>
        /// Public so other code can raise notifications for this object; it does nothing when no
        /// handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public static ShopDrawingOptions Deserialize(string xml)
        {
            ShopDrawingOptions result = null;
            // Null or empty input returns a default instance without parsing.
            if (string.IsNullOrEmpty(xml))
            {
                result = new ShopDrawingOptions();
            }
            else
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ShopDrawingOptions));
                    // The string becomes UTF-16 bytes, the same encoding Serialize decodes its
                    // output with, so Serialize's output parses back here.
                    using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        new XmlTextWriter(memoryStream, Encoding.Unicode);
                        result = (ShopDrawingOptions)xmlSerializer.Deserialize(memoryStream);
                        memoryStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    // Any exception, such as malformed XML or a different root element, is printed
                    // to the console and replaced by a default instance, so a parse failure never
                    // reaches the caller.
                    result = new ShopDrawingOptions();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes with XmlSerializer through an XmlTextWriter set to Encoding.Unicode, then decodes
        /// the bytes with UnicodeEncoding so the string pairs with Deserialize. Any exception is
        /// printed to the console and null is returned, so callers must check the result before
        /// storing it.
        /// </summary>
        public static string Serialize(ShopDrawingOptions dimensioning2DOptions)
        {
            string result = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ShopDrawingOptions));
                UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                    {
                        xmlSerializer.Serialize(xmlTextWriter, dimensioning2DOptions);
                        // BaseStream is the memoryStream above, and ToArray copies every byte
                        // written wherever the stream position stands.
                        result = unicodeEncoding.GetString(((MemoryStream)xmlTextWriter.BaseStream).ToArray());
                        xmlTextWriter.Close();
                    }
                    memoryStream.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                result = null;
            }
            return result;
        }
    }
}
