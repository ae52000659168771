/*
 * Defines the XML shape of the company data section. _CompanyData holds two optional lists, each
 * written as a wrapper element with one child element per item. _FeedbackType stores all of its
 * fields as attributes. _FoldingParameter stores its ids as attributes and its matching criteria
 * as child elements. Fields start at default values, so an object that is never filled in still
 * serializes with those values.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Macro;
using System.Collections.Generic;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.CompanyData
{
    [Serializable()]
    public class _CompanyData
    {
        /// <summary>
        /// Both lists start out null, and XmlSerializer skips null lists when writing. A missing
        /// wrapper element leaves the property null after reading.
        /// </summary>
        private List<_FoldingParameter> foldingParameters = null;
        private List<_FeedbackType> feedbackTypes = null;

        /// <summary>
        /// Produces, for example, &lt;FoldingParameters&gt;&lt;FoldingParameter id="3"
        /// companyId="1"&gt;...&lt;/FoldingParameter&gt;&lt;/FoldingParameters&gt;.
        /// </summary>
        [XmlArray("FoldingParameters"), XmlArrayItem("FoldingParameter")]
        public List<_FoldingParameter> FoldingParameters { get => foldingParameters; set => foldingParameters = value; }
        [XmlArray("FeedbackTypes"), XmlArrayItem("FeedbackType")]
        public List<_FeedbackType> FeedbackTypes { get => feedbackTypes; set => feedbackTypes = value; }
    }

    [Serializable()]
    public class _FeedbackType
    {
        /// <summary>
        /// Int attributes are always written, so an unset id, companyId, order or color appears in
        /// the XML as "-1".
        /// </summary>
        private int id = -1;
        private string name = string.Empty;
        private int companyId = -1;
        private int order = -1;
        private int color = -1;
        [XmlAttribute("id")]
        public int Id { get => id; set => id = value; }
        [XmlAttribute("companyId")]
        public int CompanyId { get => companyId; set => companyId = value; }
        [XmlAttribute("name")]
        public string Name { get => name; set => name = value; }
        [XmlAttribute("order")]
        public int Order { get => order; set => order = value; }
        [XmlAttribute("color")]
        public int Color { get => color; set => color = value; }
    }

    /// <summary>
    /// One folding rule. It pairs section, profile, material and fold-type criteria with angle and
    /// thickness ranges and a Ratio value.
    /// </summary>
    [Serializable()]
    public class _FoldingParameter
    {
        private int id = -1;
        private int companyId = -1;
        private SectionType sectionType = SectionType.Unknown;
        private SectionSubType sectionSubType = SectionSubType.Unknown;
        private string profilePrefix = string.Empty;
        private string materialPrefix = string.Empty;
        private PartFoldType foldType = PartFoldType.Unknown;

        /// <summary>
        /// By default the angle range spans -180 to 180 and Ratio is 0.5.
        /// </summary>
        private double angleMin = -180.0;
        private double angleMax = 180.0;
        private double ratio = 0.5;

        /// <summary>
        /// By default the thickness bounds are the extreme double values, so the range is unlimited
        /// unless it is set.
        /// </summary>
        private double thicknessMin = double.MinValue;
        private double thicknessMax = double.MaxValue;

        [XmlAttribute("id")]
        public int Id { get => id; set => id = value; }
        [XmlAttribute("companyId")]
        public int CompanyId { get => companyId; set => companyId = value; }
        /// <summary>
        /// Enum values are written as the member name in the element text, so an unset value writes
        /// Unknown.
        /// </summary>
        [XmlElement("SectionType")]
        public SectionType SectionType { get => sectionType; set => sectionType = value; }
        [XmlElement("SectionSubType")]
        public SectionSubType SectionSubType { get => sectionSubType; set => sectionSubType = value; }
        [XmlElement("ProfilePrefix")]
        public string ProfilePrefix { get => profilePrefix; set => profilePrefix = value; }
        [XmlElement("MaterialPrefix")]
        public string MaterialPrefix { get => materialPrefix; set => materialPrefix = value; }
        [XmlElement("FoldType")]
        public PartFoldType FoldType { get => foldType; set => foldType = value; }
        [XmlElement("AngleMin")]
        public double AngleMin { get => angleMin; set => angleMin = value; }
        [XmlElement("AngleMax")]
        public double AngleMax { get => angleMax; set => angleMax = value; }
        [XmlElement("ThicknessMin")]
        public double ThicknessMin { get => thicknessMin; set => thicknessMin = value; }
        [XmlElement("ThicknessMax")]
        public double ThicknessMax { get => thicknessMax; set => thicknessMax = value; }
        [XmlElement("Ratio")]
        public double Ratio { get => ratio; set => ratio = value; }
    }
}
