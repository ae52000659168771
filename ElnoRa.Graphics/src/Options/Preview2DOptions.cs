/*
 * Holds the 2D representation settings for a preview, raises change notification when they are
 * replaced, and converts them to and from an XML string with XmlSerializer. A new instance starts
 * in wireframe mode, and that is also what Deserialize returns for empty or unreadable input.
 * Serialize and Deserialize work as a pair, and they write failures to the console instead of
 * throwing them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;

namespace ElnoRa.Graphics.Options
{
    public class Preview2DOptions : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Representation2DOptions representationOptions;

        #region Properties 

        public Representation2DOptions RepresentationOptions
        {
            get { return this.representationOptions;            }
            // CallerMemberName supplies "RepresentationOptions" as the name, so listeners are
            // notified on every assignment, even when the same object is assigned again.
            set { this.representationOptions = value; OnPropertyChanged(); }
        }
        #endregion

        #region Cunstructors

        public Preview2DOptions()
        {
            representationOptions = new Representation2DOptions(RepresentationMode.Wireframe);
        }

        public Preview2DOptions(Preview2DOptions clone)
        {
            // Only the reference is copied, so the copy and the source share one
            // Representation2DOptions object.
            representationOptions = clone.representationOptions;       
        }

        #endregion

        #region Protected and private methodes

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public methodes

        public object Clone()
        {
            return new Preview2DOptions(this);
        }

        public static Preview2DOptions Deserialize(string xml)
        {
            Preview2DOptions deserinstance = null;

            if (string.IsNullOrEmpty(xml))
            {
                deserinstance = new Preview2DOptions();
            }
            else
            {
                try
                {
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(Preview2DOptions));
                    // The string is encoded as UTF-16 bytes so the serializer can read it from a
                    // stream. XmlSerializer builds the object through the parameterless
                    // constructor and then sets RepresentationOptions, so if that element is
                    // absent the wireframe default stays.
                    using (var ms = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        deserinstance = (Preview2DOptions)xmlserializer.Deserialize(ms);
                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failed read is only logged, and callers get a default instance they cannot
                    // tell apart from a successful read.
                    Console.WriteLine(ex);
                    deserinstance = new Preview2DOptions();
                }
            }
            return deserinstance;
        }

        public static string Serialize(Preview2DOptions options)
        {
            string xml = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = false;
                settings.OmitXmlDeclaration = true;

                using (var writer = XmlWriter.Create(sb, settings))
                {
                    var ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace keeps xmlns:xsi and
                    // xmlns:xsd off the root element.
                    ns.Add("", "");
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(Preview2DOptions));
                    xmlserializer.Serialize(writer, options, ns);
                }
                // This is read after the using block because disposing the writer flushes its
                // buffered output into sb.
                xml = sb.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // On failure callers get null, unlike Deserialize, which returns a default
                // instance.
                xml = null;
            }
            return xml;
        }

        #endregion
    }
}
