/*
 * Models one nested beam result: its location and length, trim cut state, front and back breaks,
 * remnant and scrap values, and an ordered list of part and remain items. Static Serialize and
 * Deserialize convert a BeamResult to and from XML text with XmlSerializer. Neither method throws:
 * each prints the exception and returns a fallback, an empty BeamResult or null. Break works out
 * its kind from which of its two angles are nonzero, and ToPartBreak turns it into a tooling
 * PartBreak. TrimCutState and TrimCutItem provide copies that also duplicate the nested trim
 * items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using NormeLin.Base.Nesting;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Enums;
using NestingType = ValvoNia.Base.Enums.NestingType;

 
namespace NormeLin.Plm.LinearNesting.Result
{
    using PartBreak = ValvoNia.Cad.Cam3D.Toolings.PartBreak;

    /// <summary>
    /// Both static methods use this class as the root type, so documents they write or read have a
    /// Beam root element.
    /// </summary>
    [Serializable()]
    [XmlRoot("Beam")]
    public class BeamResult : INestingResult
    {
        private double linearLocation;
        private double length;
        private TrimCutState trimCut;
        private double remnantValue;
        private double scrapValue;
        private double remnantInvalid;

        private string amperage;
        private string programName;

        #region Public Properties
            /// <summary>
            /// Always Barre and marked XmlIgnore, so it is never written and needs no setter.
            /// </summary>
            [XmlIgnore()]
            public NestingType NestingType { get { return NestingType.Barre; } }

            [XmlAttribute("LinearLocation")]
            public double LinearLocation
            {
                get { return this.linearLocation; }
                set { this.linearLocation = value; }
            }

            [XmlAttribute("Length")]
            public double Length
            {
                get { return this.length; }
                set { this.length = value; }
            }

            /// <summary>
            /// Unlike the breaks, TrimCut has no default object and may be null; a null value
            /// leaves the TrimCut element out of the XML.
            /// </summary>
            [XmlElement("TrimCut")]
            public TrimCutState TrimCut
            {
                get { return this.trimCut; }
                set { this.trimCut = value; }
            }

            /// <summary>
            /// XmlSerializer keeps the list order. Each XmlArrayItem maps a concrete type to its
            /// element name, Part or Remain. A further BeamItem subclass would need its own entry
            /// here to be written or read.
            /// </summary>
            private List<BeamItem> items = new List<BeamItem>();
            [XmlArray("Items")]
            [XmlArrayItem("Part", typeof(PartBeamItem))]
            [XmlArrayItem("Remain", typeof(RemainBeamItem))]
            public List<BeamItem> Items
            {
                get { return this.items; }
                set
                {
                    // A null assignment becomes an empty list, so Items is never null and GetParts
                    // can iterate without a check.
                    if (value == null) this.items = new List<BeamItem>();
                    else this.items = value;
                }
            }

            private Break frontBreak = new Break();
            [XmlElement("FrontBreak")]
            public Break FrontBreak
            {
                get { return this.frontBreak; }
                set
                {
                    // A default Break has both angles at zero, so a replaced null or a missing
                    // FrontBreak element reports BreakType.Unknown.
                    if (value == null) this.frontBreak = new Break();
                    else this.frontBreak = value;
                }
            }

            private Break backBreak = new Break();
            [XmlElement("BackBreak")]
            public Break BackBreak
            {
                get { return this.backBreak; }
                set
                {
                    // Same null rule as FrontBreak: BackBreak is never null after assignment.
                    if (value == null) this.backBreak = new Break();
                    else this.backBreak = value;
                }
            }

            [XmlAttribute("Remnant")]
            public double Remnant
            {
                get { return this.remnantValue; }
                set { this.remnantValue = value; }
            }

            [XmlAttribute("Scrap")]
            public double Scrap
            {
                get { return this.scrapValue; }
                set { this.scrapValue = value; }
            }
            /// <summary>
            /// Carries no XML attribute, so by XmlSerializer's default rules it is written as a
            /// RemnantInvalid child element rather than an attribute.
            /// </summary>
            public double RemnantInvalid 
            {
                get { return this.remnantInvalid; }
                set { this.remnantInvalid = value; }
            }

            /// <summary>
            /// A null Amperage string is not written as an attribute, and reading such XML back
            /// leaves it null.
            /// </summary>
            [XmlAttribute("Amperage")]
            public string Amperage
            {
                get { return this.amperage; }
                set { this.amperage = value; }
            }

            [XmlAttribute("ProgramName")]
            public string ProgramName
            {
                get { return this.programName; }
                set { this.programName = value; }
            }
            /// <summary>
            /// XmlSerializer calls this by name. For a null or empty ProgramName the attribute is
            /// omitted, so an empty string reads back as null.
            /// </summary>
            public bool ShouldSerializeProgramName()
            {
                return !string.IsNullOrEmpty(ProgramName);
            }
        #endregion

        public BeamResult() {}

        /// <summary>
        /// Collects Part items in list order and returns an empty array when there are none. The
        /// cast holds for the subclasses here, since only PartBeamItem passes BeamItemType.Part to
        /// the base constructor.
        /// </summary>
        public PartBeamItem[] GetParts()
        {
            List<PartBeamItem> nestParts = new List<PartBeamItem>();
            foreach (var item in this.items)
            {
                if (item.ItemType == BeamItemType.Part)
                {
                    nestParts.Add((PartBeamItem)item);
                }
            }
            return nestParts.ToArray();
        }


        public static BeamResult Deserialize(string xml)
        {
            BeamResult beam = null;

            // Null or empty text gives a fresh BeamResult with empty items and zero-angle breaks,
            // not null.
            if (string.IsNullOrEmpty(xml))
            {
                beam = new BeamResult();
            }
            else
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(BeamResult));
                    // The string is encoded as UTF-16 bytes and read back through a memory stream
                    // by the serializer.
                    using (MemoryStream mem = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        XmlTextWriter xmlWriter = new XmlTextWriter(mem, Encoding.Unicode);
                        beam = (BeamResult)serializer.Deserialize(mem);
                        mem.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    beam = new BeamResult();
                }

            }

            return beam;
        }

        public static string Serialize(BeamResult file)
        {
            string xml = null;

            try
            {

                StringBuilder sb = new StringBuilder();

                    // The output is indented and has no XML declaration, so it begins directly
                    // with the Beam element.
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.Indent = true;
                    settings.OmitXmlDeclaration = true;
                    settings.Encoding = Encoding.UTF8;

                    using (XmlWriter writer = XmlWriter.Create(sb, settings))
                    {
                        // Mapping the empty prefix to the empty namespace keeps XmlSerializer from
                        // adding xsi and xsd namespace declarations to the root.
                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        ns.Add("", "");
                        XmlSerializer s = new XmlSerializer(typeof(BeamResult));
                        s.Serialize(writer, file, ns);
                        writer.Close();
                    }

                    // The text is read only after the using block has disposed the writer, so all
                    // buffered output is in the builder.
                    xml = sb.ToString();

            }
            catch (Exception ex)
            {
                // On failure this returns null, unlike Deserialize, which returns an empty object;
                // callers must check for null.
                Console.WriteLine(ex);
                xml = null;
            }

            return xml;
        }

    }


    #region

    /// <summary>
    /// Trim cut settings of a beam: a length, optional front and back items, and an angle mode
    /// written as an attribute.
    /// </summary>
    public class TrimCutState
    {
        private double length;
        private TrimCutItem frontItem;
        private TrimCutItem backItem;
        private TrimCutAngle angleManagement;

        #region Public Properties

        [XmlAttribute("Length")]
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        [XmlElement("FrontItem")]
        public TrimCutItem FrontItem
        {
            get { return this.frontItem; }
            set { this.frontItem = value; }
        }

        [XmlElement("BackItem")]
        public TrimCutItem BackItem
        {
            get { return this.backItem; }
            set { this.backItem = value; }
        }

        [XmlAttribute("AngleManagement")]
        public TrimCutAngle AngleManagement
        {
            get { return this.angleManagement; }
            set { this.angleManagement = value; }
        }

        #endregion

        public TrimCutState() { }
        /// <summary>
        /// Length and AngleManagement are copied as values. Each trim item is copied through Copy,
        /// so the new state shares no TrimCutItem with the source; a null item stays null. A null
        /// source throws.
        /// </summary>
        public TrimCutState(TrimCutState obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");

            this.Length = obj.Length;
            this.AngleManagement = obj.AngleManagement;
            this.FrontItem = obj.FrontItem == null ? null : obj.FrontItem.Copy();
            this.BackItem = obj.BackItem == null ? null : obj.BackItem.Copy();
        }

        public TrimCutState Copy()
        {
            return new TrimCutState(this);
        }
    }

    [Serializable()]
    public class TrimCutItem
    {
        private double length;

        #region public Properties

        [XmlAttribute("Length")]
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        #endregion

        public TrimCutItem() { }
        /// <summary>
        /// Copies the single length; a null source throws rather than giving a default item.
        /// </summary>
        public TrimCutItem(TrimCutItem obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            this.Length = obj.Length;
        }

        public TrimCutItem Copy()
        {
            return new TrimCutItem(this);
        }
    }


    [Serializable()]
    [DebuggerDisplay("Type={this.Type} ( FlangeAngle={this.FlangeAngle}, WebAngle={this.WebAngle} )")]
    public class Break
    {
        private double flangeAngle;
        private double webAngle;

        /// <summary>
        /// Derived, not stored; it is recomputed from the two angles on every read. Each angle is
        /// compared exactly with zero. For example, FlangeAngle 45 with WebAngle 0 gives
        /// FlangeBreak, and even 1e-9 counts as nonzero.
        /// </summary>
        [XmlIgnore()]
        public BreakType Type
        {
            get
            {
                if (flangeAngle == 0D && webAngle == 0D) return BreakType.Unknown;
                if (flangeAngle != 0D && webAngle == 0D) return BreakType.FlangeBreak;
                if (flangeAngle == 0D && webAngle != 0D) return BreakType.WebBreak;
                if (flangeAngle != 0D && webAngle != 0D) return BreakType.BothBreak;

                throw new InvalidOperationException();
            }
        }

        [XmlAttribute("FlangeAngle")]
        public double FlangeAngle
        {
            get { return this.flangeAngle; }
            set { this.flangeAngle = value; }
        }

        [XmlAttribute("WebAngle")]
        public double WebAngle
        {
            get { return this.webAngle; }
            set { this.webAngle = value; }
        }

        public Break() { }

        public Break(double flangeAngle, double webAngle)
        {
            this.flangeAngle = flangeAngle;
            this.webAngle = webAngle;
        }

        /// <summary>
        /// Only the angles that belong to the derived type are copied onto the PartBreak; for
        /// Unknown neither angle is set. For example, Break(0, 30) gives a Web break with WebAngle
        /// 30. Side comes from the caller, and Status is always ToolingStatus.Value.
        /// </summary>
        public PartBreak ToPartBreak(PartBreakSide side)
        {
            PartBreak partBreak = new PartBreak();

            switch(this.Type)
            {
                case BreakType.WebBreak:
                    partBreak.Type = ValvoNia.Cad.Cam3D.PartBreakType.Web;
                    partBreak.WebAngle = this.webAngle;
                    break;

                case BreakType.FlangeBreak:
                    partBreak.Type = ValvoNia.Cad.Cam3D.PartBreakType.Flange;
                    partBreak.FlangeAngle = this.flangeAngle;
                    break;

                case BreakType.BothBreak:
                    partBreak.Type = ValvoNia.Cad.Cam3D.PartBreakType.Both;
                    partBreak.FlangeAngle = this.flangeAngle;
                    partBreak.WebAngle = this.webAngle;
                    break;

                default:
                    partBreak.Type = ValvoNia.Cad.Cam3D.PartBreakType.Unknown;
                    break;
            }

            partBreak.Side = side;
            partBreak.Status = ToolingStatus.Value;

            return partBreak;
        }

    }

    #endregion

    #region

    /// <summary>
    /// A part placed on the beam. NestItemOrder starts at -1 and NestItemFlange at Inside, and
    /// these defaults remain when the XML omits the attributes.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ItemType={this.ItemType}, LinearLocation={this.LinearLocation}, PartType={this.PartType} (NestItemOrder={this.NestItemOrder}, NestItemFlange={this.NestItemFlange} )")]
    public class PartBeamItem : BeamItem
    {
        private PartType partType;
        private int nestItemOrder = -1;
        private Flange nestItemFlange = Flange.Inside;
        private bool nestNotch;

        #region Public Properties

            [XmlAttribute("PartType")]
            public PartType PartType
            {
                get { return this.partType; }
                set { this.partType = value; }
            }

            [XmlAttribute("NestItemOrder")]
            public int NestItemOrder
            {
                get { return this.nestItemOrder; }
                set { this.nestItemOrder = value; }
            }

            [XmlAttribute("NestItemFlange")]
            public Flange NestItemFlange
            {
                get { return this.nestItemFlange; }
                set { this.nestItemFlange = value; }
            }

            [XmlAttribute("NestNotch")]
            public bool NestNotch
            {
                get { return this.nestNotch; }
                set { this.nestNotch = value; }
            }

        #endregion

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. Because ItemType is not serialized,
        /// the Part element name alone decides the type on reading.
        /// </summary>
        public PartBeamItem() : base(BeamItemType.Part) { }
    }

    [Serializable()]
    [DebuggerDisplay("ItemType={this.ItemType}, LinearLocation={this.LinearLocation}, RemainType={this.RemainType}, IsScrap={this.IsScrap}")]
    public class RemainBeamItem : BeamItem
    {
        /// <summary>
        /// RemainType and IsScrap are separate attributes; nothing in this class ties one to the
        /// other.
        /// </summary>
        private RemainType remainType;
        private bool isScrap;

        #region Public Properties

        [XmlAttribute("RemainType")]
        public RemainType RemainType
        {
            get { return this.remainType; }
            set { this.remainType = value; }
        }

        [XmlAttribute("IsScrap")]
        public bool IsScrap
        {
            get { return this.isScrap; }
            set { this.isScrap = value; }
        }

        #endregion

        /// <summary>
        /// Fixes ItemType to Remain, which reading XML restores from the Remain element name.
        /// </summary>
        public RemainBeamItem() : base(BeamItemType.Remain) { }
    }

    #endregion
}
