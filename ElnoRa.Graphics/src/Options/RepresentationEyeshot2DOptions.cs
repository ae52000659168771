/*
 * Wraps a Representation2DOptions, initially in wireframe mode, and adds deep copying plus
 * conversion to and from an XML string through XmlSerializer. Clone and the copy constructor
 * duplicate the inner options through that object's own Clone instead of sharing the reference.
 * Deserialize turns null, empty or unreadable XML into a default instance, while Serialize returns
 * null when writing fails, and both only log exceptions to the console.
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
    /// <summary>
    /// The attribute serves runtime serialization; XmlSerializer, which Serialize and Deserialize
    /// use, does not depend on it.
    /// </summary>
    [Serializable]
    public class RepresentationEyeshot2DOptions : INotifyPropertyChanged, ICloneable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Representation2DOptions representationOptions;

        #region Properties 

        public Representation2DOptions RepresentationOptions
        {
            get { return this.representationOptions; }
            // Assignment only stores the value, and this setter raises no PropertyChanged.
            set { this.representationOptions = value; }
        }
        #endregion

        #region Cunstructers

        public RepresentationEyeshot2DOptions()
        {
            representationOptions = new Representation2DOptions(RepresentationMode.Wireframe);
        }

        public RepresentationEyeshot2DOptions(RepresentationEyeshot2DOptions clone)
        {
            // The source's options are cloned, so later changes to one instance's options object
            // are not seen by the other. The as cast yields null if Clone returns some other type,
            // and a null source or null options throws NullReferenceException.
            representationOptions = clone.representationOptions.Clone() as Representation2DOptions;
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
            return new RepresentationEyeshot2DOptions(this);
        }

        public static RepresentationEyeshot2DOptions Deserialize(string xml)
        {
            RepresentationEyeshot2DOptions deserinstance = null;

            // Null or empty input skips the serializer and returns the wireframe default.
            if (string.IsNullOrEmpty(xml))
            {
                deserinstance = new RepresentationEyeshot2DOptions();
            }
            else
            {
                try
                {
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(RepresentationEyeshot2DOptions));
                    // UTF-16 bytes of the string feed the serializer. It creates the instance
                    // through the parameterless constructor, so properties missing from the XML
                    // keep their defaults.
                    using (var ms = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        deserinstance = (RepresentationEyeshot2DOptions)xmlserializer.Deserialize(ms);
                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Malformed XML or a different root element ends up here. The error is logged
                    // and a default instance is returned.
                    Console.WriteLine(ex);
                    deserinstance = new RepresentationEyeshot2DOptions();
                }
            }
            return deserinstance;
        }

        public static string Serialize(RepresentationEyeshot2DOptions options)
        {
            string xml = null;
            try
            {
                StringBuilder sb = new StringBuilder();

                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = false;
                // With no declaration written, the UTF8 setting does not show in the returned
                // string, which is built as .NET UTF-16 text in the StringBuilder.
                settings.OmitXmlDeclaration = true;

                using (var writer = XmlWriter.Create(sb, settings))
                {
                    var ns = new XmlSerializerNamespaces();
                    // The empty prefix and namespace stop the serializer from adding xsi and xsd
                    // namespace declarations to the root.
                    ns.Add("", "");
                    XmlSerializer xmlserializer = new XmlSerializer(typeof(RepresentationEyeshot2DOptions));
                    xmlserializer.Serialize(writer, options, ns);
                }
                // The writer must be disposed first so that its buffered output reaches sb.
                xml = sb.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A null result signals failure, so callers must check it before storing or
                // passing it to Deserialize.
                xml = null;
            }
            return xml;
        }

        #endregion
    }
}
