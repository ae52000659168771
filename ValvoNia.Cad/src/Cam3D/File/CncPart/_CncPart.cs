/*
 * Models a CNC part document that XmlSerializer reads and writes under the root element CNCPart,
 * with header text, measurements, cut angles and lists of holes, markings, scribings, contours and
 * tool paths. The constructor fills every measurement and collection so code can use them without
 * null checks. Each ShouldSerializeX method is found by XmlSerializer by its name and keeps empty
 * or default members out of the output. Members without such a method, like Project, Part and
 * Profile, are written whenever they are non-null. Log and Type are marked XmlIgnore, so they
 * exist only in memory.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// فایل سی ان سی قطعه
    /// </summary>
    [Serializable]
    [XmlRoot("CNCPart")]
    public class _CncPart : ValvoNia.Cad.Cam3D.Xml.ICam3DSerializable, ICam3DObject
    {
        /// <summary>
        /// سامانه اندازه‌گیری
        /// </summary>
        [XmlAttribute("UOM")]
        public Base.Enums.UOM UOM { get; set; }

        /// <summary>
        /// نام پروژه
        /// </summary>
        [XmlElement("Project")]
        public string Project { get; set; }

        /// <summary>
        /// نام فایل یا نقشه زمینه
        /// </summary>
        [XmlElement("Drawing")]
        public string Drawing { get; set; }

        /// <summary>
        /// نام فایل یا نقشه مونتاژ
        /// </summary>
        [XmlElement("Assembly")]
        public string Assembly { get; set; }

        /// <summary>
        /// علامت قطعه
        /// </summary>
        [XmlElement("Part")]
        public string Part { get; set; }

        /// <summary>
        /// تعداد
        /// </summary>
        [XmlElement("Quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// جنسیت
        /// </summary>
        [XmlElement("Grade")]
        public string Grade { get; set; }

        /// <summary>
        /// طول
        /// </summary>
        [XmlElement("Length")]
        public Base.Measurement Length { get; set; }

        /// <summary>
        /// عرض
        /// </summary>
        [XmlElement("Width")]
        public Base.Measurement Width { get; set; }

        /// <summary>
        /// کامنت 1
        /// </summary>
        [XmlElement("Comment1")]
        public string Comment1 { get; set; }

        /// <summary>
        /// کامنت 2
        /// </summary>
        [XmlElement("Comment2")]
        public string Comment2 { get; set; }

        /// <summary>
        /// کامنت 3
        /// </summary>
        [XmlElement("Comment3")]
        public string Comment3 { get; set; }

        /// <summary>
        /// کامنت 4
        /// </summary>
        [XmlElement("Comment4")]
        public string Comment4 { get; set; }

        /// <summary>
        /// کامنت 5
        /// </summary>
        [XmlElement("Comment5")]
        public string Comment5 { get; set; }

        /// <summary>
        /// نیمرخ
        /// </summary>
        [XmlElement("Profile")]
        public _CncPartProfile Profile { get; set; }

        /// <summary>
        /// ابزارهای برش
        /// </summary>
        [XmlElement("Cuts")]
        public _CncPartCuts Cuts { get; set; }

        /// <summary>
        /// سوراخ‌ها
        /// </summary>
        [XmlArray("Holes")]
        [XmlArrayItem("Hole")]
        public _CncPartHoles Holes { get; set; }

        /// <summary>
        /// نشانه‌گذاری‌ها
        /// </summary>
        [XmlArray("Markings")]
        [XmlArrayItem("Marking")]
        public _CncPartMarkings Markings { get; set; }

        /// <summary>
        /// خط کشی‌ها
        /// </summary>
        [XmlArray("Scribings")]
        [XmlArrayItem("Scribing")]
        public _CncPartScribings Scribings { get; set; }

        /// <summary>
        /// کانتورها
        /// </summary>
        [XmlArray("Contours")]
        [XmlArrayItem("Contour")]
        public _CncPartContours Contours { get; set; }

        /// <summary>
        /// مسیرهای ابزار
        /// </summary>
        [XmlArray("ToolPaths")]
        [XmlArrayItem("ToolPath")]
        public _CncPartToolPaths ToolPaths { get; set; }

        /// <summary>
        /// داده‌های سی.ان.سی
        /// </summary>
        [XmlElement("CNCData")]
        public string CNCData { get; set; }

        /// <summary>
        /// تاریخچه فعالیت‌ها
        /// </summary>
        [XmlIgnore()]
        public string Log { get; set; }

        /// <summary>
        /// نوع آبجکت
        /// </summary>
        [XmlIgnore]
        public Cam3DType Type { get; set; }

        /// <summary>
        /// مقداردهی اولیه
        /// </summary>
        public _CncPart()
        {
            // XmlSerializer runs this constructor before it applies the file's content, so any
            // element or attribute missing from the file keeps the value set here. For example, a
            // file with no Holes element loads with an empty Holes list rather than null.
            Type = Cam3DType.Unknown;
            UOM = Base.Enums.UOM.mm;
            Length = new Base.Measurement();
            Width = new Base.Measurement();
            Profile = new _CncPartProfile();
            Cuts = new _CncPartCuts();
            Holes = new _CncPartHoles();
            Markings = new _CncPartMarkings();
            Scribings = new _CncPartScribings();
            Contours = new _CncPartContours();
            ToolPaths = new _CncPartToolPaths();
        }

        /// <summary>
        /// تشخیص واحد قطعه
        /// </summary>
        public Base.Enums.UOM GetProfileUOM()
        {
            // Returns the part-level UOM attribute. It reads nothing from Profile.
            return UOM;
        }

        public bool ShouldSerializeUOM()
        {
            // The UOM attribute is written only when IsMetric reports false. When it is missing on
            // load, the constructor's mm stays in place.
            return !UOM.IsMetric();
        }

        public bool ShouldSerializeDrawing()
        {
            return !string.IsNullOrWhiteSpace(Drawing);
        }

        public bool ShouldSerializeAssembly()
        {
            return !string.IsNullOrWhiteSpace(Assembly);
        }

        public bool ShouldSerializeQuantity()
        {
            // Quantity is not set in the constructor, so a file without a Quantity element loads
            // as 0. Zero and negative counts are never written.
            return Quantity > 0;
        }

        public bool ShouldSerializeGrade()
        {
            return !string.IsNullOrWhiteSpace(Grade);
        }

        public bool ShouldSerializeLength()
        {
            // A null Length or a Value of 0 or below is left out of the file. Width below uses the
            // same rule.
            return Length != null && Length.Value > 0;
        }

        public bool ShouldSerializeWidth()
        {
            return Width != null && Width.Value > 0;
        }

        public bool ShouldSerializeComment1()
        {
            return !string.IsNullOrWhiteSpace(Comment1);
        }

        public bool ShouldSerializeComment2()
        {
            return !string.IsNullOrWhiteSpace(Comment2);
        }

        public bool ShouldSerializeComment3()
        {
            return !string.IsNullOrWhiteSpace(Comment3);
        }

        public bool ShouldSerializeComment4()
        {
            return !string.IsNullOrWhiteSpace(Comment4);
        }

        public bool ShouldSerializeComment5()
        {
            return !string.IsNullOrWhiteSpace(Comment5);
        }

        public bool ShouldSerializeCuts()
        {
            // Cuts is written when either cut pair has a non-zero angle. For example, flange
            // angles of 0 and 0 with a web front angle of 45 still write the whole Cuts element,
            // including the empty FlangeCuts pair.
            return Cuts != null && (Cuts.ShouldSerializeFlangeCuts() || Cuts.ShouldSerializeWebCuts());
        }

        public bool ShouldSerializeHoles()
        {
            // An empty list is left out instead of being written as an empty Holes wrapper. The
            // four list checks that follow work the same way.
            return Holes != null && Holes.Count > 0;
        }

        public bool ShouldSerializeMarkings()
        {
            return Markings != null && Markings.Count > 0;
        }

        public bool ShouldSerializeScribings()
        {
            return Scribings != null && Scribings.Count > 0;
        }

        public bool ShouldSerializeContours()
        {
            return Contours != null && Contours.Count > 0;
        }

        public bool ShouldSerializeToolPaths()
        {
            return ToolPaths != null && ToolPaths.Count > 0;
        }

        public bool ShouldSerializeCNCData()
        {
            // Whitespace-only CNC data counts as absent and is not written.
            return !string.IsNullOrWhiteSpace(CNCData);
        }
        /// <summary>
        /// نام نمایشی فایل
        /// </summary>
        public override string ToString()
        {
            // The display name is built from the project, drawing, assembly and part mark strings.
            // Drawing and Assembly may be null when they were left out of the file.
            return Base.Tools.StringFunctions.GetPartDisplayName(Project, Drawing, Assembly, Part);
        }
    }
}
