/*
 * Wraps one Representation2DOptions object for 2D drawing and converts it to and from XML strings
 * in the same way as the dimensioning options. New instances start with a representation in the
 * default mode. Copies made by Clone or by the copy constructor hold whatever the representation's
 * own Clone returns, not the source's reference. Deserialize returns defaults on empty or
 * unreadable text, and Serialize returns null on failure.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;

namespace ElnoRa.Graphics.Options
{
    [Serializable]
    public class DrafterOptions : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Assigning RepresentationOptions replaces this reference directly without raising
        /// PropertyChanged, and this class does not report changes made inside the held object.
        /// </summary>
        private Representation2DOptions _representationOptions;

        public Representation2DOptions RepresentationOptions
        {
            get => _representationOptions;
            set => _representationOptions = value;
        }


        public DrafterOptions()
        {
            _representationOptions = new Representation2DOptions(RepresentationMode.Default);
        }

        /// <summary>
        /// Needs a non-null source whose representation is also non-null, otherwise a
        /// NullReferenceException follows. The 'as' cast leaves the field null if the
        /// representation's Clone returns some other type.
        /// </summary>
        public DrafterOptions(DrafterOptions clone)
        {
            _representationOptions = clone._representationOptions.Clone() as Representation2DOptions;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// The copy comes back typed as object, so callers cast it to DrafterOptions.
        /// </summary>
        public object Clone()
        {
            return new DrafterOptions(this);
        }

        #endregion

        #region XML

        /// <summary>
        /// Empty text, or any failure while reading, gives a new instance with the default
        /// representation, and the error is written to the console.
        /// </summary>
        public static DrafterOptions Deserialize(string xml)
        {
            DrafterOptions options = null;

            if (String.IsNullOrEmpty(xml))
            {
                options = new DrafterOptions();
            }
            else
            {
                try
                {
                    XmlSerializer xSerializer = new XmlSerializer(typeof(DrafterOptions));
                    using (MemoryStream memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        // encoding with default string (Unicode)
                        new XmlTextWriter(memoryStream, System.Text.Encoding.Unicode);

                        // If the XML has no representation element, the default set by the
                        // constructor stays in place.
                        options = (DrafterOptions)xSerializer.Deserialize(memoryStream);

                        memoryStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    options = new DrafterOptions();
                }
            }

            return options;
        }

        /// <summary>
        /// Produces one-line XML without a declaration or xsi/xsd namespace attributes, or null
        /// when serialization throws.
        /// </summary>
        public static string Serialize(DrafterOptions options)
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
                    xNamespaces.Add("", "");
                    XmlSerializer xSerializer = new XmlSerializer(typeof(DrafterOptions));
                    xSerializer.Serialize(xWriter, options, xNamespaces);
                }

                xml = sBuilder.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                xml = null;
            }

            return xml;
        }

        #endregion
    }
}
