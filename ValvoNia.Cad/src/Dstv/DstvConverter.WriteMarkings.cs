/*
 * Converts a part's marking and hole toolings into entries of a DSTV model, as text-mark, hole and
 * contour-point records added to the given Dstv collections. Both methods follow the same path:
 * skip toolings marked DoNotMachine or without curves, apply the tooling's transformations, get
 * exactly two export points from GetPathPoints, and build an entity from the first point plus the
 * face from GetDstvFace. WriteMarkings fills MarkCollection; WriteHoles fills HoleCollection and,
 * for pointing written as scribing, KoCollection. Each method mutates the toolings it visits and
 * the shared Dstv, returns false if any exception occurs after its argument checks, and keeps
 * entries already added before a failure.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv.Entity;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Tapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;

namespace ValvoNia.Cad.Dstv
{
    public static partial class DstvConverter
    {
        /// <summary>
        /// Adds one SI text-mark entry to dstv.MarkCollection per machinable marking with a
        /// non-empty path, when marking export is enabled in the options. Null arguments throw
        /// ArgumentNullException before the try block, so they reach the caller; any later
        /// exception is swallowed and turns into a false result. It returns true even when nothing
        /// is written, for example when the part has no toolings, no markings, or markings are
        /// disabled.
        /// </summary>
        internal static bool WriteMarkings(Part part, Dstv dstv, DstvExportOptions options)
        {
            if (part is null) throw new ArgumentNullException(nameof(part));
            if (dstv is null) throw new ArgumentNullException(nameof(dstv));
            if (options is null) throw new ArgumentNullException(nameof(options));
            try
            {
                // The toolings are fetched here only to test for presence; the markings list is
                // read again from a new GetToolings call below, so the loop works on whatever that
                // call returns.
                PartToolings tl = part.GetToolings();
                if (tl is not null && tl.Count > 0)
                {
                    List<PartMarking> markings = part.GetToolings().Markings;
                    if (markings is not null && markings.Count > 0)
                    {
                        if (options.Toolings.Markings.Enabled)
                        {
                            foreach (PartMarking marking in part.GetToolings().Markings)
                            {
                                if (marking.Status != ToolingStatus.DoNotMachine)
                                {
                                    Path3D path = marking.Path3D;
                                    if (path != null && path.Curves?.Count > 0)
                                    {
                                        marking.GetPlaneAfterAllTransformations();
                                        // The angle test and the point shifts below act on the
                                        // marking after this transformation update, so they work
                                        // in the transformed coordinates rather than the raw ones.
                                        marking.UpdateWithAllTransformations();
                                        // When the machine cannot rotate text, a rotated marking
                                        // is flattened to angle 0 and its insertion point is moved
                                        // so the text keeps roughly the same place; an angle of
                                        // exactly 0 skips this block and the marking is written as
                                        // is.
                                        if (!options.Toolings.Markings.CanRotate && Math.Abs(marking.Angle) > 0)
                                        {
                                            // Degrees are turned into radians for Sin and Cos; for
                                            // example 90 degrees gives PI/2, whose sine is 1 and
                                            // whose cosine is close to 0.
                                            double angleRad = marking.Angle * (System.Math.PI / 180);
                                            switch (marking.Plane)
                                            {
                                                case PartPlane.TopFlange:
                                                    {
                                                        // The comparisons are exact double equalities, so
                                                        // only angles that convert to exactly the radian
                                                        // value of 90 or 270 (in either sign, thanks to
                                                        // Math.Abs) take the Y shift; any other angle, such
                                                        // as 45, gets no shift on the top flange but still
                                                        // has its angle reset below.
                                                        if (Math.Abs(angleRad) == (90 * (System.Math.PI / 180)) || Math.Abs(angleRad) == (270 * (System.Math.PI / 180)))
                                                        {
                                                            // The Y shift is height times character count times
                                                            // sine; for a height of 10, a four-character text
                                                            // and 90 degrees, Y drops by 10 * 4 * 1 = 40, while
                                                            // at 270 degrees the sine is -1 and Y rises by 40.
                                                            marking.Point.Y -= (marking.Height * marking.Text.Length) * System.Math.Sin(angleRad); // sin(angle)*height*nbchar
                                                        }
                                                        else
                                                        {
                                                            if (Math.Abs(angleRad) == 0 || Math.Abs(angleRad) == (180 * (System.Math.PI / 180)))
                                                            {
                                                                // Text.Length / 1.5 is a double division, so a
                                                                // four-character text counts as about 2.67 heights;
                                                                // at 180 degrees the cosine is -1, so with height 10
                                                                // X grows by about 26.67.
                                                                marking.Point.X -= (marking.Height * (marking.Text.Length / 1.5)) * System.Math.Cos(angleRad); // cos(angle)*height*nbchar
                                                            }
                                                        }
                                                        // The angle is reset in every top-flange case,
                                                        // including angles that matched neither test, so the
                                                        // SI entry below is always written unrotated for
                                                        // this face.
                                                        marking.Angle = 0;
                                                        break;
                                                    }
                                                case PartPlane.FrontWeb:
                                                    {
                                                        // On the front web both shifts always apply,
                                                        // whatever the angle; for 90 degrees the cosine term
                                                        // is near zero, so almost only Y moves.
                                                        marking.Point.X -= (marking.Height * (marking.Text.Length / 1.5)) * System.Math.Cos(angleRad); //cos(angle)*height*nbchar
                                                        marking.Point.Y -= (marking.Height * marking.Text.Length) * System.Math.Sin(angleRad); // sin(angle)*height*nbchar
                                                        marking.Angle = 0;
                                                        break;
                                                    }
                                                case PartPlane.BackWeb:
                                                    {
                                                        // On the back web the width shift goes to Z instead
                                                        // of X, while Y takes the same sine-based shift as
                                                        // on the front web.
                                                        marking.Point.Z -= (marking.Height * (marking.Text.Length / 1.5)) * System.Math.Cos(angleRad); //cos(angle)*height*nbchar
                                                        marking.Point.Y -= (marking.Height * marking.Text.Length) * System.Math.Sin(angleRad); // sin(angle)*height*nbchar
                                                        marking.Angle = 0;
                                                        break;
                                                    }
                                                // Markings on any other plane keep their angle, so
                                                // their SI entry carries the rotation even when
                                                // rotation is disabled.
                                                default:
                                                    break;
                                            }
                                        }

                                        // The contour orientation option is passed on for markings
                                        // too; only a result of exactly two points is accepted,
                                        // and only the first point's X and Y are written.
                                        List<DstvExportPoint> points = GetPathPoints(marking, options.Toolings.Contours.ClockwiseOriented);
                                        if (points is not null && points.Count == 2)
                                        {
                                            // The face comes from the plane after all
                                            // transformations, while the reference is chosen from
                                            // the options and the marking's own Plane property;
                                            // the angle is whatever remains after the rotation
                                            // handling above.
                                            SiEntity si = new SiEntity(dstv)
                                            {
                                                Niv = GetDstvFace(marking.GetPlaneAfterAllTransformations()),
                                                X = points[0].X,
                                                Y = points[0].Y,
                                                W = marking.Angle,
                                                H = marking.Height,
                                                Lib = marking.Text,
                                                Typ = ' ',
                                                Ref = GetMarkOrScribingRefFromOptions(options.Reference, marking.Plane)
                                            };

                                            dstv.MarkCollection.Add(si);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached whether or not any entry was added; false only comes from the catch
                // block.
                return true;
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Adds DSTV hole entries for every machinable hole that has a non-empty path and at least
        /// one reference point, when hole export is enabled. Non-point geometries produce a main BO
        /// entry, preceded by one extra entry per qualifying counterbore, countersink or tapping
        /// option, with face remapping for U and L profiles and an angle mirror on the top flange
        /// and back web. Point geometries are written as a pointing BO entry or as a KO contour
        /// point, depending on the pointing options. Null arguments throw before the try block; any
        /// later exception yields false, leaving entries added so far in place.
        /// </summary>
        internal static bool WriteHoles(Part part, Dstv dstv, DstvExportOptions options)
        {
            if (part is null) throw new ArgumentNullException(nameof(part));
            if (dstv is null) throw new ArgumentNullException(nameof(dstv));
            if (options is null) throw new ArgumentNullException(nameof(options));
            try
            {
                // As in WriteMarkings, the toolings are only checked for presence here and the
                // holes list is read again from fresh GetToolings calls.
                PartToolings tl = part.GetToolings();
                if (tl is not null && tl.Count > 0)
                {
                    List<PartHole> holes = part.GetToolings().Holes;
                    if (holes is not null && holes.Count > 0)
                    {
                        if (options.Toolings.Holes.Enabled)
                        {
                            foreach (PartHole hole in part.GetToolings().Holes)
                            {
                                if (hole.Status != ToolingStatus.DoNotMachine)
                                {
                                    Path3D path = hole.Path3D;
                                    if (path != null && path.Curves?.Count > 0)
                                    {
                                        // Holes without reference points are skipped entirely,
                                        // even when their path has curves.
                                        if (hole.RefPoints?.NbPoints > 0)
                                        {
                                            // The plane is read before
                                            // UpdateWithAllTransformations is called, and this
                                            // value is used for every face of the hole, the extra
                                            // option entries and the mirror test below.
                                            PartPlane partPlane = hole.GetPlaneAfterAllTransformations();
                                            List<DstvExportPoint> points = null;
                                            hole.UpdateWithAllTransformations();
                                            points = GetPathPoints(hole, options.Toolings.Contours.ClockwiseOriented);
                                            if (points is not null && points.Count == 2)
                                            {
                                                // Every geometry other than Point is written as a
                                                // real hole; Point geometry goes to the pointing
                                                // branch at the end.
                                                if (hole.Geometry != PartHoleGeometry.Point)
                                                {
                                                    // The hole angle is folded into the range 0 to 180
                                                    // by adding or subtracting 180 until it fits, since
                                                    // a hole turned by 180 degrees has the same outline;
                                                    // for example -30 becomes 150, 200 becomes 20 and
                                                    // 360 becomes 180.
                                                    double angle = hole.Angle;
                                                    while (angle < 0)
                                                    {
                                                        angle = angle + 180.0;
                                                    }
                                                    while (angle > 180)
                                                    {
                                                        angle = angle - 180.0;
                                                    }

                                                    // Slotted and rectangular holes are flagged as slots
                                                    // and carry the hole's length and width; the
                                                    // diameter may still be replaced below when a
                                                    // tapping option is present.
                                                    BoEntity bo = new BoEntity(dstv)
                                                    {
                                                        Niv = GetDstvFace(partPlane),
                                                        X = points[0].X,
                                                        Y = points[0].Y,
                                                        Ref = GetHoleRef(hole),
                                                        Typ = DstvHoleType.HOLE,
                                                        D = hole.Diameter,
                                                        T = hole.Depth,
                                                        Slot = (hole.Geometry == PartHoleGeometry.Slotted || hole.Geometry == PartHoleGeometry.Rectangle ? DstvSlotType.SLOT : DstvSlotType.UNKNOW),
                                                        B = hole.Length,
                                                        H = hole.Width,
                                                        W = angle,
                                                        WriteAllColumns = options.Toolings.Holes.WriteAllColumns
                                                    };

                                                    if (hole.Options is not null && hole.Options.Items?.Count > 0)
                                                    {
                                                        foreach (PartHoleOption option in hole.Options.Items)
                                                        {
                                                            // Only counterbore, countersink and tapping options
                                                            // give an extra entry, and only when the side is not
                                                            // Back. Each one is added before the main
                                                            // hole entry.
                                                            if ((option.Type == PartHoleOptionType.Counterbore || option.Type == PartHoleOptionType.Countersink || option.Type == PartHoleOptionType.Tapping)
                                                                && (option.Side != PartHoleOptionSide.Back))
                                                            {
                                                                // For a tapped hole, the main entry's diameter
                                                                // becomes the pre-hole diameter of the tapping tool
                                                                // matching tapped diameter and step. If no
                                                                // tool matches, or the tool has no positive pre-hole
                                                                // diameter, the diameter is set to 0.
                                                                if (option.Type == PartHoleOptionType.Tapping)
                                                                {
                                                                    // The tool lookup uses exact equality on both tapped
                                                                    // diameter and step and takes the first match in the
                                                                    // configured list; if several tapping options
                                                                    // qualify, the last one processed decides the main
                                                                    // diameter.
                                                                    TappingTool tt = options?.Toolings?.TappingOptions?.Tools?.Where(e => e.TappedDiameter == option.Diameter &&
                                                                                                                                          e.Step == option.Step).FirstOrDefault();

                                                                    if (tt != null && tt?.PreHoleDiameter > 0)
                                                                    {
                                                                        bo.D = tt.PreHoleDiameter;
                                                                    }
                                                                    else
                                                                    {
                                                                        bo.D = 0;
                                                                    }
                                                                }
                                                                // Each option entry reuses the hole's face, point,
                                                                // reference and slot data but takes the option's
                                                                // diameter and depth; counterbores and countersinks
                                                                // are written as FLARE entries and tapping as
                                                                // TAPPING entries.
                                                                BoEntity chaBo = new BoEntity(dstv)
                                                                {
                                                                    Niv = GetDstvFace(partPlane),
                                                                    X = points[0].X,
                                                                    Y = points[0].Y,
                                                                    Ref = GetHoleRef(hole),
                                                                    Typ = (option.Type == PartHoleOptionType.Counterbore || option.Type == PartHoleOptionType.Countersink ? DstvHoleType.FLARE :
                                                                                            (option.Type == PartHoleOptionType.Tapping ? DstvHoleType.TAPPING : DstvHoleType.HOLE)),
                                                                    D = option.Diameter,
                                                                    T = option.Depth,
                                                                    Slot = (hole.Geometry == PartHoleGeometry.Slotted || hole.Geometry == PartHoleGeometry.Rectangle ? DstvSlotType.SLOT : DstvSlotType.UNKNOW),
                                                                    B = hole.Length,
                                                                    H = hole.Width,
                                                                    W = (option.Type == PartHoleOptionType.Countersink ? 90 : 0),
                                                                    WriteAllColumns = options.Toolings.Holes.WriteAllColumns
                                                                };

                                                                // Because these entries are added inside the option
                                                                // loop, they always appear in HoleCollection before
                                                                // the main entry added further down.
                                                                dstv.HoleCollection.Add(chaBo);
                                                            }
                                                        }
                                                    }

                                                    // For U profiles, a hole on either web face whose
                                                    // depth is near zero (below 0.01) or at least the
                                                    // web thickness has its face replaced by the
                                                    // configured U web value; a partial-depth web hole
                                                    // keeps its face.
                                                    if (dstv.StEntity.Code_prf == DstvProfil.PRF_U)
                                                    {
                                                        if ((bo.Niv == DstvNiv.WEB || bo.Niv == DstvNiv.BACK_WEB) &&
                                                            (Math.Abs(hole.Depth) < 0.01 || hole.Depth >= dstv.StEntity.Web_thick))
                                                        {
                                                            bo.Niv = ToDstvNiv(options.Toolings.Holes.UWebValue);
                                                        }
                                                    }
                                                    else if (dstv.StEntity.Code_prf == DstvProfil.PRF_L)
                                                    {
                                                        // For L profiles the same depth rule applies, using
                                                        // the web thickness for web faces and the flange
                                                        // thickness for the top and bottom flange; both
                                                        // flange faces map to the single configured
                                                        // top-flange value.
                                                        if (bo.Niv == DstvNiv.WEB || bo.Niv == DstvNiv.BACK_WEB)
                                                        {
                                                            if (Math.Abs(hole.Depth) < 0.01 || hole.Depth >= dstv.StEntity.Web_thick)
                                                            {
                                                                bo.Niv = ToDstvNiv(options.Toolings.Holes.LWebValue);
                                                            }
                                                        }
                                                        else if (bo.Niv == DstvNiv.TOP_FLANGE || bo.Niv == DstvNiv.BOTTOM_FLANGE)
                                                        {
                                                            if (Math.Abs(hole.Depth) < 0.01 || hole.Depth >= dstv.StEntity.Flange_thick)
                                                            {
                                                                bo.Niv = ToDstvNiv(options.Toolings.Holes.LTopFlangeValue);
                                                            }
                                                        }
                                                    }

                                                    Profile profile = part.GetProfile();
                                                    // On the top flange and back web the angle is
                                                    // mirrored and folded back into 0 to 180; for
                                                    // example a stored 30 becomes -30 and then 150,
                                                    // while 180 becomes -180 and then 0. The test uses
                                                    // the raw hole angle, so a hole whose raw angle is
                                                    // within 0.01 of zero keeps its folded angle
                                                    // unchanged.
                                                    if (partPlane == PartPlane.TopFlange || partPlane == PartPlane.BackWeb)
                                                    {
                                                        if (Math.Abs(hole.Angle) > 0.01)
                                                        {
                                                            bo.W *= -1;
                                                            while (bo.W < 0)
                                                            {
                                                                bo.W = bo.W + 180.0;
                                                            }
                                                            while (bo.W > 180)
                                                            {
                                                                bo.W = bo.W - 180.0;
                                                            }
                                                        }
                                                    }

                                                    // The main entry is added after any option entries
                                                    // and after the face remapping, so its face here is
                                                    // the final one unless the tube rule below changes
                                                    // it.
                                                    dstv.HoleCollection.Add(bo);


                                                    // For M-type sections, when tube pass-through is
                                                    // off, a circular hole on the back web is written on
                                                    // both web faces: a clone of the entry is added and
                                                    // the entry already in the collection is switched to
                                                    // the front web, so two entries result for the one
                                                    // hole.
                                                    if (!options.Toolings.Holes.TubePassThrough &&
                                                        bo.Niv == DstvNiv.BACK_WEB &&
                                                        profile.Type == SectionType.M &&
                                                        hole.Geometry == PartHoleGeometry.Circle)
                                                    {
                                                        BoEntity secondBo = bo.Clone() as BoEntity;
                                                        bo.Niv = DstvNiv.WEB;
                                                        dstv.HoleCollection.Add(secondBo);
                                                    }
                                                }
                                                else
                                                {
                                                    // Point holes write nothing when pointing is
                                                    // disabled; otherwise the choice between a KO
                                                    // contour point and a pointing BO entry comes from
                                                    // the options.
                                                    if (options.Toolings.Holes.PointingEnabled)
                                                    {
                                                        if (options.Toolings.Holes.PointingAsScribing)
                                                        {
                                                            // A scribing point is a single KO point with radius
                                                            // 0, neither start nor end of a contour; the block
                                                            // option chooses between KO and PU blocks.
                                                            KoEntity ko = new KoEntity(dstv)
                                                            {
                                                                Niv = GetDstvFace(partPlane),
                                                                X = points[0].X,
                                                                Y = points[0].Y,
                                                                R = 0,
                                                                Typ = DstvContourType.UNKNOW,
                                                                Ref = GetHoleRef(hole),
                                                                Start = false,
                                                                Fin = false,
                                                                Block = options.Toolings.Holes.PointingScribingUseBlockKO ? DstvKoType.KO : DstvKoType.PU, // want to be usable to print something on the beam
                                                            };

                                                            dstv.KoCollection.Add(ko);
                                                        }
                                                        else
                                                        {
                                                            // A pointing BO entry keeps only the hole's face,
                                                            // position, reference and diameter; depth, slot
                                                            // data, sizes and angle are all zero.
                                                            BoEntity bo = new BoEntity(dstv)
                                                            {
                                                                Niv = GetDstvFace(partPlane),
                                                                X = points[0].X,
                                                                Y = points[0].Y,
                                                                Ref = GetHoleRef(hole),
                                                                Typ = DstvHoleType.POINTING,
                                                                D = hole.Diameter,
                                                                T = 0,
                                                                Slot = DstvSlotType.UNKNOW,
                                                                B = 0,
                                                                H = 0,
                                                                W = 0,
                                                                WriteAllColumns = options.Toolings.Holes.WriteAllColumns
                                                            };

                                                            dstv.HoleCollection.Add(bo);

                                                        }
                                                    }
                                                }
                                               
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
                // As in WriteMarkings, true means no exception occurred, not that any hole was
                // written.
                return true;
            }
            catch { }
            return false;
        }
    }
}
