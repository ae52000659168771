/*
 * Defines the "Mef" XML document model for a fabrication job, which holds a name, a timestamp and
 * a list of parts. The timestamp is kept as a single DateTime but is serialized as two strings, a
 * Date element in "dd/MM/yyyy" and an Heure element in "HH:mm". On reading, each string setter
 * rebuilds its half of the DateTime and keeps the other half. Static Serialize and Deserialize
 * convert between the object and an XML string with XmlSerializer, catching every exception. A
 * static culture is a copy of Variables.Culture that uses "." as its decimal separator.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport.File
{
    [Serializable]
    [XmlRoot(ElementName = "Mef")]
    public class Fabjob
    {
        #region Attributs

        /// <summary>
        /// The Name setter maps null to an empty string, so this field is never null.
        /// </summary>
        string name = String.Empty;
        static CultureInfo culture;
        /// <summary>
        /// Until it is set, Date serializes as "01/01/0001" and Heure as "00:00".
        /// </summary>
        DateTime timeStamp = DateTime.MinValue; //date et heure utilisée pour exporter
        /// <summary>
        /// Created lazily by the PartList getter.
        /// </summary>
        List<Part> partList;
        #endregion

        #region Construteurs

        static Fabjob()
        {
            // Cloning lets the decimal separator be changed without altering the shared
            // Variables.Culture.
            culture = (CultureInfo)Variables.Culture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
        }

        public Fabjob() { }
        #endregion

        #region Propriétés

        [XmlElement(ElementName = "Nom", Order = 0)]
        public string Name
        {
            get { return name; }
            set
            {
                if (value == null)
                {
                    name = String.Empty;
                }
                else
                {
                    name = value;
                }
            }
        }

        [XmlElement(ElementName = "Date", Order = 1)]
        public string DateString
        {
            get
            {
                // InvariantCulture keeps "/" literal, so day 5 of month 3 writes as "05/03"
                // followed by the four-digit year.
                return timeStamp.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            set
            {
                // The value must match the format exactly. On success the hour and minute are kept
                // and the seconds are dropped; on failure the date becomes 1 January of year 1.
                // Because Date is ordered before Heure, the time that the Heure setter writes
                // afterwards is preserved.
                if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime tmp))
                {
                    timeStamp = new DateTime(tmp.Year, tmp.Month, tmp.Day, timeStamp.Hour, timeStamp.Minute, 0);
                }
                else
                {
                    timeStamp = new DateTime(1, 1, 1, timeStamp.Hour, timeStamp.Minute, 0);
                }
            }
        }

        [XmlElement(ElementName = "Heure", Order = 2)]
        public string TimeString
        {
            get
            {
                // No culture is given, so the current culture applies, and ":" is its time
                // separator; the setter parses with the same culture by passing a null provider.
                return timeStamp.ToString("HH:mm");
            }
            set
            {
                DateTime tmp;
                // For example, "14:30" sets 14 h 30 and keeps the date; input that does not match
                // resets the time to midnight.
                if (DateTime.TryParseExact(value, "HH:mm", null, System.Globalization.DateTimeStyles.None, out tmp))
                {
                    timeStamp = new DateTime(timeStamp.Year, timeStamp.Month, timeStamp.Day, tmp.Hour, tmp.Minute, 0);

                }
                else
                {
                    timeStamp = new DateTime(timeStamp.Year, timeStamp.Month, timeStamp.Day, 0, 0, 0);

                }
            }
        }

        /// <summary>
        /// list des pièces issues de MEF.
        /// </summary>
        [XmlElement(ElementName = "Repere", Order = 3)]
        public List<Part> PartList
        {
            get
            {
                // Lazy creation means PartList never returns null, even after being set to null.
                if (partList == null)
                {
                    partList = new List<Part>();
                }
                return partList;
            }
            set
            {
                partList = value;
            }
        }

        /// <summary>
        /// Date et heure du fichier
        /// </summary>
        [XmlIgnore]
        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
            set
            {
                timeStamp = value;
            }
        }

        public static CultureInfo Culture
        {
            get
            {
                return culture;
            }
        }
        #endregion

        #region Fonctions

        /// <summary>
        /// Méthode permettant de désérialiser un File (Mef).
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static Fabjob Deserialize(string xml)
        {
            Fabjob file = null;
            // Null or empty input gives an empty Fabjob without calling the serializer.
            if (String.IsNullOrEmpty(xml))
            {
                file = new Fabjob();
            }
            else
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Fabjob));
                    // The string is encoded as UTF-16 bytes so that the serializer can read it
                    // from a stream.
                    using (MemoryStream sr = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        new XmlTextWriter(sr, System.Text.Encoding.Unicode);
                        file = (Fabjob)serializer.Deserialize(sr);
                        sr.Close();
                    }
                }
                catch (Exception e)
                {
                    // Any failure is printed to the console and replaced by an empty Fabjob, so
                    // this method never returns null.
                    Console.WriteLine(e);
                    file = new Fabjob();
                }
            }
            return file;
        }

        /// <summary>
        /// Méthode permettant de serialiser un File (Mef) pour écrire le xml final.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string Serialize(Fabjob file)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                // The <?xml?> line is left out, and Indent puts each nested element on its own
                // line.
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (XmlWriter xtw = XmlWriter.Create(sb, settings))
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // An empty prefix and namespace pair stops the serializer from adding xsi and
                    // xsd namespace declarations to the root element.
                    namespaces.Add("", "");

                    XmlSerializer serializer = new XmlSerializer(typeof(Fabjob));
                    serializer.Serialize(xtw, file, namespaces);
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // On failure the exception is printed and null is returned in place of the XML.
                return null;
            }
        }
        #endregion        
    }
}
