/*
 * Holds the settings for cut-guide edge scribing: a mark length that defaults to 30, plus three
 * flags that choose web, top flange and bottom flange. It also turns these settings to and from
 * XML text. Each setter stores a new value and raises PropertyChanged only when the value differs,
 * so bound views get no repeat events. Validate decides whether the options are usable. The static
 * Serialize and Deserialize pair lets the options travel as a string, and both return null rather
 * than throwing when the XML step itself fails.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.PartAction.Actions.EdgeScribing
{
    [Serializable]
    public class EdgeScribingOptions: INotifyPropertyChanged
    {
        /// <summary>
        /// Default mark length, used until a caller or deserialized XML sets another value;
        /// Validate requires it to be above zero.
        /// </summary>
        private double length = 30.0;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Length
        {
            get
            {
                return this.length;
            }

            set
            {
                // The comparison is exact, so assigning the same value raises no event, while any
                // different double, however small the difference, does.
                if (this.length != value)
                {
                    this.length = value;
                    this.OnPropertyChanged(nameof(this.Length));
                }
            }
        }

        private bool addToWeb;

        public bool AddToWeb
        {
            get
            {
                return this.addToWeb;
            }

            set
            {
                if (this.addToWeb != value)
                {
                    this.addToWeb = value;
                    this.OnPropertyChanged(nameof(this.AddToWeb));
                }
            }
        }

        private bool addToTopFlange;

        public bool AddToTopFlange
        {
            get
            {
                return this.addToTopFlange;
            }

            set
            {
                if (this.addToTopFlange != value)
                {
                    this.addToTopFlange = value;
                    this.OnPropertyChanged(nameof(this.AddToTopFlange));
                }
            }
        }

        private bool addToBottomFlange;

        public bool AddToBottomFlange
        {
            get
            {
                return this.addToBottomFlange;
            }

            set
            {
                if (this.addToBottomFlange != value)
                {
                    this.addToBottomFlange = value;
                    this.OnPropertyChanged(nameof(this.AddToBottomFlange));
                }
            }
        }

        /// <summary>
        /// The setters pass the name explicitly with nameof, so CallerMemberName only fills in a
        /// name when a derived class calls this without one; with no subscribers the
        /// null-conditional call does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// True only when at least one face is chosen and Length is strictly positive; for example,
        /// Length 30 with only AddToTopFlange set passes, while Length 0, or all three flags false,
        /// fails.
        /// </summary>
        public bool Validate()
        {
            return (this.AddToWeb || this.AddToTopFlange || this.AddToBottomFlange) && this.Length > 0;
        }

        /// <summary>
        /// Returns null for null, empty or whitespace-only text without creating a serializer, and
        /// also when deserialization throws, after logging the exception, so callers must check the
        /// result for null.
        /// </summary>
        public static EdgeScribingOptions Deserialize(string xml)
        {
            EdgeScribingOptions result = null;

            if (!string.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(EdgeScribingOptions));

                    // The string is encoded as UTF-16 bytes and wrapped in a memory stream that
                    // the serializer reads from its start.
                    using (System.IO.MemoryStream memorystram = new System.IO.MemoryStream((new System.Text.UnicodeEncoding()).GetBytes(xml)))
                    {
                        new System.Xml.XmlTextWriter(memorystram, System.Text.Encoding.Unicode);
                        result = (EdgeScribingOptions)serializer.Deserialize(memorystram);
                        memorystram.Close();
                    }
                }
                catch (Exception exc)
                {
                    ValvoNia.Base.Log.WriteLog(exc, "", "", false);
                }
            }

            return result;
        }

        /// <summary>
        /// A null argument throws ArgumentNullException before any work; any exception raised while
        /// writing is printed to the console and turned into a null result.
        /// </summary>
        public static string Serialize(EdgeScribingOptions data)
        {
            if (data == null)
                throw new ArgumentNullException("Valeur non renseigné");

            string result = null;

            try
            {
                System.Text.StringBuilder outputXml = new System.Text.StringBuilder();

                // Indented output with no XML declaration, so the result starts directly with the
                // root element.
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings()
                {
                    Indent = true,
                    OmitXmlDeclaration = true
                };

                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(outputXml, settings))
                {
                    System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding the default xsi and xsd namespace declarations to the root element.
                    ns.Add(string.Empty, string.Empty);

                    System.Xml.Serialization.XmlSerializer XMLSerializer = new System.Xml.Serialization.XmlSerializer(typeof(EdgeScribingOptions));
                    XMLSerializer.Serialize(writer, data, ns);
                }

                // Read only after the using block has disposed the writer, which flushes any
                // buffered output into the builder.
                result = outputXml.ToString();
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
