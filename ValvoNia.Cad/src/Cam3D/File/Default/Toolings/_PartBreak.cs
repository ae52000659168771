/*
 * Extends _PartTooling with a break's type, side, web angle and flange angle, written as child
 * elements alongside whatever the base class contributes.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class _PartBreak : _PartTooling
    {
        #region Fields
        /// <summary>
        /// Both enums start Unknown and both angles at zero through field initializers, which the
        /// implicit parameterless constructor runs for XmlSerializer; the setters accept any angle
        /// without range checks.
        /// </summary>
        private PartBreakType type = PartBreakType.Unknown;

        private PartBreakSide side = PartBreakSide.Unknown;

        private Double webAngle = 0d;

        private Double flangeAngle = 0d;
        #endregion

        #region Properties
        [XmlElement("Type")]
        public PartBreakType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlElement("Side")]
        public PartBreakSide Side
        {
            get { return side; }
            set { side = value; }
        }

        [XmlElement("WebAngle")]
        public Double WebAngle
        {
            get { return webAngle; }
            set { webAngle = value; }
        }

        [XmlElement("FlangeAngle")]
        public Double FlangeAngle
        {
            get { return flangeAngle; }
            set { flangeAngle = value; }
        }
        #endregion
    }
}
