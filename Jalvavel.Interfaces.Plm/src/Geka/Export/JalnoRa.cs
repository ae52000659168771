/*
 * Holds export settings for punching devices and cutting, and turns one tooling with its raw X
 * position into the position written out. Usi's main constructor reads CuttingParameters,
 * quadrant, rotation and machine from ExportOptions, then sets X, Y, Z, the matching
 * PunchingDevice and its 1-based index Tete. X carries a per-type offset (cutting offset, device
 * punch offset or marking offset) on top of OriginalX, and both then receive the same quadrant,
 * scrap and bar-length shifts. TrimCut flags a plain hole that sits exactly at the trim position,
 * which can move it by a further SL.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Linq;
// ReSharper disable once CheckNamespace
namespace Jalvavel.Interfaces.Plm.Geka.Export
{
    [Serializable]
    public class PunchingDevice
    {
        private string level;

        private string yCode;

        private string pCode;

        private string gCode;

        private string name;

        public string Level
        {
            get => level;
            set => level = value;
        }

        public string YCode
        {
            get => yCode;
            set => yCode = value;
        }

        public string PCode
        {
            get => pCode;
            set => pCode = value;
        }

        public string GCode
        {
            get => gCode;
            set => gCode = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }
    }

    [Serializable]
    public class CuttingParameters
    {
        
        /// <summary>
        /// Leaves every field at its default: false for the flags, 0.0 for the numbers and null for
        /// the codes.
        /// </summary>
        public CuttingParameters() { }
        /// <summary>
        /// Arguments are positional and the order is sc, sp, sl, unlike the field order below, so
        /// callers must pass SP before SL.
        /// </summary>
        public CuttingParameters(bool saw, double cuttingOffset, string cuttingGCode, string cuttingPCode, double sc, double sp, double sl, double srs, double scrap, bool scrapOnLeadingEdge, double barLength, double barHeight, double barWidth)
        {
            Saw = saw;
            CuttingOffset = cuttingOffset;
            CuttingGCode = cuttingGCode;
            CuttingPCode = cuttingPCode;
            SC = sc;
            SP = sp;
            SL = sl;
            SRS = srs;
            Scrap = scrap;
            ScrapOnLeadingEdge = scrapOnLeadingEdge;
            BarLength = barLength;
            BarHeight = barHeight;
            BarWidth = barWidth;
        }
        private bool saw;

        private double cuttingOffset;


        private string cuttingGCode;

        private string cuttingPCode;

        private double sc;


        private double sl;


        private double sp;

        private double srs;

        private bool scrapOnLeadingEdge;

        private double scrap;
        
        private double barLength;

        private double barHeight;

        private double barWidth;

        public bool Saw
        {
            get => saw;
            set => saw = value;
        }

        public double CuttingOffset
        {
            get => cuttingOffset;
            set => cuttingOffset = value;
        }

        public string CuttingGCode
        {
            get => cuttingGCode;
            set => cuttingGCode = value;
        }

        public string CuttingPCode
        {
            get => cuttingPCode;
            set => cuttingPCode = value;
        }

        public double SC
        {
            get => sc;
            set => sc = value;
        }

        public double SL
        {
            get => sl;
            set => sl = value;
        }

        public double SP
        {
            get => sp;
            set => sp = value;
        }

        public double SRS
        {
            get => srs;
            set => srs = value;
        }

        public bool ScrapOnLeadingEdge
        {
            get => scrapOnLeadingEdge;
            set => scrapOnLeadingEdge = value;
        }

        public double Scrap
        {
            get => scrap;
            set => scrap = value;
        }

        public double BarLength
        {
            get => barLength;
            set => barLength = value;
        }

        public double BarHeight
        {
            get => barHeight;
            set => barHeight = value;
        }

        public double BarWidth
        {
            get => barWidth;
            set => barWidth = value;
        }
    }

    class Usi
    {
        /// <summary>
        /// Same object as tupleTooling.Item1, kept separately so the switch below can cast it
        /// without unpacking the tuple.
        /// </summary>
        private PartTooling tooling;

        private Tuple<PartTooling, double> tupleTooling;

        /// <summary>
        /// Position including the per-type offset; OriginalX receives only the shared shifts, so
        /// the two differ by that offset.
        /// </summary>
        private double x;

        /// <summary>
        /// Starts as the tuple's raw X and is compared exactly against SC, SP + SL or BarLength -
        /// SC to decide TrimCut.
        /// </summary>
        private double originalX;

        private double y;

        private double z;


        private PunchingDevice tool;

        /// <summary>
        /// Zero-based match index plus one when a device matched, -1 when none matched, and 0 for
        /// tooling types other than CircularHole.
        /// </summary>
        private int tete;

        private ExportOptions options;

        /// <summary>
        /// True only for ToolingType.Hole at the trim position; on non-GT machines with Saw set it
        /// has already moved X by SL.
        /// </summary>
        private bool trimCut;

        internal Usi()
        {
        }

        /// <summary>
        /// Copies values from another instance; the copy shares the same tuple and PunchingDevice
        /// references rather than cloning them.
        /// </summary>
        internal Usi(Usi jalnoRa)
        {
            tooling = jalnoRa.Tooling;
            tupleTooling = jalnoRa.TupleTooling;
            x = jalnoRa.X;
            y = jalnoRa.Y;
            z = jalnoRa.Z;
            tool = jalnoRa.Tool;
            tete = jalnoRa.Tete;
            options = jalnoRa.Options;
        }

        /// <summary>
        /// Options must be non-null and carry CuttingParameter; each switch case and shift below
        /// adds to x and originalX, so their order decides the result.
        /// </summary>
        public Usi(Tuple<PartTooling, double> tupleTooling, ExportOptions options)
        {
            this.tooling = tupleTooling.Item1;
            originalX = tupleTooling.Item2;
            
            this.tupleTooling = tupleTooling;
            this.options = options;
            
            double sl = options.CuttingParameter.SL;
           
            double scrap = options.CuttingParameter.Scrap;
            
            double sp = options.CuttingParameter.SP;
            
            double sc = options.CuttingParameter.SC;

            bool scrapOnLeadingEdge = options.CuttingParameter.ScrapOnLeadingEdge;
            
            bool quadrant1 = options.QuadrantInt == 1;
            
            bool quadrant2 = options.QuadrantInt == 2;

            bool quadrant3 = options.QuadrantInt == 3;

            bool quadrant4 = options.QuadrantInt == 4;
            
                double cuttingOffset = options.CuttingParameter.CuttingOffset;
            
                bool saw = options.CuttingParameter.Saw;
            
            // Either flange-over rotation counts as topFlange; combined with an axis mirror, or
            // the web-opposite rotation alone, it makes webRotation, which later adds BarLength.
            bool topFlange = options.RotType.Contains(RotationType.RotationBottomFlangeover) || options.RotType.Contains(RotationType.RotationTopFlangeover);

            bool axisMirror = options.RotType.Contains(RotationType.RotationAxisMirror);
            
            bool webRotation = (topFlange && axisMirror) || options.RotType.Contains(RotationType.RotationWebOpposite);
            
            string webLevel = ih.ffq(52250);
            string flangeLevel = ih.ffq(52261);
           
                // For HEB sections turned flange over, the web and flange level strings are
                // swapped, so a hole on the web matches devices tagged with the flange level and
                // vice versa.
                if (options.SecType == SectionType.HEB && topFlange)
            
            {
                webLevel = ih.ffq(52261);
                flangeLevel = ih.ffq(52250);
            }
            // Index i here lines up with Device(i+1) in the device list below, which is how a
            // matched device selects its punch offset.
            List<double> xPunches = new List<double>{ options.XPunch1 , options.XPunch2, options.XPunch3, options.XPunch4, options.XPunch5, options.XPunch6, options.XPunch7, options.XPunch8 };
            ToolingType toolingType = tupleTooling.Item1.ToolingType;
            // Set the X Position
            switch (toolingType)
            {
                    case ToolingType.Hole:
                        x = originalX + cuttingOffset;
                        break;
                    case ToolingType.CircularHole:
                        // Throws InvalidCastException if a tooling marked CircularHole is not a
                        // PartHole.
                        var cirHole = (PartHole)tupleTooling.Item1;
                        var holeName = cirHole.Diameter.ToString();
                        // With Length 0 the name is just the diameter text, e.g. "22"; otherwise
                        // it appends Length + Diameter (e.g. 10 + 22 gives 32) and the angle, so
                        // device names must be written the same way.
                        holeName += (cirHole.Length == 0.0) ? "" : ih.ffq(52267) + (cirHole.Length + cirHole.Diameter) + ih.ffq(52279) + cirHole.Angle;
                        var level = (cirHole.Plane == PartPlane.WEB || cirHole.Plane == PartPlane.WEB_OPPOSITE) ? webLevel : flangeLevel;
                        // Find in punching Device
                        var devicesWithCorrectLevel = new List<PunchingDevice> { options.Device1, options.Device2, options.Device3, options.Device4, options.Device5, options.Device6, options.Device7, options.Device8 };

                        // Devices are checked in order until the first match, so each device
                        // checked before it must be non-null; duplicate name and level pairs
                        // resolve to the lowest index.
                        tool = devicesWithCorrectLevel.FirstOrDefault(p => p.Name == holeName && level == p.Level);
                        var index = devicesWithCorrectLevel.IndexOf(tool);
                        tete = index;
                        double xPunch = 0;
                        // Example: a match on Device3 gives index 2, Tete 3 and x = originalX +
                        // XPunch3; with no match Tete stays -1 and xPunch is 0.
                        if (index != -1)
                        {
                            xPunch = xPunches[index];
                            tete = tete + 1;
                        }

                        x = originalX + xPunch;
                        
                        y = cirHole.GetPoints()[0].Y;
                        z = cirHole.GetPoints()[0].Z;
                        break;
                        

                    case ToolingType.Marking:
                        var marking = (PartMarking)tooling;
                        x = originalX + options.MarkingOffset;
                        // On GT machines both x and originalX move by CharacterWidth times the
                        // text length, e.g. 5 times 4 characters adds 20.
                        if (options.Machine == Mach.GT)
                        {
                            x += options.AutoMarkOptions.Text.CharacterWidth * marking.Text.Length;
                            originalX += options.AutoMarkOptions.Text.CharacterWidth * marking.Text.Length;
                        }

                        // Y and Z are pulled back by one character width from the marking point.
                        y = marking.Point.Y - options.AutoMarkOptions.Text.CharacterWidth;
                        z = marking.Point.Z - options.AutoMarkOptions.Text.CharacterWidth;
                        break;
            }
            // Tooling types not covered by the switch reach this point with x at 0.
            if (options.Machine != Mach.GT)
            {
                double trim = 0.0;
                // Quadrants 1 and 4 take SP or Scrap, and every other quadrant value takes Scrap
                // or SC, depending on ScrapOnLeadingEdge.
                if (quadrant1 || quadrant4)
                    trim = scrapOnLeadingEdge ? sp : scrap;
                else
                    trim = scrapOnLeadingEdge ? scrap : sc;

                // Example: SC 30, SL 5 and trim 10 give rem 15, added to both positions.
                var rem = sc - sl - trim;
                // In quadrants 1 and 4 rem is skipped whenever axisMirror or webRotation holds;
                // any other quadrant value always takes it.
                if (quadrant4 || quadrant1)
                {
                    if (!axisMirror)
                    {
                        if (!webRotation)
                        {
                            x += rem;
                            originalX += rem;
                        }
                    }
                }
                else
                {
                    x += rem;
                    originalX += rem;
                }

                if (webRotation)
                {
                    x += options.CuttingParameter.BarLength;
                    originalX += options.CuttingParameter.BarLength;
                }

                // Uses exact double equality on the already shifted originalX, so the trim
                // position must come out bit-for-bit equal to SC or BarLength - SC.
                trimCut = toolingType == ToolingType.Hole && (((quadrant1 || quadrant4) && originalX == sc) || ((quadrant2 || quadrant3) && originalX == options.CuttingParameter.BarLength - sc));

                if (trimCut && saw)
                {
                    // The sign follows the quadrant: SL is subtracted in quadrants 1 and 4 and
                    // added in quadrants 2 and 3.
                    originalX += (quadrant1 || quadrant4) ? -sl : sl;
                    x += (quadrant1 || quadrant4) ? -sl : sl;
                }
            }
            else
            {
                // On GT the comparison uses originalX before any SL shift: SP + SL in quadrants 1
                // and 4, SC in quadrants 2 and 3.
                trimCut = toolingType == ToolingType.Hole && (((quadrant1 || quadrant4) && originalX == sp + sl) || ((quadrant2 || quadrant3) && originalX == sc));
                // Plain holes move back by SL only when they are a trim cut, while circular holes
                // and markings always move back by SL.
                if (toolingType == ToolingType.Hole)
                {
                    if (trimCut)
                    {
                        x -= sl;
                        originalX -= sl;
                    }
                }
                else
                {
                    x -= sl;
                    originalX -= sl;
                }
            }
        }

        public Tuple<PartTooling, double> TupleTooling
        {
            get => tupleTooling;
            set => tupleTooling = value;
        }

        public PartTooling Tooling
        {
            get => tooling;
            set => tooling = value;
        }

        public double OriginalX
        {
            get => originalX;
            set => originalX = value;
        }

        public double X
        {
            get => x;
            set => x = value;
        }

        public double Y
        {
            get => y;
            set => y = value;
        }

        public double Z
        {
            get => z;
            set => z = value;
        }

        public int Tete
        {
            get => tete;
            set => tete = value;
        }

        public PunchingDevice Tool
        {
            get => tool;
            set => tool = value;
        }

        public ExportOptions Options
        {
            get => options;
            set => options = value;
        }

        public bool TrimCut
        {
            get => trimCut;
            set => trimCut = value;
        }
    }
}
