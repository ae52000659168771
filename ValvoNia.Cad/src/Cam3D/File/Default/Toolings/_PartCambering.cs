/*
 * Extends _PartTooling with a single deflection value, which starts at zero and is written as a
 * Deflection child element.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class _PartCambering : _PartTooling
    {
        #region Fields
        private Double deflection = 0d;
        #endregion

        #region Properties
        [XmlElement("Deflection")]
        public Double Deflection
        {
            get { return deflection; }
            set { deflection = value; }
        }
        #endregion
    }
}
