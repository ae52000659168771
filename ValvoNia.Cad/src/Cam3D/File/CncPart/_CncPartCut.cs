/*
 * Holds a front and a back angle, written as the Front and Back XML attributes. A pair where both
 * angles are zero is what _CncPartCuts treats as an empty cut.
 */
using System.Xml.Serialization;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using System.Diagnostics;
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// مشخصات برش
    /// </summary>
    [System.Serializable()]
    [DebuggerDisplay("Front={this.FrontAngle}, Back={this.BackAngle}")]
    public class _CncPartCut
    {
        /// <summary>
        /// Front angle
        /// </summary>
        [XmlAttribute("Front")]
        public double FrontAngle { get; set; }

        /// <summary>
        /// Back angle
        /// </summary>
        [XmlAttribute("Back")]
        public double BackAngle { get; set; }

        /// <summary>
        /// Both angles start at zero, so a new cut counts as empty until an angle is set.
        /// </summary>
        public _CncPartCut()
        {
            FrontAngle = 0d;
            BackAngle = 0d;
        }
    }
}
