/*
 * Saves and restores the CAD graphics options kept in the static LocalSettings as an XML string.
 * The nested CadLocalSettingsOptions class has no state of its own: its GraphicsOptions property
 * reads and writes LocalSettings.GraphicsOptions directly, so the XML serializer works on the
 * shared options themselves. Construction and every failure path in Deserialize reset the store to
 * defaults through CreateNew. Serialize writes indented XML under the root element CadOptions,
 * with no declaration and no namespace attributes.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics.Options;

using System;
using System.IO;
using System.Xml.Serialization;

namespace ValvoNia.Cad
{
    public class CADLocalSettingsService : ICustomLocalSettingsService
    {
        /// <summary>
        /// nameof yields the literal text "CADLocalSettingsService", so renaming the class changes
        /// this key.
        /// </summary>
        public string Key => nameof(CADLocalSettingsService);

        public CADLocalSettingsService()
        {
            CreateNew();
        }

        public void CreateNew()
        {
            LocalSettings.GraphicsOptions = GraphicsOptions.CreateDefaultOptions();
        }

        public void Deserialize(string data)
        {
            try
            {
                if (!string.IsNullOrEmpty(data))
                {
                    var serializer = new XmlSerializer(typeof(CadLocalSettingsOptions));
                    using (var reader = new StringReader(data))
                    {
                        // Defaults are set before reading, so if the XML has no GraphicsOptions
                        // element, the wrapper's getter still returns a non-null object.
                        CreateNew();
                        var opts = serializer.Deserialize(reader) as CadLocalSettingsOptions;

                        if (opts != null)
                        {
                            if (opts.GraphicsOptions != null)
                            {
                                // The wrapper forwards to LocalSettings, so the serializer has
                                // already stored the parsed options there, and this assignment
                                // writes the same reference back.
                                LocalSettings.GraphicsOptions = opts.GraphicsOptions;
                            }
                            else
                                CreateNew();
                        }
                        else
                            CreateNew();

                        reader.Close();
                    }
                }
                else
                    CreateNew();
            }
            catch
            {
                CreateNew();
            }
        }

        public string Serialize()
        {
            try
            {
                var opts = new CadLocalSettingsOptions();

                var serializer = new XmlSerializer(typeof(CadLocalSettingsOptions));
                var settings = new System.Xml.XmlWriterSettings();
                // A namespace list holding only the empty name stops the default xsi and xsd
                // declarations from being written on the root element.
                var ns = new System.Xml.Serialization.XmlSerializerNamespaces(new[] { System.Xml.XmlQualifiedName.Empty });

                settings.Indent = true;
                settings.OmitXmlDeclaration = true;

                opts.GraphicsOptions = LocalSettings.GraphicsOptions;

                using (var sw = new StringWriter())
                {
                    using (var writer = System.Xml.XmlWriter.Create(sw, settings))
                    {
                        serializer.Serialize(writer, opts, ns);
                        return sw.ToString();
                    }
                }
            }
            catch ( Exception ex )
            {
                // Failure returns an empty string, which Deserialize turns back into default
                // options.
                return string.Empty;
            }

        }

        /// <summary>
        /// A new instance shares the live options rather than holding a copy, because both
        /// accessors go straight to LocalSettings.
        /// </summary>
        [XmlRoot("CadOptions")]
        public class CadLocalSettingsOptions
        {
            public GraphicsOptions GraphicsOptions
            {
                get => LocalSettings.GraphicsOptions;
                set => LocalSettings.GraphicsOptions = value;
            }
        }
    }
}
