using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Nesting;
using ValvoNia.Base.Enums;
using System.Text;
using NestingType = ValvoNia.Base.Enums.NestingType;

namespace NormeLin.Plm.PlateNesting
{
    /// <summary>
    /// Root element "Plate" of a plate nesting result.
    /// </summary>
    [Serializable]
    [XmlRoot("Plate")]
    public class PlateResult : NormeLin.Base.Nesting.INestingResult
    {
        private List<ValvoNia.Cad.Cam3D.Toolings.PartContour> contourLibrary;

        private DateTime fileDateUTC;
        private int version;
        private bool rightToLeft;
        private double barFrontRemnantPercent;
        private double barTotalRemnantPercent;


        /// <summary>
        /// Items starts as an empty list, and its setter swaps null for an empty list, so Items is
        /// never null.
        /// </summary>
        List<PlateItem> items = new List<PlateItem>();
        /// <summary>
        /// CutLines, Contours and Zones start as null; only the CutLines setter turns null into an
        /// empty list.
        /// </summary>
        List<CutLine> cutLines;
        List<PlateContour> contours;
        private List<PlateZone> zones;

        private List<ValvoNia.Cad.Cam3D.Toolings.PartContour> PartContours { get => contourLibrary; set => contourLibrary = value; }

        [XmlAttribute("FileDateUTC")]
        public DateTime FileDateUTC { get => fileDateUTC; set => fileDateUTC = value; }
        [XmlAttribute("NestingVersion")]
        public int Version { get => version; set => version = value; }
        [XmlAttribute("RightToLeft")]
        public bool RightToLeft { get => rightToLeft; set => rightToLeft = value; }
        [XmlAttribute("BarFrontRemnantPercent")]
        public double BarFrontRemnantPercent { get => barFrontRemnantPercent; set => barFrontRemnantPercent = value; }
        [XmlAttribute("BarTotalRemnantPercent")]
        public double BarTotalRemnantPercent { get => barTotalRemnantPercent; set => barTotalRemnantPercent = value; }
        /// <summary>
        /// Always Plate for this result type; it is not written to XML.
        /// </summary>
        [XmlIgnore]
        public NestingType NestingType => NestingType.Plate;

        /// <summary>
        /// Items that are placed on the plate. Each item is serialized as a Part element.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem(Type = typeof(PartPlateItem), ElementName = "Part")]
        public List<PlateItem> Items
        {
            get
            {
                return items;
            }
            set { if (value == null) { items = new List<PlateItem>(); } else { items = value; } }
        }



        [XmlArray("CutLines")]
        [XmlArrayItem("CutLine")]
        public List<CutLine> CutLines { get => cutLines; set { if (value == null) { cutLines = new List<CutLine>(); } else { cutLines = value; } } }

        [XmlArray("Contours")]
        [XmlArrayItem(Type = typeof(PlateContour), ElementName = "Contour")]
        public List<PlateContour> Contours { get => contours; set => contours = value; }
        [XmlArray("Zones")]
        [XmlArrayItem(Type = typeof(PlateZone), ElementName = "Zone")]
        public List<PlateZone> Zones { get => zones; set => zones = value; }

        public PlateResult()
        {
        }

        /// <summary>
        /// XmlSerializer pattern: RightToLeft is written only when true, so a missing attribute
        /// reads back as false.
        /// </summary>
        public bool ShouldSerializeRightToLeft()
        {
            return RightToLeft;
        }


        /// <summary>
        /// Deserialize the specified XML to a PlateResult.
        /// </summary>
        /// <param name="xml">The XML to deserialize.</param>
        /// <returns>The deserialized PlateResult, or null when the xml parameter is null or white space.</returns>
        public static PlateResult Deserialize(string xml)
        {
            // Stays null for null or white-space input.
            PlateResult result = null;

            if (!String.IsNullOrWhiteSpace(xml))
            {
                try
                {
                    // Create an instance of the XmlSerializer and specify type of object to serialize
                    XmlSerializer mySerializer = new XmlSerializer(typeof(PlateResult));

                    // Convert the string to a bytes array and use a MemoryStream to create a stream from the bytes array.
                    MemoryStream stream = new MemoryStream(new UnicodeEncoding().GetBytes(xml));

                    try
                    {
                        new XmlTextWriter(stream, Encoding.Unicode);
                        // Deserialize gets the whole stream from its start, and the stream is
                        // disposed in finally even when it throws.
                        result = (PlateResult)mySerializer.Deserialize(stream);
                        stream.Close();
                    }
                    finally
                    {
                        if (stream != null)
                            stream.Dispose();
                    }


                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex);
                    result = new PlateResult();
                }
            }

            return result;
        }

        /// <summary>
        /// Serialize the specified PlateResult to XML.
        /// </summary>
        /// <param name="plateResult">The PlateResult to serialize.</param>
        /// <returns>The XML representation of the PlateResult.</returns>
        /// <exception cref="System.ArgumentNullException">The plateResult parameter is null.</exception>
        public static string Serialize(PlateResult plateResult)
        {
            if (plateResult == null) throw new ArgumentNullException("plateResult");

            string xml = null;
            try
            {
                // Create an instance of the XmlSerializer and specify type of object to serialize
                XmlSerializer mySerializer = new XmlSerializer(typeof(PlateResult));

                // Writing into a StringBuilder yields a .NET string, so the UTF8 setting does not
                // change the characters produced; the XML declaration is left out.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Encoding = Encoding.UTF8;
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;
                StringBuilder builder = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(builder, settings))
                {
                    // Serialize the PlateResult without namespaces.
                    XmlSerializerNamespaces myEmptyNamespaces = new XmlSerializerNamespaces();
                    myEmptyNamespaces.Add("", "");
                    mySerializer.Serialize(writer, plateResult, myEmptyNamespaces);
                }

                // The builder is read only after the writer is disposed, which flushes all output
                // into it.
                xml = builder.ToString();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                xml = null;
            }

            return xml;
        }
    }
}
