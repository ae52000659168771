/*
 * Builds the geometry needed to place a marking on one face of a part. Initialize runs fixed
 * steps: it derives a direction, step vector and in-plane angle from the segment and face normal,
 * extrudes the face into a slab solid, trims a copy of that slab to an optional 2D box, and
 * gathers the part's hole and marking solids on the same plane. It then calls CreateMarkingSolid
 * and CollectMarkingPoints. Each step reads fields written by the one before it, and most failures
 * are swallowed, leaving fields null or untrimmed rather than throwing.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using Plane = devDept.Geometry.Plane;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess
    {
        internal partial class ComputeOtherPartMarkingProcess : IDisposable
        {
            #region Methods

            /// <summary>
            /// The call order matters: ExtrudeFaceSolid needs faceNormal from ComputeOrientation,
            /// TrimToBounds needs baseSolid, and the last two steps run after the slab and tooling
            /// solids exist. A null bbx2D means no trimming; maxDistance goes only to
            /// CollectMarkingPoints, and the marking height is always Param.DefaultMarkingHeight.
            /// </summary>
            internal void Initialize(BoundingBox2D bbx2D = null, Double maxDistance = 100,
                Boolean orientMarking = true, Design viewport = null)
            {
                this.ComputeOrientation(orientMarking);
                this.ExtrudeFaceSolid();
                this.TrimToBounds(bbx2D);
                this.CollectToolingSolids();
                this.CreateMarkingSolid(new Double?(Param.DefaultMarkingHeight), viewport);
                this.CollectMarkingPoints(maxDistance);
            }

            /// <summary>
            /// Sets StartPoint, Direction, Step, faceNormal and angle from the segment, the
            /// coordinate system and the face; StartPoint and faceNormal are clones, so later edits
            /// do not touch the segment or face.
            /// </summary>
            private void ComputeOrientation(Boolean orientMarking = true)
            {
                this.StartPoint = (Point3D)this.segment.MidPoint.Clone();
                this.Direction = this.coordinateSystem.AxisX;
                this.faceNormal = (Vector3D)this.face.Normal.Clone();
                // Step lies in the face, perpendicular to Direction. When the face normal is
                // parallel to the local X axis the cross product is zero, so Direction switches to
                // local Z; for example, a normal of +X with Z as the new Direction gives Step = X
                // × Z = −Y.
                this.Step = Vector3D.Cross(this.faceNormal, this.Direction);
                if (this.Step.IsZero)
                {
                    this.Direction = this.coordinateSystem.AxisZ;
                    this.Step = Vector3D.Cross(this.faceNormal, this.Direction);
                }

                // A missing or degenerate segment leaves the angle at zero, so the marking stays
                // aligned with world X.
                this.angle = 0;
                if (this.segment != null && !(this.segment.IsDegenerated()))
                {
                    this.segmentDirection = (Vector3D)this.segment.Direction.Clone();
                    this.segmentDirection.Normalize();
                    // The signed angle from world X to the segment direction is measured about the
                    // face normal, then folded into the range (−π/2, π/2]. For example, 3π/4
                    // becomes −π/4, and exactly −π/2 becomes π/2, so a segment and its reverse
                    // give the same angle.
                    this.angle = Vector3D.SignedAngleBetween(Vector3D.AxisX, this.segmentDirection, this.faceNormal);
                    if (this.angle <= -Math.PI / 2)
                    {
                        this.angle += Math.PI;
                    }

                    if (this.angle > Math.PI / 2)
                    {
                        this.angle -= Math.PI;
                    }
                }
            }

            /// <summary>
            /// Leaves baseSolid null when the face has no outline curves or when the extrusion
            /// throws. TrimToBounds then returns without setting cutSolid.
            /// </summary>
            private void ExtrudeFaceSolid()
            {
                try
                {
                    this.baseSolid = null;
                    if(this.face == null || this.face.Outline == null ||
                       this.face.Outline.Curves == null || this.face.Outline.Curves.Count <= 0)
                    {
                        return;
                    }

                    // The slab goes 10 units into the part, against the face normal. Only the
                    // first solid the conversion returns is kept.
                    PrimitiveSolid extrudedSolid = new ExtrudedSolid(this.face, -1 * this.faceNormal * 10);

                    List<Solid> transfo = extrudedSolid.GetSolids3D(LocalSettings.GraphicOptions.Tolerance);

                    if(transfo != null && transfo.Count > 0)
                    {
                        this.baseSolid = transfo[0];
                    }
                }
                catch
                {
                    // Ignored
                }
            }

            /// <summary>
            /// Produces cutSolid from baseSolid. With no box, it is an untrimmed copy. With a box
            /// of zero, negative or NaN width or height, it is null. Otherwise it is cut by pairs
            /// of opposite-facing planes at the box limits. Each cut works on a clone and replaces
            /// cutSolid only when CutBy reports Success, so a failed or throwing cut keeps the
            /// previous result.
            /// </summary>
            private void TrimToBounds(BoundingBox2D bbx = null)
            {
                try
                {
                    if(this.baseSolid == null)
                    {
                        return;
                    }

                    if(bbx == null)
                    {
                        this.cutSolid = (Solid)this.baseSolid.Clone();
                        return;
                    }

                    this.cutSolid = null;
                    // Writing the test as !(x > 0) also rejects NaN sizes, which a plain x <= 0
                    // check would let through.
                    if(!(bbx.Width > 0) || !(bbx.Height > 0))
                    {
                        return;
                    }

                    try
                    {
                        this.cutSolid = (Solid)this.baseSolid.Clone();
                        Solid tmp = (Solid)this.cutSolid.Clone();
                        Plane plane = new Plane(new devDept.Geometry.Point3D(bbx.Min.X, 0, 0), -1.0 * devDept.Geometry.Vector3D.AxisX);
                        if(tmp.CutBy(plane) == booleanFailureType.Success)
                        {
                            this.cutSolid = (Solid)tmp.Clone();
                        }
                    }
                    catch
                    {
                        // Ignored
                    }

                    try
                    {
                        // When the Min.X cut failed, cutSolid still holds the untrimmed copy of
                        // baseSolid, so the remaining cuts start from it.
                        Solid tmp = (Solid)this.cutSolid.Clone();
                        Plane plane = new Plane(new devDept.Geometry.Point3D(bbx.Max.X, 0, 0), devDept.Geometry.Vector3D.AxisX);
                        if(tmp.CutBy(plane) == booleanFailureType.Success)
                        {
                            this.cutSolid = (Solid)tmp.Clone();
                        }
                    }
                    catch
                    {
                        // Ignored
                    }

                    // The box's X range always maps to world X. Its second coordinate maps to
                    // world Y for Y planes and to world Z for Z planes. Any other plane value gets
                    // only the two X cuts.
                    switch(this.MarkingPlane)
                    {
                        case PartPlane.YPlus:
                        case PartPlane.YMinus:
                            try
                            {
                                Solid tmp = (Solid)this.cutSolid.Clone();
                                Plane plane = new Plane(new devDept.Geometry.Point3D(0, bbx.Max.Y, 0), devDept.Geometry.Vector3D.AxisY);
                                if(tmp.CutBy(plane) == booleanFailureType.Success)
                                {
                                    this.cutSolid = (Solid)tmp.Clone();
                                }
                            }
                            catch
                            {
                                // Ignored
                            }

                            try
                            {
                                Solid tmp = (Solid)this.cutSolid.Clone();
                                Plane plane = new Plane(new devDept.Geometry.Point3D(0, bbx.Min.Y, 0), -1.0 * devDept.Geometry.Vector3D.AxisY);
                                if(tmp.CutBy(plane) == booleanFailureType.Success)
                                {
                                    this.cutSolid = (Solid)tmp.Clone();
                                }
                            }
                            catch
                            {
                                // Ignored
                            }
                            break;

                        case PartPlane.ZMinus:
                        case PartPlane.ZPlus:
                            try
                            {
                                Solid tmp = (Solid)this.cutSolid.Clone();
                                // For Z planes, bbx.Max.Y and bbx.Min.Y are used as Z coordinates,
                                // because the 2D box's second axis is world Z there.
                                Plane plane = new Plane(new devDept.Geometry.Point3D(0, 0, bbx.Max.Y), devDept.Geometry.Vector3D.AxisZ);
                                if(tmp.CutBy(plane) == booleanFailureType.Success)
                                {
                                    this.cutSolid = (Solid)tmp.Clone();
                                }
                            }
                            catch
                            {
                                // Ignored
                            }

                            try
                            {
                                Solid tmp = (Solid)this.cutSolid.Clone();
                                Plane plane = new Plane(new devDept.Geometry.Point3D(0, 0, bbx.Min.Y), -1.0 * devDept.Geometry.Vector3D.AxisZ);
                                if(tmp.CutBy(plane) == booleanFailureType.Success)
                                {
                                    this.cutSolid = (Solid)tmp.Clone();
                                }
                            }
                            catch
                            {
                                // Ignored
                            }
                            break;
                        default:

                            break;
                    }
                }
                catch
                {
                    // Ignored
                }
            }

            /// <summary>
            /// Fills the solids list with the part's hole and marking solids whose plane equals
            /// MarkingPlane. The list is created only when the part has toolings, so with none it
            /// keeps its earlier value. An exception stops collection and keeps whatever was added
            /// so far.
            /// </summary>
            private void CollectToolingSolids()
            {
                PartDeformation tdf = null;

                try
                {
                    if(this.PartItem == null || this.PartItem.GetToolings() == null ||
                       this.PartItem.GetToolings().Count <= 0)
                    {
                        return;
                    }

                    this.solids = new List<Solid>();
                    // The deformed state decides the flag passed to GetSolids: true only when a
                    // state exists and it is Flat.
                    tdf = this.PartItem.GetDeformedState();

                    if(this.PartItem.GetToolings().Holes != null && this.PartItem.GetToolings().Holes.Count > 0)
                    {
                        foreach(PartHole h in this.PartItem.GetToolings().Holes)
                        {
                            // Holes without reference points are skipped along with holes on other
                            // planes, since RefPoints carries the plane.
                            if(h.RefPoints == null || h.RefPoints.Plane != this.MarkingPlane)
                            {
                                continue;
                            }

                            List<SolidData> sl = h.GetSolids(PrecisionType.Perfect,
                                tdf != null && tdf.State == PartDeformationState.Flat);
                            if(sl == null || sl.Count <= 0)
                            {
                                continue;
                            }

                            foreach(SolidData sd in sl)
                            {
                                // Every 3D solid converted from each hole's solid data is added as
                                // is.
                                foreach(Solid so in sd.Solid.GetSolids3D(LocalSettings.GraphicOptions.Tolerance))
                                {
                                    this.solids.Add(so);
                                }
                            }
                        }
                    }

                    // Returning here keeps the hole solids already gathered; it only skips the
                    // marking pass.
                    if(this.PartItem.GetToolings().Markings == null || this.PartItem.GetToolings().Markings.Count <= 0)
                    {
                        return;
                    }

                    // The temporary Design gives GetPath an environment to work in, and the using
                    // block disposes it after all markings are processed.
                    using(Design design = ValvoNia.Cad.Graphics.EyeshotHelper.Build3DEnvironment())
                    {
                        foreach(PartMarking pm in this.PartItem.GetToolings().Markings)
                        {
                            if(pm.Plane != this.MarkingPlane)
                            {
                                continue;
                            }

                            List<SolidData> sl = pm.GetSolids(PrecisionType.Perfect,
                                tdf != null && tdf.State == PartDeformationState.Flat);

                            if(sl == null || sl.Count <= 0)
                            {
                                continue;
                            }

                            foreach(SolidData sd in sl)
                            {
                                CompositeCurve path = sd.Solid.GetPath(LocalSettings.GraphicOptions.Tolerance, design);
                                devDept.Geometry.Vector3D extr = sd.Solid.GetExtrusion();
                                // After normalizing, each marking is rebuilt as a solid one unit
                                // deep along its own extrusion direction, whatever depth the
                                // original extrusion had. Null results are dropped.
                                extr.Normalize();

                                Solid so = ValvoNia.Cad.Graphics.EyeshotHelper.GetExtrudedSolid(path, extr * 1, LocalSettings.GraphicOptions.Tolerance);
                                if(so != null)
                                {
                                    this.solids.Add(so);
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Ignored
                }
            }
            #endregion
        }
    }
}
