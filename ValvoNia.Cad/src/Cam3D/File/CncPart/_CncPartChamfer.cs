using System.Diagnostics;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// لبپخ قطعه
    /// </summary>
    [System.Serializable()]
    [DebuggerDisplay("Type={this.Type}, Process={this.Process}]")]
    public class _CncPartChamfer
    {
        /// <summary>
        /// نوع
        /// </summary>
        [XmlAttribute("Type")]
        public PartChamferType Type { get; set; }

        /// <summary>
        /// جهت
        /// </summary>
        [XmlElement("Side")]
        public PartChamferSide Side { get; set; }

        /// <summary>
        /// زاویه
        /// </summary>
        [XmlElement("Angle")]
        public double Angle { get; set; }

        /// <summary>
        /// زاویه دوم
        /// </summary>
        [XmlElement("Angle2")]
        public double Angle2 { get; set; }

        /// <summary>
        /// ارتفاع پاشنه
        /// </summary>
        [XmlElement("HeelHeight")]
        public Base.Measurement HeelHeight { get; set; }

        /// <summary>
        /// عرض پاشنه
        /// </summary>
        [XmlElement("HeelWidth")]
        public Base.Measurement HeelWidth { get; set; }

        /// <summary>
        /// موقعیت پاشنه
        /// </summary>
        [XmlElement("HeelPosition")]
        public Base.Measurement HeelPosition { get; set; }

        /// <summary>
        /// شعاع
        /// </summary>
        [XmlElement("Radius")]
        public Base.Measurement Radius { get; set; }

        /// <summary>
        /// فرایند
        /// </summary>
        [XmlElement("Process")]
        public PartContourProcess Process { get; set; }

        /// <summary>
        /// منحنی‌ها
        /// </summary>
        [XmlElement("Curves")]
        public string Curves { get; set; }

        /// <summary>
        /// مقداردهی اولیه
        /// </summary>
        public _CncPartChamfer()
        {
            // Type starts as Unknown and is always written because it has no ShouldSerialize
            // method.
            Type = PartChamferType.Unknown;
            HeelHeight = new Base.Measurement();
            HeelWidth = new Base.Measurement();
            HeelPosition = new Base.Measurement();
            Radius = new Base.Measurement();
            // Undefined is the value ShouldSerializeProcess leaves out, so a missing Process
            // element reads back as Undefined.
            Process = PartContourProcess.Undefined;
        }
        /// <summary>
        /// An angle of exactly 0 counts as unset and is not written, so a real zero angle cannot be
        /// told apart from a missing one.
        /// </summary>
        public bool ShouldSerializeAngle()
        {
            return (Angle != 0);
        }
        public bool ShouldSerializeAngle2()
        {
            return (Angle2 != 0);
        }
        /// <summary>
        /// Heel and radius values are omitted when exactly zero; unlike the part's length and
        /// width, negative values are still written.
        /// </summary>
        public bool ShouldSerializeHeelHeight()
        {
            return (HeelHeight != null && HeelHeight.Value != 0);
        }
        public bool ShouldSerializeHeelPosition()
        {
            return (HeelPosition != null && HeelPosition.Value != 0);
        }
        public bool ShouldSerializeHeelWidth()
        {
            return (HeelWidth != null && HeelWidth.Value != 0);
        }
        public bool ShouldSerializeRadius()
        {
            return (Radius != null && Radius.Value != 0);
        }
        /// <summary>
        /// None is the default side and is left out of the file. On load, the enum's
        /// default value None is used.
        /// </summary>
        public bool ShouldSerializeSide()
        {
            return (Side != PartChamferSide.None);
        }
        public bool ShouldSerializeProcess()
        {
            return (Process != PartContourProcess.Undefined);
        }
        public bool ShouldSerializeCurves()
        {
            return !string.IsNullOrWhiteSpace(Curves);
        }
    }
}
