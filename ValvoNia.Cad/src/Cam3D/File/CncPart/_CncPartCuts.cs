/*
 * Groups the flange cut pair and the web cut pair. The IsEmpty checks treat a null pair, or a pair
 * whose two angles are both zero, as empty. The ShouldSerialize methods negate these checks so
 * that XmlSerializer leaves empty pairs out. _CncPart combines the same two methods to decide
 * whether the whole Cuts element is written.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Xml.Serialization;
using ValvoNia.Base.Tools;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    [System.Serializable()]
    public class _CncPartCuts
    {
        /// <summary>
        /// برش بال
        /// </summary>
        [XmlElement("FlangeCuts")]
        public _CncPartCut FlangeCuts { get; set; }

        /// <summary>
        /// برش جان
        /// </summary>
        [XmlElement("WebCuts")]
        public _CncPartCut WebCuts { get; set; }

        public _CncPartCuts()
        {
            // Both pairs are created here so the angles can be set directly. A fresh instance is
            // empty.
            FlangeCuts = new _CncPartCut();
            WebCuts = new _CncPartCut();
        }

        public bool IsEmpty()
        {
            // This is true only when both pairs are empty. One non-zero angle anywhere makes the
            // group non-empty.
            return IsFlangeCutsEmpty() && IsWebCutsEmpty();
        }

        public bool IsFlangeCutsEmpty()
        {
            // Angles are compared exactly with 0, so a very small leftover value like 1e-12 still
            // counts as a real cut.
            return FlangeCuts == null || (FlangeCuts.FrontAngle == 0 && FlangeCuts.BackAngle == 0);
        }

        public bool IsWebCutsEmpty()
        {
            return WebCuts == null || (WebCuts.FrontAngle == 0 && WebCuts.BackAngle == 0);
        }

        public bool ShouldSerializeFlangeCuts()
        {
            // A flange pair with any non-zero angle is written. A null or all-zero pair is left
            // out.
            return !(IsFlangeCutsEmpty());
        }

        public bool ShouldSerializeWebCuts()
        {
            return !(IsWebCutsEmpty());
        }
    }
}
