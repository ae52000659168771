/*
 * Holds one plate clamp as a plain XML-serializable record, with its coordinate and active flag
 * written as child elements.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using NormeLin.Plm.LinearNesting.Result;

namespace NormeLin.Plm.PlateNesting
{
    /// <summary>
    /// Clamp on the plate, located by a single coordinate.
    /// </summary>
    [Serializable]
    public class PlateClamp
    {
        private double position;
        /// <summary>
        /// Defaults to false, so a newly built clamp is inactive until IsActive is set.
        /// </summary>
        private bool isActive;

        [XmlElement("Position")]
        public double Position { get => position;  set => position = value; }
        [XmlElement("IsActive")]
        public bool IsActive { get => isActive; set => isActive = value; }
    }
}
