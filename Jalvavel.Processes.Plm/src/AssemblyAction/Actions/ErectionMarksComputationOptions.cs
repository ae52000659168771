/*
 * Holds the settings for computing erection marks, raises PropertyChanged when they are set, and
 * converts them to and from XML. Deserialize never returns null: null or empty input, a thrown
 * exception, a null result or failed validation all give a fresh instance with the constructor
 * defaults. Serialize writes a compact fragment with no declaration or namespace attributes, and
 * returns null if writing throws. The integer views of the two enum properties are left out of the
 * XML and pass their values to the enum setters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    [Serializable]
    public class ErectionMarksComputationOptions : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private double northPosition;

        public double NorthPosition
        {
            get { return northPosition; }
            // Unlike the two enum properties, this setter and those of MaxLengthToExtremity and
            // MaxAngleForColumn notify even when the value is unchanged.
            set
            {
                northPosition = value;
                OnPropertyChanged();
            }
        }

        private ErectionMarkLocation markLocation;

        public ErectionMarkLocation MarkLocation
        {
            get { return markLocation; }
            set
            {
                if (markLocation != value)
                {
                    markLocation = value;
                    OnPropertyChanged();
                }
            }
        }

        private ErectionMarkSymbol markSymbol;

        public ErectionMarkSymbol MarkSymbol
        {
            get { return markSymbol; }
            set
            {
                if (markSymbol != value)
                {
                    markSymbol = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps only MarkLocation in the XML. The setter goes through MarkLocation, so
        /// its notification fires once. Enum.ToObject does not check that the integer is a defined
        /// member, so any int is stored as is; for example, 7 becomes (ErectionMarkLocation)7.
        /// </summary>
        [XmlIgnore]
        public int MarkLocationValue
        {
            get { return (int)markLocation; }
            set
            {
                if (MarkLocationValue != value)
                {
                    MarkLocation = (ErectionMarkLocation)Enum.ToObject(typeof(ErectionMarkLocation), value);
                }
            }
        }
        
        /// <summary>
        /// Same pattern as MarkLocationValue, passing the value to MarkSymbol.
        /// </summary>
        [XmlIgnore]
        public int MarkSymbolValue
        {
            get { return (int)markSymbol; }
            set
            {
                if (MarkSymbolValue != value)
                {
                    MarkSymbol = (ErectionMarkSymbol)Enum.ToObject(typeof(ErectionMarkSymbol), value);
                }
            }
        }

        private double maxLengthToExtremity;

        public double MaxLengthToExtremity
        {
            get { return maxLengthToExtremity; }
            set
            {
                maxLengthToExtremity = value;
                OnPropertyChanged();
            }
        }

        private double maxAngleForColumn;

        public double MaxAngleForColumn
        {
            get { return maxAngleForColumn; }
            set
            {
                maxAngleForColumn = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The fields are set directly, so construction raises no PropertyChanged. XmlSerializer
        /// also builds through this constructor, so any element missing from the XML keeps these
        /// defaults; for example, XML that holds only NorthPosition leaves MaxLengthToExtremity at
        /// 100.
        /// </summary>
        public ErectionMarksComputationOptions()
        {
            northPosition = 90;
            markLocation = 0;
            markSymbol = 0;
            maxLengthToExtremity = 100;
            maxAngleForColumn = 10; 
        }

        public bool Validate()
        {
            return true;
        }

        public static ErectionMarksComputationOptions Deserialize(string xml)
        {
            ErectionMarksComputationOptions erectionMarksComputationOptions = null;

            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ErectionMarksComputationOptions));

                    // The string is encoded as UTF-16 bytes and read back through a memory stream.
                    using (MemoryStream stream = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                    {
                        var xmlWriter = new XmlTextWriter(stream, System.Text.Encoding.Unicode);

                        erectionMarksComputationOptions = (ErectionMarksComputationOptions)serializer.Deserialize(stream);

                        stream.Close();
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    erectionMarksComputationOptions = new ErectionMarksComputationOptions();
                }

                if (erectionMarksComputationOptions == null || !erectionMarksComputationOptions.Validate())
                {
                    erectionMarksComputationOptions = new ErectionMarksComputationOptions();
                }
            }
            else
            {
                erectionMarksComputationOptions = new ErectionMarksComputationOptions();
            }

            return erectionMarksComputationOptions;
        }

        public static string Serialize(ErectionMarksComputationOptions erectionMarksComputationOptions)
        {
            string xml = null;

            try
            {
                StringBuilder sb = new StringBuilder();

                XmlWriterSettings settings = new XmlWriterSettings();

                settings.Indent = false;
                // No indenting and no XML declaration, so the result is a single-line fragment.
                settings.OmitXmlDeclaration = true;
                settings.Encoding = System.Text.Encoding.UTF8;

                using (XmlWriter fragment = XmlWriter.Create(sb, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd namespace declarations to the root.
                    ns.Add("", "");

                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ErectionMarksComputationOptions));

                    xmlSerializer.Serialize(fragment, erectionMarksComputationOptions, ns);

                    fragment.Close();
                }

                xml = sb.ToString();
            }
            catch (Exception e)
            {
                // The error is logged to the console, and the caller sees it only as a null
                // result.
                Console.WriteLine(e);
                xml = null;
            }

            return xml;
        }
    }

    /// <summary>
    /// Thrown for invalid erection mark options; its message is fixed and its type is
    /// ExceptionType.Error.
    /// </summary>
    public class ErectionMarksComputationOptionsException : BaseException
    {
        public ErectionMarksComputationOptionsException() : base("Paramètre de marquage d'ouverture invalide", ExceptionType.Error)
        {

        }
    }
}
