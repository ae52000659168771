/*
 * Stores the values for one side of a weld symbol: prefix text, weld type, size, angle, contour,
 * finish, root, effective throat and opening, each written as a child element. _AssemblyWeld
 * creates one for AboveLine and leaves BelowLine null until a caller adds a second.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class _AssemblyWeldLine
    {
        #region Constructors
        /// <summary>
        /// Every number starts at zero and every enum at None, so a new line describes no weld
        /// until set; XmlSerializer keeps these values for any element absent from the input.
        /// </summary>
        public _AssemblyWeldLine()
        {
            // Prefix starts as an empty string rather than null, so it is written as an empty
            // Prefix element instead of being left out.
            prefix = String.Empty;
            type = AssemblyWeldType.None;
            size = 0d;
            angle = 0d;
            contour = AssemblyWeldContour.None;
            finish = AssemblyWeldFinish.None;
            root = 0d;
            effectiveThroat = 0d;
            opening = 0d;
        }
        #endregion

        #region Fields
        private String prefix;

        private AssemblyWeldType type;

        private Double size;

        private Double angle;

        private AssemblyWeldContour contour;

        private AssemblyWeldFinish finish;

        private Double root;

        private Double effectiveThroat;

        private Double opening;

        /// <summary>
        /// Not initialized here, so it stays null, and is omitted from the XML, until a caller
        /// assigns it.
        /// </summary>
        private _AssemblyWeld weld;
        #endregion

        #region Properties
        [XmlElement("Prefix")]
        public String Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        [XmlElement("Type")]
        public AssemblyWeldType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlElement("Size")]
        public Double Size
        {
            get { return size; }
            set { size = value; }
        }

        [XmlElement("Angle")]
        public Double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        [XmlElement("Contour")]
        public AssemblyWeldContour Contour
        {
            get { return contour; }
            set { contour = value; }
        }

        [XmlElement("Finish")]
        public AssemblyWeldFinish Finish
        {
            get { return finish; }
            set { finish = value; }
        }

        [XmlElement("Root")]
        public Double Root
        {
            get { return root; }
            set { root = value; }
        }

        [XmlElement("EffectiveThroat")]
        public Double EffectiveThroat
        {
            get { return effectiveThroat; }
            set { effectiveThroat = value; }
        }

        [XmlElement("Opening")]
        public Double Opening
        {
            get { return opening; }
            set { opening = value; }
        }

        /// <summary>
        /// If this is given the weld whose AboveLine or BelowLine holds this object, serializing
        /// either one meets a circular reference, which XmlSerializer refuses with an exception.
        /// </summary>
        [XmlElement("Weld")]
        public _AssemblyWeld Weld
        {
            get { return weld; }
            set { weld = value; }
        }
        #endregion
    }
}
