/*
 * Holds local settings as two typed option objects plus a dictionary of raw XML fragments keyed by
 * element name, and converts them to and from XML by hand through IXmlSerializable. WriteXml emits
 * the GlobalOptions object, then the ProductionFeedbackOptions object, each through its own
 * XmlSerializer, then every dictionary value parsed again as XML. ReadXml walks the child elements
 * of a LocalSettings element, deserializing recognised names into the typed objects and storing
 * the outer XML of every other element in the dictionary. Clone replaces the shallow copy's
 * dictionary and calls Clone on both option objects.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValvoNia
{
        namespace Base
        {
            /// <summary>
            /// Параметры общих настроек
            /// </summary>
            [Serializable]
            [XmlRootAttribute("LocalSettings", IsNullable = false)]
            public class LocalSettings : ICloneable, IXmlSerializable
            {
                #region Свойства

                GlobalOptions globalOptions;
                /// <summary>
                /// Общие настройки
                /// </summary>
                [XmlElementAttribute("GlobalOptions")]
                public GlobalOptions GlobalOptions
                {
                    get
                    {
                        return globalOptions;
                    }
                    set
                    {
                        globalOptions = value;
                    }
                }

                ProductionFeedbackOptions productionFeedbackOptions;
                /// <summary>
                /// Параметры нового модуля учет продукции
                /// </summary>
                [XmlElementAttribute("ProductionFeedbackOptions")]
                public ProductionFeedbackOptions ProductionFeedbackOptions
                {
                    get
                    {
                        return productionFeedbackOptions;
                    }
                    set
                    {
                        productionFeedbackOptions = value;
                    }
                }

                /// <summary>
                /// Maps an element name to the full outer XML of that element; WriteXml parses each
                /// value again, so each must be a well-formed XML string with a single root.
                /// </summary>
                Dictionary<string, string> options;
                /// <summary>
                /// Параметры
                /// </summary>
                [XmlIgnore]
                public Dictionary<string, string> Options
                {
                    get
                    {
                        return options;
                    }
                    set
                    {
                        options = value;
                    }
                }

                #endregion

                #region Конструктор

                /// <summary>
                /// Starts every part non-null, because Clone and ReadXml use globalOptions,
                /// productionFeedbackOptions and options without null checks.
                /// </summary>
                public LocalSettings()
                {
                    globalOptions = new GlobalOptions();
                    productionFeedbackOptions = new ProductionFeedbackOptions();
                    options = new Dictionary<string, string>();
                }

                #endregion

                #region Методы

                #region ICloneable Members

                public object Clone()
                {
                    // MemberwiseClone copies the three field references, so the copy would share
                    // the dictionary and the option objects until they are replaced below.
                    LocalSettings localSettings = (LocalSettings)this.MemberwiseClone();

                    // A null options stays null in the copy.
                    if (this.options != null)
                    {
                        localSettings.options = new Dictionary<string, string>();

                        if (this.options.Keys != null && this.options.Keys.Count > 0)
                        {
                            foreach (string key in this.options.Keys)
                            {
                                // Keys and values are passed through string.Clone; a null value
                                // makes this call throw.
                                localSettings.options.Add((string)key.Clone(), (string)this.options[key].Clone());
                            }
                        }
                    }

                    localSettings.globalOptions = (GlobalOptions)this.globalOptions.Clone();
                    localSettings.productionFeedbackOptions = (ProductionFeedbackOptions)this.productionFeedbackOptions.Clone();

                    return localSettings;
                }

                #endregion

                #region IXmlSerializable Members

                public XmlSchema GetSchema()
                {
                    // No schema is supplied, which is the usual return for IXmlSerializable
                    // implementations.
                    return null;
                }

                /// <summary>
                /// Expects the reader on the LocalSettings start element; on any other node it
                /// returns without reading anything, so the constructor defaults stay in place.
                /// </summary>
                public void ReadXml(XmlReader reader)
                {
                    //проверка на корректность входного объекта
                    if (reader.Name == "LocalSettings")
                    {
                        if (reader.IsStartElement())
                        {
                            reader.ReadStartElement("LocalSettings");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    // IsStartElement skips whitespace and returns false at the closing
                    // LocalSettings tag, so the loop ends after the last child; each branch moves
                    // the reader past the element it handles.
                    if (reader.IsStartElement())
                    {
                        while (reader.IsStartElement())
                        {
                            if (reader.Name == "options")
                            {
                                // An element named options is read as ProductionFeedbackOptions,
                                // replacing the instance made by the constructor.
                                Object tempDyn = new XmlSerializer(typeof(ProductionFeedbackOptions));
                                productionFeedbackOptions = (ProductionFeedbackOptions)((XmlSerializer)tempDyn).Deserialize(reader);
                            }
                            else
                            {
                                // Any name other than options and GlobalOptions is kept as raw
                                // outer XML; a repeated name makes Dictionary.Add throw
                                // ArgumentException.
                                if (reader.Name == "GlobalOptions")
                                {
                                    Object tempDyn = new XmlSerializer(typeof(GlobalOptions));
                                    globalOptions = (GlobalOptions)((XmlSerializer)tempDyn).Deserialize(reader);
                                }
                                else
                                    options.Add(reader.Name, reader.ReadOuterXml());
                            }
                        }
                    }

                    // Reads to the end of the input, so the closing tag and anything after it are
                    // consumed here.
                    while (!reader.EOF)
                    {
                        reader.Read();
                    }
                }

                /// <summary>
                /// Writes only the content; the enclosing LocalSettings element is written by the
                /// caller, such as XmlSerializer.
                /// </summary>
                public void WriteXml(XmlWriter writer)
                {
                    if (writer == null)
                        return;

                    if (globalOptions != null)
                    {
                        // Each typed part gets its own serializer, and the empty prefix mapping
                        // keeps it from adding the xsi and xsd namespace declarations to the
                        // element.
                        XmlSerializer s = new XmlSerializer(typeof(GlobalOptions));
                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        ns.Add("", ""); //This now means:there is no namespace for this element
                        s.Serialize(writer, globalOptions, ns);
                    }

                    if (productionFeedbackOptions != null)
                    {
                        XmlSerializer s = new XmlSerializer(typeof(ProductionFeedbackOptions));
                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        ns.Add("", ""); //This now means:there is no namespace for this element
                        s.Serialize(writer, productionFeedbackOptions, ns);
                    }

                    if (options != null && options.Count > 0)
                    {
                        foreach (string opt in options.Keys)
                        {
                            // Each stored string is parsed again and its nodes are copied into the
                            // writer, so a fragment that ReadXml took with ReadOuterXml is written
                            // back as an element; a malformed value makes LoadXml throw
                            // XmlException.
                            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                            doc.LoadXml(options[opt]);
                            doc.Save(writer);
                        }
                    }
                }

                #endregion

                #endregion
            }
        }
}
