/*
 * Holds named numeric macro parameters in a string-to-double dictionary and writes them to XML by
 * hand through IXmlSerializable. WriteXml writes an inner Parameters element inside the wrapping
 * element that XmlSerializer has already opened. Inside it, each key becomes a Parameter element
 * with a name attribute and the value as text. ReadXml expects the same nesting, an outer
 * Parameters element around an inner one. It walks the Parameter children and adds each named,
 * non-zero value to the current dictionary.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    [Serializable]
    [XmlRoot("Parameters")]
    public class _PartMacroParameters : IXmlSerializable
    {
        #region private

        private Dictionary<string, double> parameters;

        #endregion private

        #region public properties

        /// <summary>
        /// The setter swaps the whole dictionary. ReadXml adds into whatever dictionary is current,
        /// so entries already there stay, and a name read again makes Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, double> Dictionary
        {
            get { return parameters; }
            set { parameters = value; }
        }

        #endregion public properties
        #region constructors

        public _PartMacroParameters()
        {
            parameters = new Dictionary<string, double>();
        }

        #endregion constructors

        #region IXmlSerializable Members

        /// <summary>
        /// Null is the value IXmlSerializable allows when no schema is supplied.
        /// </summary>
        public virtual System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            String name = string.Empty;
            String svalue = string.Empty;
            String sAttribute = string.Empty;

            double value;

            // If the reader is not on an element named Parameters, nothing is read or consumed.
            if (reader.Name == "Parameters")
            {
                if (reader.IsStartElement())
                {
                    // Steps past the outer start tag onto the inner element.
                    reader.Read();

                    // id, name, execution
                    if (reader.Name == "Parameters" && reader.IsStartElement() && !reader.IsEmptyElement)
                    {
                        reader.Read();

                        // The loop runs while the reader is on a Parameter start element. It stops
                        // at the first other node, normally the inner end tag.
                        while (reader.Name == "Parameter" && reader.IsStartElement())
                        {
                            // Reset each pass so a missing attribute cannot reuse the previous
                            // parameter's name.
                            name = string.Empty;

                            sAttribute = reader.GetAttribute("name");

                            if (!string.IsNullOrEmpty(sAttribute))
                            {
                                name = sAttribute;
                            }

                            if (!string.IsNullOrEmpty(name))
                            {
                                // Reads the element's text and moves past its end tag to the next
                                // sibling, which is what advances the loop.
                                svalue = reader.ReadElementString();

                                value = 0.0;

                                if (!string.IsNullOrEmpty(svalue))
                                {
                                    // A comma or point decimal separator is accepted whatever the
                                    // current culture. On failure the value stays zero, so the
                                    // entry is dropped.
                                    double.TryParse(svalue.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);

                                }

                                // Zero is never stored, so a parameter written as 0 is gone after
                                // a round trip. For example, "2,5" becomes "2.5" and is stored as
                                // 2.5, while "0" or "abc" both leave 0.0 and add nothing.
                                if(value!=0.0)
                                    parameters.Add(name, value);
                            }
                            else
                            {
                                // A Parameter without a name is passed over whole, content
                                // included, so the loop still moves forward.
                                reader.Skip();
                            }
                        }

                        // Consumes the inner Parameters end tag.
                        reader.ReadEndElement();
                    }
                    else
                    {
                        // An empty or differently named inner element is stepped over as a single
                        // node.
                        reader.Read();
                    }

                    // Consumes the outer Parameters end tag.
                    reader.ReadEndElement();
                }
            }
        }

        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Parameters");

            // Elements are written in the dictionary's enumeration order. Zero values are written
            // too, even though ReadXml drops them.
            foreach(string key in parameters.Keys)
            {
                writer.WriteStartElement("Parameter");
                writer.WriteAttributeString("name", key);
                // Uses the current culture; ReadXml accepts either a comma or a point as the
                // decimal separator.
                writer.WriteString(Convert.ToString(parameters[key]));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #endregion
    }

    #endregion Class

}
