/*
 * Builds, from one bar nesting, a flat list of its toolings sorted by the position value in each
 * tuple, plus a second copy from which matching twin breaks are dropped. The constructor resets
 * the nesting's transformations and then adds the quadrant, the origin, the optional offset and
 * the rotations. It then reads the toolings grouped by type and appends holes, markings,
 * scribings, breaks, notches, slots and free contours in that order before sorting. DistinctBreaks
 * runs last on the sorted copy and needs BarNesting and NestingBreaks already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.Toolings;
using Cam3DItemData = ValvoNia.Cad.Cam3D.Cam3DItemData;

namespace Jalvavel.Interfaces.WA.DraneRa.Export;

public class NestingToolingData
{
    public Nesting Nesting { get; set; }

    public QuadrantType QuadrantType { get; set; }

    public List<RotationType> RotationType { get; set; }

    public BarNesting BarNesting { get; set; }

    /// <summary>
    /// Keyed by tooling type; when it is null or empty, every per-type list stays null and both
    /// flat lists stay empty.
    /// </summary>
    public Dictionary<ToolingType, List<Tuple<PartTooling, double>>> NestingToolingsDictionary { get; set; }

    public List<Tuple<PartTooling, double>> NestingHoles { get; set; }

    public List<Tuple<PartTooling, double>> NestingMarkings { get; set; }

    public List<Tuple<PartTooling, double>> NestingScribings { get; set; }

    public List<Tuple<PartTooling, double>> NestingBreaks { get; set; }

    /// <summary>
    /// Notches and slots have no public property and reach callers only through the flat lists.
    /// </summary>
    private List<Tuple<PartTooling, double>> nestingNotches;

    private List<Tuple<PartTooling, double>> nestingSlots;

    public List<Tuple<PartTooling, double>> NestingContours { get; set; }

    public List<Tuple<PartTooling, double>> NestingDistinctBreaks { get; set; }

    /// <summary>
    /// Initialised here so an object made with the parameterless constructor returns empty lists
    /// rather than null.
    /// </summary>
    private List<Tuple<PartTooling, double>> nestingToolings = new List<Tuple<PartTooling, double>>();

    public List<Tuple<PartTooling, double>> NestingToolings
    {
        get
        {
            return nestingToolings;
        }

        set
        {
            nestingToolings = value;
        }
    }

    private List<Tuple<PartTooling, double>> nestingDistinctToolings = new List<Tuple<PartTooling, double>>();
    public List<Tuple<PartTooling, double>> NestingDistinctToolings
    {
        get
        {
            return nestingDistinctToolings;
        }

        set
        {
            nestingDistinctToolings = value;
        }
    }

    /// <summary>
    /// Leaves BarNesting null, so DistinctBreaks cannot be called on such an object until
    /// BarNesting is assigned.
    /// </summary>
    public NestingToolingData()
    {
    }

    /// <summary>
    /// barNesting must be a CuttingNesting, or the cast throws InvalidCastException; a null or
    /// empty rotationType adds no rotation.
    /// </summary>
    public NestingToolingData(BarNesting barNesting, List<RotationType> rotationType, QuadrantType quadrantType = QuadrantType.Horizontal, OriginType originType = OriginType.FaceAndFrontStop, Cam3DItemData.Cam3DItemOffset barOffset = null)
    {
        nestingToolings = new List<Tuple<PartTooling, double>>();
        nestingDistinctToolings = new List<Tuple<PartTooling, double>>();
        this.BarNesting = barNesting;
        QuadrantType = quadrantType;
        Nesting = ((CuttingNesting)barNesting).GetNesting();
        // The transformations are reset and then added in a fixed order: quadrant, origin, the
        // offset only when one is given, then each rotation in list order.
        Nesting.ClearAllTransformations();
        Nesting.AddQuadrant(quadrantType);
        Nesting.AddOrigin(originType);
        if (barOffset != null)
        {
            Nesting.AddOffset(barOffset);
        }

        if (rotationType != null && rotationType.Count > 0)
        {
            foreach (var item in rotationType)
            {
                Nesting.AddRotation(item);
            }
        }

        // The toolings are read only after every transformation has been added.
        NestingToolingsDictionary = Nesting.GetToolings(true, null);
        if (NestingToolingsDictionary != null && NestingToolingsDictionary.Count > 0)
        {
            // Each type is looked up only if its key exists; a missing key leaves that list null
            // and adds nothing to nestingToolings.
            if (NestingToolingsDictionary.ContainsKey(ToolingType.Hole))
            {
                NestingHoles = NestingToolingsDictionary[ToolingType.Hole];
            }

            if (NestingHoles != null)
            {
                nestingToolings.AddRange(NestingHoles);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.Marking))
            {
                NestingMarkings = NestingToolingsDictionary[ToolingType.Marking];
            }

            if (NestingMarkings != null)
            {
                nestingToolings.AddRange(NestingMarkings);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.Scribing))
            {
                NestingScribings = NestingToolingsDictionary[ToolingType.Scribing];
            }

            if (NestingScribings != null)
            {
                nestingToolings.AddRange(NestingScribings);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.Break))
            {
                NestingBreaks = NestingToolingsDictionary[ToolingType.Break];
            }

            if (NestingBreaks != null)
            {
                nestingToolings.AddRange(NestingBreaks);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.Notch))
            {
                nestingNotches = NestingToolingsDictionary[ToolingType.Notch];
            }

            if (nestingNotches != null)
            {
                nestingToolings.AddRange(nestingNotches);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.Slot))
            {
                nestingSlots = NestingToolingsDictionary[ToolingType.Slot];
            }

            if (nestingSlots != null)
            {
                nestingToolings.AddRange(nestingSlots);
            }

            if (NestingToolingsDictionary.ContainsKey(ToolingType.FreeContour))
            {
                NestingContours = NestingToolingsDictionary[ToolingType.FreeContour];
            }

            if (NestingContours != null)
            {
                nestingToolings.AddRange(NestingContours);
            }
        }

        // Sorted by position, then copied before breaks are deduplicated, so the distinct list
        // starts as the full sorted set while nestingToolings keeps every break.
        nestingToolings = nestingToolings.OrderBy((t) =>
        {
            return t.Item2;
        }).ToList();
        // The copy is a new list holding the same tuples, so removing entries from it leaves
        // nestingToolings untouched.
        nestingDistinctToolings = nestingToolings.ToList();
        DistinctBreaks(quadrantType);
    }

    /// <summary>
    /// Removes one of two neighbouring breaks whose spacing matches a shared twin cut, only from
    /// NestingDistinctToolings. Neighbours are judged by list order, so NestingBreaks is assumed
    /// ordered by position. With fewer than two breaks nothing changes.
    /// </summary>
    public void DistinctBreaks(QuadrantType quadrantType)
    {
        double sawThickness;
        bool isRot;
        double profileHeight;
        double profileWidth;
        _ = ((CuttingNesting)BarNesting).GetStock().GetProfileItem().GetProfile().GetHeight();
        sawThickness = BarNesting.SawThickness;
        isRot = BarNesting.Rotation;
        profileHeight = ((CuttingNesting)BarNesting).GetProfile().GetHeight();
        profileWidth = ((CuttingNesting)BarNesting).GetProfile().GetWidth();
        if (NestingBreaks != null)
        {
            var elementsToDelete = new List<Tuple<PartTooling, double>>();
            if (NestingBreaks != null && NestingBreaks.Count > 1)
            {
                for (int i = 1; i < NestingBreaks.Count; i++)
                {
                    var breakTwin0 = NestingBreaks[i].Item1 as PartBreak;
                    var breakTwin1 = NestingBreaks[i - 1].Item1 as PartBreak;
                    // When the bar is rotated, the profile width and flange angles are used;
                    // otherwise the height and web angles are used.
                    double rotationDivider = BarNesting.Rotation ? profileWidth : profileHeight;
                    // The gap is taken between neighbours in NestingBreaks order, so it is
                    // meaningful only if that list is ordered by position.
                    double distDif = NestingBreaks[i].Item2 - NestingBreaks[i - 1].Item2;
                    double angleW0 = isRot ? breakTwin0.FlangeAngle : breakTwin0.WebAngle;
                    double angleW1 = isRot ? breakTwin1.FlangeAngle : breakTwin1.WebAngle;
                    // This is the expected twin gap, |tan(angle)·dimension| less the kerf widened
                    // by 1/cos(angle), taken as an absolute value. At 0° with a saw thickness of
                    // 4, it is |0 − 4| = 4. At 45° with a height of 100, it is |100 − 5.657| ≈
                    // 94.34.
                    double tanValue = Math.Abs(Math.Abs(Math.Tan(Math.PI / 180 * angleW0) * rotationDivider) - Math.Abs(sawThickness / Math.Cos(Math.PI / 180 * angleW0)));
                    // A pair counts as twins only with equal angles, equal break types and a
                    // measured gap within 0.1 of the expected one, for example 94.30 against
                    // 94.34.
                    if (breakTwin0 != null && breakTwin1 != null && angleW0 == angleW1 && breakTwin0.Type == breakTwin1.Type && Math.Abs(tanValue - distDif) < 0.1)
                    {
                        // With a square cut, the later break of the pair is dropped whatever the
                        // quadrant.
                        if (angleW0 == 0)
                        {
                            elementsToDelete.Add(NestingBreaks[i]);
                        }
                        else
                        {
                            // For angled cuts, the quadrant decides whether the later or the
                            // earlier break is dropped; any other quadrant value drops neither.
                            switch (quadrantType)
                            {
                                case QuadrantType.Horizontal:
                                case QuadrantType.FrontVertical:
                                    elementsToDelete.Add(NestingBreaks[i]);
                                    break;
                                case QuadrantType.FrontHorizontal:
                                case QuadrantType.Vertical:
                                    elementsToDelete.Add(NestingBreaks[i - 1]);
                                    break;
                            }
                        }
                    }
                }

                // List.Remove uses Tuple value equality and removes only the first match. A break
                // flagged twice, once as the later and once as the earlier of two pairs, is
                // removed once, and the second call does nothing.
                foreach (var t in elementsToDelete)
                {
                    NestingDistinctToolings.Remove(t);
                }

                // OrderBy is stable, so tuples with equal positions keep their order; the result
                // replaces the list with a new instance.
                NestingDistinctToolings = NestingDistinctToolings.OrderBy((t) =>
                {
                    return t.Item2;
                }).ToList();
            }
        }
    }
}
