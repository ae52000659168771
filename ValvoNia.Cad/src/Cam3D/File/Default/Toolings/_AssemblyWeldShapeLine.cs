/*
 * Holds the increment count, length and pitch that _AssemblyWeld keeps per side in ShapeAboveLine
 * and ShapeBelowLine, each written as a child element.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class _AssemblyWeldShapeLine
    {
        #region Constructors
        public _AssemblyWeldShapeLine()
        {
            // The count starts at one, not zero, while length and pitch start at zero; the setters
            // accept any value.
            nbIncrements = 1;
            length = 0d;
            pitch = 0d;
        }
        #endregion

        #region Fields
        private Int32 nbIncrements;

        private Double length;

        private Double pitch;

        /// <summary>
        /// Stays null until assigned, like the Weld reference on the other weld parts.
        /// </summary>
        private _AssemblyWeld weld;
        #endregion

        #region Properties
        [XmlElement("NbIncrements")]
        public Int32 NbIncrements
        {
            get { return nbIncrements; }
            set { nbIncrements = value; }
        }

        [XmlElement("Length")]
        public Double Length
        {
            get { return length; }
            set { length = value; }
        }

        [XmlElement("Pitch")]
        public Double Pitch
        {
            get { return pitch; }
            set { pitch = value; }
        }

        [XmlElement("Weld")]
        public _AssemblyWeld Weld
        {
            get { return weld; }
            set { weld = value; }
        }
        #endregion
    }
}
