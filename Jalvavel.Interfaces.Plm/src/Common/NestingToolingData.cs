/*
 * Builds, from a bar nesting, a list of the part toolings positioned on the bar, plus a second
 * list with some breaks removed. The constructor first clears the nesting's transformations, then
 * adds the quadrant, the origin, an optional offset and each rotation in that order, and only then
 * asks the nesting for its toolings. It merges the per-type lists into one list ordered by the
 * double in each tuple and copies it. DistinctBreaks then removes, from the copy only, breaks that
 * pair up with the adjacent break.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Common
{
    public class NestingToolingData
    {
        private Nesting nesting;
        private QuadrantType quadrantType;
        private List<RotationType> rotationType;
        private BarNesting barNesting;
        /// <summary>
        /// Toolings grouped by type, as returned by the nesting's GetToolings call. The per-type
        /// lists below are taken from this dictionary without copying.
        /// </summary>
        private Dictionary<ToolingType, List<Tuple<PartTooling, double>>> nestingToolingsDictionary;
        private List<Tuple<PartTooling, double>> nestingHoles;
        private List<Tuple<PartTooling, double>> nestingMarkings;
        private List<Tuple<PartTooling, double>> nestingScribings;
        private List<Tuple<PartTooling, double>> nestingBreaks;
        private List<Tuple<PartTooling, double>> nestingStamps;
        private List<Tuple<PartTooling, double>> nestingMicroJoints;
        /// <summary>
        /// Holds the Common_Line entries, not a separate contour type.
        /// </summary>
        private List<Tuple<PartTooling, double>> nestingContours;
        private List<Tuple<PartTooling, double>> nestingDistinctBreaks;
        /// <summary>
        /// Initialised here so that even the parameterless constructor leaves these two lists empty
        /// rather than null.
        /// </summary>
        private List<Tuple<PartTooling, double>> nestingToolings = new List<Tuple<PartTooling, double>>();
        private List<Tuple<PartTooling, double>> nestingDistinctToolings = new List<Tuple<PartTooling, double>>();

        public Nesting Nesting { get => nesting; set => nesting = value; }

        public QuadrantType QuadrantType { get => quadrantType; set => quadrantType = value; }

        public List<RotationType> RotationType { get => rotationType; set => rotationType = value; }

        public BarNesting BarNesting { get => barNesting; set => barNesting = value; }

        public Dictionary<ToolingType, List<Tuple<PartTooling, double>>> NestingToolingsDictionary { get => nestingToolingsDictionary; set => nestingToolingsDictionary = value; }

        /// <summary>
        /// Each property returns the stored list itself, so a caller that edits a returned list
        /// changes this object's state.
        /// </summary>
        public List<Tuple<PartTooling, double>> NestingHoles { get => nestingHoles; set => nestingHoles = value; }

        public List<Tuple<PartTooling, double>> NestingMarkings { get => nestingMarkings; set => nestingMarkings = value; }

        public List<Tuple<PartTooling, double>> NestingScribings { get => nestingScribings; set => nestingScribings = value; }

        public List<Tuple<PartTooling, double>> NestingBreaks { get => nestingBreaks; set => nestingBreaks = value; }

        public List<Tuple<PartTooling, double>> NestingContours { get => nestingContours; set => nestingContours = value; }

        public List<Tuple<PartTooling, double>> NestingDistinctBreaks { get => nestingDistinctBreaks; set => nestingDistinctBreaks = value; }

        public List<Tuple<PartTooling, double>> NestingToolings { get => nestingToolings; set => nestingToolings = value; }

        public List<Tuple<PartTooling, double>> NestingDistinctToolings { get => nestingDistinctToolings; set => nestingDistinctToolings = value; }

        /// <summary>
        /// Leaves barNesting null, so DistinctBreaks can only run after BarNesting has been
        /// assigned.
        /// </summary>
        public NestingToolingData()
        {

        }

        /// <summary>
        /// barNesting must not be null, because it is dereferenced at once. Quadrant defaults to
        /// TopRight and origin to BottomLeft.
        /// </summary>
        public NestingToolingData(BarNesting barNesting, List<RotationType> rotationType, QuadrantType quadrantType = QuadrantType.TopRight, OriginType originType = OriginType.BottomLeft, Cam3DItemOffset barOffset = null)
        {
            nestingToolings = new List<Tuple<PartTooling, double>>();
            nestingDistinctToolings = new List<Tuple<PartTooling, double>>();

            this.barNesting = barNesting;
            this.quadrantType = quadrantType;
            nesting = barNesting.GetNesting();
            nesting.ClearAllTransformations();
            nesting.AddQuadrant(quadrantType);

            nesting.AddOrigin(originType);

            if (barOffset != null)
                nesting.AddOffset(barOffset);

            // Rotations are added in list order. A null or empty list adds none.
            if (rotationType != null && rotationType.Count > 0)
            {
                foreach (var rot in rotationType)
                    nesting.AddRotation(rot);
            }


            nestingToolingsDictionary = nesting.GetToolings(true);

            // If the dictionary is null or empty, both tooling lists stay empty.
            if (nestingToolingsDictionary != null && nestingToolingsDictionary.Count > 0)

            {
                // Each type is read only when its key is present. Types are appended in the order
                // Hole, Marking, Scribing, Break, Stamp, Micro_Joints, Common_Line. Because
                // OrderBy is a stable sort, toolings with equal positions keep that type order
                // after sorting.
                if (nestingToolingsDictionary.ContainsKey(ToolingType.Hole))
                    nestingHoles = nestingToolingsDictionary[ToolingType.Hole];
                if (nestingHoles != null)
                    nestingToolings.AddRange(nestingHoles);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Marking))
                    nestingMarkings = nestingToolingsDictionary[ToolingType.Marking];
                if (nestingMarkings != null)
                    nestingToolings.AddRange(nestingMarkings);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Scribing))
                    nestingScribings = nestingToolingsDictionary[ToolingType.Scribing];
                if (nestingScribings != null)
                    nestingToolings.AddRange(nestingScribings);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Break))
                    nestingBreaks = nestingToolingsDictionary[ToolingType.Break];
                if (nestingBreaks != null)
                    nestingToolings.AddRange(nestingBreaks);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Stamp))
                    nestingStamps = nestingToolingsDictionary[ToolingType.Stamp];
                if (nestingStamps != null)
                    nestingToolings.AddRange(nestingStamps);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Micro_Joints))
                    nestingMicroJoints = nestingToolingsDictionary[ToolingType.Micro_Joints];
                if (nestingMicroJoints != null)
                    nestingToolings.AddRange(nestingMicroJoints);

                if (nestingToolingsDictionary.ContainsKey(ToolingType.Common_Line))
                    nestingContours = nestingToolingsDictionary[ToolingType.Common_Line];
                if (nestingContours != null)
                    nestingToolings.AddRange(nestingContours);
            }
            // Sorted by position, then copied before duplicate removal so nestingToolings still
            // holds every operation, including the shared cuts.
            nestingToolings = nestingToolings.OrderBy(t => t.Item2).ToList();
            // The copy is a new list that holds the same tuple instances, so removing entries from
            // it leaves nestingToolings untouched.
            nestingDistinctToolings = nestingToolings.ToList();

            DistinctBreaks(quadrantType);
        }

        /// <summary>
        /// Compares each break with the one just before it, in the order GetToolings returned them.
        /// When the two share an angle and a type and sit the expected distance apart, one of them
        /// is dropped from nestingDistinctToolings. If called again, it removes entries from the
        /// already reduced list, and List.Remove simply returns false for entries that are already
        /// gone.
        /// </summary>
        public void DistinctBreaks(QuadrantType quadrantType)
        {
            var height = barNesting.GetStock().GetProfileItem().GetProfile().GetHeight();
            var sawThickness = barNesting.SawThickness;
            // When the Rotation flag is set, the flange angle and the bar width are used;
            // otherwise the web angle and the bar height.
            var rot90 = barNesting.Rotation;
            var barHeight = barNesting.GetProfile().GetHeight();
            var barWidth = barNesting.GetProfile().GetWidth();
            if (nestingBreaks != null)
            {
                List<Tuple<PartTooling, double>> pToRemove = new List<Tuple<PartTooling, double>>();

                // A single break has nothing to compare with, so at least two are needed.
                if(nestingBreaks != null && nestingBreaks.Count>1)
                {
                    for (int i = 1; i < nestingBreaks.Count; i++)
                    {
                        var prev = (nestingBreaks[i - 1].Item1 as PartBreak);
                        var curr = (nestingBreaks[i].Item1 as PartBreak);

                        var currFlange = rot90 ? curr.FlangeAngle : curr.WebAngle;
                        var prevFlange = rot90 ? prev.FlangeAngle : prev.WebAngle;

                        // Expected gap between the two breaks, |tan(angle)·dimension| minus |saw /
                        // cos(angle)|, taken as an absolute value. For 45°, a dimension of 100 and
                        // a saw of 4, this is |100 − 5.657| = 94.343. For 0°, tan is 0, so the
                        // expected gap is just the saw thickness, here 4.
                        var offset = Math.Abs(Math.Abs(Math.Tan(currFlange * (Math.PI / 180)) * (rot90 ? barWidth : barHeight)) - Math.Abs(sawThickness / Math.Cos(currFlange * (Math.PI / 180))));

                        // Actual distance between the positions of the previous break and the
                        // current break.
                        var offs = (nestingBreaks[i].Item2) - (nestingBreaks[i - 1].Item2);

                        // A pair matches only if both angles are exactly equal, the types are
                        // equal, and the actual distance is within 0.1 of the expected gap. For
                        // example, a gap of 94.30 against an expected 94.343 matches.
                        if (curr != null && prev != null)
                            if (currFlange == prevFlange
                                && curr.Type == prev.Type
                                && Math.Abs(offset - offs) < 0.1)
                            {
                                // For a square (0°) pair, the later break is always the one
                                // removed.
                                if (currFlange == 0d)
                                    pToRemove.Add(nestingBreaks[i]);
                                else
                                {
                                    // For an angled pair, the quadrant decides which break goes.
                                    // TopRight and Default drop the later break, TopLeft and
                                    // BottomRight drop the earlier one, and any other quadrant
                                    // keeps both.
                                    switch (quadrantType)
                                    {
                                        case QuadrantType.TopRight:
                                            pToRemove.Add(nestingBreaks[i]);
                                            break;
                                        case QuadrantType.Default:
                                            pToRemove.Add(nestingBreaks[i]);
                                            break;
                                        case QuadrantType.TopLeft:
                                            pToRemove.Add(nestingBreaks[i - 1]);
                                            break;
                                        case QuadrantType.BottomRight:
                                            pToRemove.Add(nestingBreaks[i - 1]);
                                            break;
                                        default:
                                            break;
                                    }

                                }
                            }
                    }

                    // Removal uses Tuple equality, which compares both items, and it touches only
                    // the distinct list. nestingBreaks and nestingToolings keep every entry.
                    foreach (var pr in pToRemove)
                        nestingDistinctToolings.Remove(pr);

                    // Re-sorted by position after the removals.
                    nestingDistinctToolings = nestingDistinctToolings.OrderBy(t => t.Item2).ToList();
                }
            }
        }
    }
}
