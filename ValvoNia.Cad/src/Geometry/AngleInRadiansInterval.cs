/*
 * Stores an angle interval in radians and can split it into pieces broken at multiples of π/2
 * within [0, 2π]. Split first rewrites this instance's own endpoints into that range. It then
 * walks from the quadrant holding t0 to the one holding t1, reading a decreasing interval as a
 * sweep that passes 2π and continues from 0. Round snaps endpoints to nearby quarter-turn values,
 * and the XML methods store degrees while the fields hold radians.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry
{
    [Serializable]
    [XmlRoot("AngleInRadiansInterval")]
    public class AngleInRadiansInterval : AngleInterval, ICloneable, IXmlSerializable
    {
        private const double FullAngle = 6.283185307179586;
        /// <summary>
        /// Each ...MinusQuantisation and ...PlusQuantisation value is its base angle shifted by
        /// 0.0001, so boundary tests can treat an endpoint within that tolerance as lying on the
        /// boundary.
        /// </summary>
        private const double FullAngleMinusQuantisation = 6.2830853071795865;
        private const double Quantisation = 0.0001;
        private const double QuarterAngle = 1.5707963267948966;
        private const double QuarterAngleMinusQuantisation = 1.5706963267948966;
        private const double QuarterAnglePlusQuantisation = 1.5708963267948965;
        private const double HalfAngle = 3.141592653589793;
        private const double HalfAngleMinusQuantisation = 3.141492653589793;
        private const double HalfAnglePlusQuantisation = 3.1416926535897933;
        private const double ThreeQuarterAngle = 4.71238898038469;
        private const double ThreeQuarterAngleMinusQuantisation = 4.71228898038469;
        private const double ThreeQuarterAnglePlusQuantisation = 4.712488980384689;

        /// <summary>
        /// Hides the base Length and reads a decreasing interval as crossing 0, so (5, 1) gives 1 +
        /// 2π − 5 ≈ 2.283. Split uses it to detect full-turn sweeps.
        /// </summary>
        public double Length
        {
            get {
                if(IsDecreasing)
                {
                    return (t1 + 2 * Math.PI - t0);
                }
                else
                {
                    return t1 - t0;
                }
            }
        }
        public AngleInRadiansInterval()
        {
            type = AngleType.Radians;
        }

        public AngleInRadiansInterval(double t0, double t1): base(t0, t1)
        {
            type = AngleType.Radians;
        }
        /// <summary>
        /// Fills a new list with consecutive pieces covering the sweep from t0 to t1. It also
        /// overwrites t0 and t1 of this instance during normalisation, so callers see the
        /// normalised endpoints afterwards. For example, (1, 4) gives (1, π/2), (π/2, π), (π, 4),
        /// and (5, 1) gives (5, 2π), (0, 1).
        /// </summary>
        public void Split(out List<AngleInRadiansInterval> intervals)
        {
            intervals = new List<AngleInRadiansInterval>();

            // When both ends are a full turn or more, shifting both by one turn keeps the sweep's
            // direction and length.
            if (t0 >= FullAngle)
            {
                if (t1 >= FullAngle)
                {
                    t0 = t0 - FullAngle;
                    t1 = t1 - FullAngle;
                }
            }

            if (t0 > FullAngle || t1 > FullAngle)
            {
                // A full increasing turn that overshoots 2π is shifted down as a whole so it ends
                // exactly at 2π, rather than having its ends wrapped apart; (0.5, 0.5 + 2π)
                // becomes (0, 2π).
                if (t0 > 0 && t1 > FullAngle && IsIncreasing && Math.Abs(Length - FullAngle) < Quantisation)
                {
                    double tempCounterClockWiseOverlap = t1 - FullAngle;
                    t1 = t1 - tempCounterClockWiseOverlap;
                    t0 = t0 - tempCounterClockWiseOverlap;
                }
                else
                {
                    // Otherwise each end beyond 2π is wrapped on its own, which can turn an
                    // increasing interval into a decreasing one. For example, (6, 7) becomes (6,
                    // about 0.717), which the splitting below reads as passing through 2π.
                    if (t0 > FullAngle)
                    {
                        t0 = t0 - FullAngle;
                    }

                    if (t1 > FullAngle)
                    {
                        t1 = t1 - FullAngle;
                    }
                }
            }
            // When both ends are negative, moving both up one turn keeps direction and length.
            if (t0 < 0 && t1 < 0)
            {
                t0 = t0 + FullAngle;
                t1 = t1 + FullAngle;
            }

            if (t0 < 0 && t1 >= 0 || t0 >= 0 && t1 < 0)
            {
                // A full-turn sweep starting below zero is shifted so it starts at 0 instead of
                // wrapping each end separately.
                if (t0 < 0 && t1 >= 0 && IsIncreasing && Math.Abs(Length - FullAngle) < Quantisation)
                {
                    double tempCounterClockWiseOverlap = -t0;
                    t1 = t1 + tempCounterClockWiseOverlap;
                    t0 = t0 + tempCounterClockWiseOverlap;
                }
                else
                {
                    // Only the negative end is wrapped, so (-1, 2) becomes (about 5.283, 2), a
                    // decreasing interval crossing 0.
                    if (t0 < 0)
                    {
                        t0 = t0 + FullAngle;
                    }

                    if (t1 < 0)
                    {
                        t1 = t1 + FullAngle;
                    }
                }
            }

            //Start Given Calculation
            if (t0 >= 0 && t0 <= QuarterAngleMinusQuantisation)
            {
                // The quadrant of t0 selects the branch. Each branch emits the piece from t0 to
                // the next quarter boundary, then whole quarters, then a final piece ending at t1,
                // and returns early once an increasing interval ends.
                if (t0 < QuarterAngle)
                {
                    if (this.IsDecreasing || this.IsIncreasing && t1 > QuarterAnglePlusQuantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, QuarterAngle));
                    }
                    else
                    {
                        // An increasing interval ending no more than 0.0001 past π/2 stays one
                        // piece, so (1, π/2 + 0.00005) is not split into a sliver.
                        intervals.Add(new AngleInRadiansInterval(t0, t1));
                        return;
                    }
                }

                // A decreasing interval always continues through the remaining quarters to 2π,
                // while an increasing one continues only while t1 lies beyond the next boundary
                // plus the tolerance.
                if (this.IsDecreasing || this.IsIncreasing && t1 > HalfAnglePlusQuantisation)
                {
                    intervals.Add(new AngleInRadiansInterval(QuarterAngle, HalfAngle));

                    if (this.IsDecreasing || this.IsIncreasing && t1 > ThreeQuarterAnglePlusQuantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(HalfAngle, ThreeQuarterAngle));
                        // Decreasing here means t1 < t0 ≤ π/2 − 0.0001, so the tail after 0 fits
                        // in the single piece (0, t1).
                        if (this.IsDecreasing && t1 > 0)
                        {
                            intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                            intervals.Add(new AngleInRadiansInterval(0, t1));
                        }
                        else if (this.IsDecreasing)
                        {
                            // With t1 not positive the sweep ends at 2π and no tail piece is
                            // added.
                            intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                        }
                        else
                        {
                            intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, t1));
                        }
                    }
                    else
                    {
                        intervals.Add(new AngleInRadiansInterval(HalfAngle, t1));
                    }
                }
                else
                {
                    // This is an increasing interval ending between π/2 + 0.0001 and π + 0.0001,
                    // so it needs one more piece from π/2 to t1.
                    if(t1 > QuarterAngle && Math.Abs(t1 - QuarterAngle) > Quantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(QuarterAngle, t1));
                    }
                }
            }
            else if (t0 >= QuarterAngleMinusQuantisation && t0 <= HalfAngleMinusQuantisation)
            {

                // A t0 within 0.0001 below π/2 also lands in this branch, and its first piece then
                // starts at t0 itself.
                if (t0 < HalfAngle && Math.Abs(t0 - HalfAngle) > Quantisation)
                {
                    if(this.IsDecreasing || this.IsIncreasing && t1 > HalfAnglePlusQuantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, HalfAngle));
                    }
                    else
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, t1));
                        return;
                    }
                }

                if (this.IsDecreasing || this.IsIncreasing && t1 > ThreeQuarterAnglePlusQuantisation)
                {
                    intervals.Add(new AngleInRadiansInterval(HalfAngle, ThreeQuarterAngle));
                    // Decreasing here means t1 < π, so the tail after 0 needs at most one split,
                    // at π/2.
                    if (this.IsDecreasing && t1 > 0)
                    {
                        intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                        if (t1 > QuarterAnglePlusQuantisation)
                        {
                            intervals.Add(new AngleInRadiansInterval(0, QuarterAngle));
                            intervals.Add(new AngleInRadiansInterval(QuarterAngle, t1));
                        }
                        else
                        {
                            intervals.Add(new AngleInRadiansInterval(0, t1));
                        }
                    }
                    else if (this.IsDecreasing)
                    {
                        intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                    }
                    else
                    {
                        // An increasing interval ending within 0.0001 of 3π/2 gets no tail piece,
                        // because that sliver is below the tolerance.
                        if (Math.Abs(t1 - ThreeQuarterAngle) > Quantisation)
                        {
                            intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, t1));
                        }
                    }
                }
                else
                {
                    if(Math.Abs(t1 - HalfAngle) > Quantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(HalfAngle, t1));
                    }
                }
            }
            else if (t0 >= HalfAngleMinusQuantisation && t0 <= ThreeQuarterAngleMinusQuantisation)
            {
                // This branch handles a third-quadrant start. Because t1 < 3π/2 for a decreasing
                // interval here, its tail after 0 can be split at up to two more boundaries.
                if (t0 < ThreeQuarterAngle && Math.Abs(t0 - ThreeQuarterAngle) > Quantisation)
                {
                    if(this.IsDecreasing || this.IsIncreasing && t1 > ThreeQuarterAngle)
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, ThreeQuarterAngle));
                    }
                    else
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, t1));
                        return;
                    }
                }

                if (this.IsDecreasing && t1 > 0)
                {
                    intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                    if (t1 > QuarterAnglePlusQuantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(0, QuarterAngle));
                        if (t1 > HalfAnglePlusQuantisation)
                        {
                            intervals.Add(new AngleInRadiansInterval(QuarterAngle, HalfAngle));
                            intervals.Add(new AngleInRadiansInterval(HalfAngle, t1));
                        }
                        else
                        {
                            intervals.Add(new AngleInRadiansInterval(QuarterAngle, t1));
                        }
                    }
                    else
                    {
                        intervals.Add(new AngleInRadiansInterval(0, t1));
                    }
                }
                else if (this.IsDecreasing)
                {
                    intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, FullAngle));
                }
                else
                {
                    if (Math.Abs(t1 - ThreeQuarterAngle) > Quantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, t1));
                    }
                }
            }
            else if (t0 >= ThreeQuarterAngleMinusQuantisation && t0 <= FullAngle)
            {
                // A t0 within 0.0001 of 2π skips the leading (t0, 2π) piece, and the sweep is
                // treated as starting at 0.
                if (t0 < FullAngleMinusQuantisation)
                {
                    if (this.IsDecreasing && t1 > Quantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, FullAngle));
                    }
                    else if (this.IsDecreasing)
                    {
                        // For a decreasing interval whose t1 is at most 0.0001, the sweep ends at
                        // 2π and the tiny tail past 0 is dropped.
                        intervals.Add(new AngleInRadiansInterval(t0, FullAngle));
                        return;
                    }
                    else
                    {
                        intervals.Add(new AngleInRadiansInterval(t0, t1));
                        return;
                    }
                }

                // A decreasing sweep continues after 0, with its tail split at each quarter
                // boundary it passes and slivers within 0.0001 of a boundary dropped.
                if (this.IsDecreasing && t1 > QuarterAnglePlusQuantisation)
                {
                    intervals.Add(new AngleInRadiansInterval(0, QuarterAngle));
                    if (t1 > HalfAnglePlusQuantisation)
                    {
                        intervals.Add(new AngleInRadiansInterval(QuarterAngle, HalfAngle));
                        if (t1 > ThreeQuarterAnglePlusQuantisation)
                        {
                            intervals.Add(new AngleInRadiansInterval(HalfAngle, ThreeQuarterAngle));
                            intervals.Add(new AngleInRadiansInterval(ThreeQuarterAngle, t1));
                        }
                        else
                        {
                            if (Math.Abs(t1 - HalfAngle) > Quantisation)
                            {
                                intervals.Add(new AngleInRadiansInterval(HalfAngle, t1));
                            }
                        }
                    }
                    else
                    {
                        if (Math.Abs(t1 - QuarterAngle) > Quantisation)
                        {
                            intervals.Add(new AngleInRadiansInterval(QuarterAngle, t1));
                        }
                    }
                }
                else
                {
                    // The remaining cases need one piece: either a decreasing tail from 0 to t1,
                    // or an increasing interval whose t0 lies within 0.0001 of 2π.
                    intervals.Add(new AngleInRadiansInterval(this.IsDecreasing ? 0 : t0, t1));
                }
            }
        }
        /// <summary>
        /// Snaps each endpoint independently to any of −2π, −3π/2, −π, −π/2, 0, π/2, π, 3π/2 or 2π
        /// that lies within d, inclusive. The checks run in sequence on the updated value, and with
        /// d below π/4 at most one snap applies per endpoint. For example, Round(0.001) turns t1 =
        /// 3.1412 into π.
        /// </summary>
        public void Round(double d)
        {
            if (Math.Abs(t0 + FullAngle) <= d)
            {
                t0 = -FullAngle;
            }

            if (Math.Abs(t0 + ThreeQuarterAngle) <= d)
            {
                t0 = -ThreeQuarterAngle;
            }

            if (Math.Abs(t0 + HalfAngle) <= d)
            {
                t0 = -HalfAngle;
            }

            if (Math.Abs(t0 + QuarterAngle) <= d)
            {
                t0 = -QuarterAngle;
            }

            if (Math.Abs(t0) <= d)
            {
                t0 = 0;
            }
                
            if (Math.Abs(t0 - QuarterAngle) <= d)
            {
                t0 = QuarterAngle;
            }
            if (Math.Abs(t0 - HalfAngle) <= d)
            {
                t0 = HalfAngle;
            }
            if (Math.Abs(t0 - ThreeQuarterAngle) <= d)
            {
                t0 = ThreeQuarterAngle;
            }
            if (Math.Abs(t0 - FullAngle) <= d)
            {
                t0 = FullAngle;
            }

            if (Math.Abs(t1 + FullAngle) <= d)
            {
                t1 = -FullAngle;
            }
            if (Math.Abs(t1 + ThreeQuarterAngle) <= d)
            {
                t1 = -ThreeQuarterAngle;
            }
            if (Math.Abs(t1 + HalfAngle) <= d)
            {
                t1 = -HalfAngle;
            }
			if (Math.Abs(t1 + QuarterAngle) <= d)
			{
			    t1 = -QuarterAngle;
			}
			if (Math.Abs(t1) <= d)
			{
			    t1 = 0;
			}            
			if (Math.Abs(t1 - QuarterAngle) <= d)
			{
			    t1 = QuarterAngle;
			}
			if (Math.Abs(t1 - HalfAngle) <= d)
			{
			    t1 = HalfAngle;
			}
			if (Math.Abs(t1 - ThreeQuarterAngle) <= d)
			{
			    t1 = ThreeQuarterAngle;
			}
			if (Math.Abs(t1 - FullAngle) <= d)
			{
			    t1 = FullAngle;
			}
        }
        /// <summary>
        /// Because the endpoints are doubles, changing the clone's t0 or t1 (for example through
        /// Split) leaves the original untouched.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
        public System.Xml.Schema.XmlSchema GetSchema() { return null; }
        /// <summary>
        /// Reads only when positioned on the expected start element. It steps inside and reads the
        /// two child values as degrees, storing them as radians. A missing child is skipped and an
        /// unparseable value leaves that endpoint unchanged, and on any other element name nothing
        /// is consumed.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {

            if (reader.Name == jm.fwd(10869))
            {
                if (reader.IsStartElement())
                {
                    Double d = 0;

                    reader.Read();

                    if (reader.Name == jm.fwd(10636))
                    {
                        if (Double.TryParse(reader.ReadElementString(jm.fwd(10636)), out d))
                            this.t0 = Utility.DegreesToRadians(d);
                    }


                    if (reader.Name == jm.fwd(10639))
                    {
                        if (Double.TryParse(reader.ReadElementString(jm.fwd(10639)), out d))
                            this.t1 = Utility.DegreesToRadians(d);
                    }

                    // Consumes the outer closing tag so the reader moves past this interval.
                    reader.ReadEndElement();
                }
            }
        }

        /// <summary>
        /// Writes only the two child elements, converted to degrees and formatted with the current
        /// culture, the same culture the TryParse calls in ReadXml use.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteElementString(jm.fwd(10680), Utility.RadiansToDegrees(t0).ToString());
            writer.WriteElementString(jm.fwd(10683), Utility.RadiansToDegrees(t1).ToString());
        }
    }
}
