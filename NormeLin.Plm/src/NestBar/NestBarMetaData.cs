/*
 * Keeps a list of per-source records read from machine csv files and converts the whole list to
 * and from XML with XmlSerializer. The string indexer finds an entry by source name, ignoring
 * case. Assigning through it either updates the found entry's processing date or adds the given
 * record under that name. Serialize and Deserialize are static and use no instance state. Both
 * return null on failure, though Serialize throws on a null argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using System.IO;
using System.Xml;


namespace NormeLin.Plm.NestBar
{
    /// <summary>
    /// NestBar informations retrieved from csv files sent by the machine
    /// </summary>
    [Serializable]
    [XmlRoot("NestBarMetaData")]
    public class NestBarMetaData : List<NestBarMetaDataInfo>
    {
        /// <summary>
        /// Gets or sets the <see cref="NestBarMetaDataInfo"/> with the specified source.
        /// </summary>
        /// <value></value>
        public NestBarMetaDataInfo this[string source]
        {
            get
            {
                // Find returns the first entry whose Source matches the key ignoring case, or null
                // when none does; if sources are duplicated, only the first is ever reached.
                return Find((match) => string.Compare(source, match.Source, true) == 0);
            }
            set
            {
                // Assigning null does nothing, so the indexer can never remove entries.
                if (value != null)
                {
                    var mdi = this[source];
                    // For an existing entry only ProcessingDate is copied; the list keeps the old
                    // object and drops the other fields of the assigned record.
                    if (mdi != null)
                    {
                        mdi.ProcessingDate = value.ProcessingDate;
                    }
                    else
                    {
                        // The assigned record itself is changed: setting this["A.csv"] to a record
                        // whose Source is "b.csv" adds it with Source "A.csv", so later lookups by
                        // that key find it.
                        if (string.Compare(source, value.Source, true) != 0)
                            value.Source = source;
                        this.Add(value);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NestBarMetaData"/> class.
        /// </summary>
        public NestBarMetaData()
        {
        }
        public NestBarMetaData(IEnumerable<NestBarMetaDataInfo> collection): base(collection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NestBarMetaData"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public NestBarMetaData(string source)
        {
            this.Add(new NestBarMetaDataInfo(source));
        }

        /// <summary>
        /// Deserializes the specified XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <returns>NestBarMetaData</returns>
        public static NestBarMetaData Deserialize(string xml)
        {
            NestBarMetaData nBarMetaData = null;

            // Null, empty or whitespace input returns null without parsing.
            if (!string.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    XmlSerializer nBarMDataFilterXmls = new XmlSerializer(typeof(NestBarMetaData));
                    using (MemoryStream ms = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        new System.Xml.XmlTextWriter(ms, Encoding.Unicode);

                        nBarMetaData = (NestBarMetaData)nBarMDataFilterXmls.Deserialize(ms);
                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Parse errors are logged and swallowed, so callers get null both for bad XML
                    // and for blank input.
                    ValvoNia.Base.Log.WriteLog(ex);
                }
            }
            return nBarMetaData;
        }


        /// <summary>
        /// Serializes the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>System.String.</returns>
        public static string Serialize(NestBarMetaData data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            string resXMLString = null;
            try
            {
                StringBuilder strBuilder = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // With no XML declaration, the returned string starts directly with the indented
                // root element.
                settings.OmitXmlDeclaration = true;

                using (XmlWriter xmlWriter = XmlWriter.Create(strBuilder, settings))
                {

                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd namespace declarations to the root element.
                    namespaces.Add("", "");
                    XmlSerializer ser = new XmlSerializer(typeof(NestBarMetaData));
                    ser.Serialize(xmlWriter, data, namespaces);
                    xmlWriter.Close();
                }
                resXMLString = strBuilder.ToString();
            }
            catch (Exception serEx)
            {
                Console.WriteLine(serEx);
                // Errors go to the console rather than to the log that Deserialize uses, and the
                // method returns null.
                resXMLString = null;
            }
            return resXMLString;
        }
    }
}
