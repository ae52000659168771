/*
 * Rotates or mirrors a part's profile to a new machining orientation and works out which parts of
 * a plane's section axes show as hidden lines. Rotate clears the part's transformations, adds one
 * rotation or symmetry (plus an offset for plate sections), applies them, then moves back-web
 * tooling onto the front web. It then hands back, through its out parameter, the inverse of the
 * first contour's transformations. GetHiddenLines intersects axis lines from the profile with each
 * contour on a plane and keeps the spans between intersection points that are not contour edges.
 */
using devDept.Eyeshot.Entities;

using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable, IDisposable, ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<PartToolingsView, PartToolingView>
    {


        #region Private

        #endregion Private

        #region Public

        #region Methods

    
        /// <summary>
        /// <para>Apply the cam3D to the tool by the number of rotation</para>
        /// </summary>
        /// <returns></returns>
        public bool Rotate(RotationType rotationType, out Transformation3D transformation, bool applyTransformation = true)
        {
            // Width and thickness are read only on the rotating path; they stay zero otherwise and
            // are used later for the plate offsets and the through-hole depth test.
            double profileWidth = 0, profileThickness = 0;
            Cam3DItemOffset offset = null;
            Geometry.Array.Matrix inverseMatrix = null;

            //1.If the profile is not a plate, the profile is rotated
            transformation = new Identity3D();
            PartProfileItem partProfileItem = GetPartProfileItem() as PartProfileItem;
            Profile profile = GetProfile();

            // The method returns true only when the rotation is not None, a part profile item
            // exists and its profile type is not Plate; every other case falls through to false
            // with nothing changed.
            if (rotationType != RotationType.None)
            {
                if (partProfileItem != null)
                {
                    if (partProfileItem.ProfileType != ProfileType.Plate)
                    {
                        double profileLength = partProfileItem.Length;
            
                        profileWidth = partProfileItem.Width;
                        profileThickness = partProfileItem.Thickness;
            
                        //Clears all Transformations
                        ClearAllTransformations();
            
                        // The X and Y 90° cases add only a rotation. The 180° cases use a mirror
                        // symmetry, and the Z 90° cases add a rotation; each of these also builds
                        // an offset from the profile length or width.
                        switch (rotationType)
                        {
                            case RotationType.RotationX90Positive:
                            case RotationType.RotationX90Negative:
                            
                                AddRotation(new Cam3DItemRotation(rotationType));
                                
                                break;
                            case RotationType.RotationX180Positive:
                            
                                AddSymmetry(new Cam3DItemSymmetry(SymmetryType.SymmetryX));
                                
                                // The offset is only stored here; it is added below only when the
                                // section type is Plate.
                                offset = new Cam3DItemOffset(new Vector3D(x: 0, y: profileWidth, z: 0));
                                
                                break;
                            case RotationType.RotationY90Positive:
                            case RotationType.RotationY90Negative:
                                
                                AddRotation(new Cam3DItemRotation(rotationType));
                                
                                break;
                            case RotationType.RotationY180Positive:
                                
                                AddSymmetry(new Cam3DItemSymmetry(SymmetryType.SymmetryY));
                                
                                offset = new Cam3DItemOffset(new Vector3D(x: profileLength, y: 0, z: 0));
                                
                                break;
                            case RotationType.RotationZ180Positive:
                                
                                AddSymmetry(new Cam3DItemSymmetry(SymmetryType.SymmetryXY));
                                
                                offset = new Cam3DItemOffset(new Vector3D(x: profileLength, y: profileWidth, z: 0));
                                
                                break;
                            case RotationType.RotationZ90Positive:
                                
                                AddRotation(new Cam3DItemRotation(rotationType));
                                offset = new Cam3DItemOffset(new Vector3D(x: profileWidth, y: 0, z: 0));
                                
                                break;
                            case RotationType.RotationZ90Negative:
                                
                                AddRotation(new Cam3DItemRotation(rotationType));
                                // For a profile 1000 long, this builds an offset of (0, 1000, 0).
                                offset = new Cam3DItemOffset(new Vector3D(x: 0, y: profileLength, z: 0));
                                
                                break;
                        }
            
                        if (profile.Type == SectionType.Plate && offset != null)
                            AddOffset(offset);
            
                        // The rotation or symmetry and any offset added above are applied through
                        // ApplyAllTransformations.
                        ApplyAllTransformations();

                        // Only sections other than M, C and FB have their back-web tooling moved
                        // to the front web.
                        if (profile.Type != SectionType.M && profile.Type != SectionType.C && profile.Type != SectionType.FB)
                        {
                            // The result decides whether back-web contours may be moved below.
                            var webContour = GetToolings().Where(x => x.ToolingType == ToolingType.Contour && x.Plane == PartPlane.FrontWeb).ToList();

                            // Check whether there is a front side cutting path
                            bool isWebFront = webContour?.Count > 0;
                  
                            // Check whether there is an arc on the back cutting path
                            foreach (PartTooling p in GetToolings())
                            {
                                // 1. If tooling corresponds to PlaneBackWeb, change it to PlaneFrontWeb
                                if (p.Plane == PartPlane.BackWeb)
                                {
                                    // A back-web contour is moved only when no front-web contour
                                    // exists, so an existing front contour keeps the front web to
                                    // itself.
                                    if (p.ToolingType == ToolingType.Contour) // 코뮤어 치수 수정
                                    {
                                        if (!isWebFront)
                                        {
                                            // Each arc in the path is reversed before the plane
                                            // changes, and the same is done for lead cuts below.
                                            if (p.Path3D.ContainArcs())
                                                foreach (Arc3D arc in p.Path3D.Curves.Where(c => c.CurveType == Geometry.CurveType.Arc))
                                                    arc.Reverse();

                                            p.Plane = PartPlane.FrontWeb;
                                        }
                                    }
                                    else if (p.ToolingType == ToolingType.Leadcut)
                                    {
                                        if (p.Path3D.ContainArcs())
                                            foreach (Arc3D arc in p.Path3D.Curves.Where(c => c.CurveType == Geometry.CurveType.Arc))
                                                arc.Reverse();

                                        p.Plane = PartPlane.FrontWeb;
                                    }
                                    else if (p.ToolingType == ToolingType.Hole) // 홀의 각도 수정
                                    {
                                        var hole = p as PartHole;

                                        // Holes processed as Pointing keep their plane and angle.
                                        if (!hole.Process.Equals(PartHoleProcess.Pointing))
                                        {
                                            // Only holes whose depth matches the thickness, or is
                                            // zero, within 0.0001 are moved and have their angle
                                            // negated. For thickness 10, a depth of 10 or 0
                                            // qualifies, but 5 does not.
                                            if (Math.Abs(hole.Depth - profileThickness) < 0.0001 || Math.Abs(hole.Depth) < 0.0001)
                                            {
                                                p.Plane = PartPlane.FrontWeb;

                                                hole.Angle *= -1;
                                            }
                                        }
                                    }
                                    else if (p.ToolingType == ToolingType.Fold)
                                    {
                                        // A fold is always moved to the front web, and its angle
                                        // is negated like a hole's.
                                        p.Plane = PartPlane.FrontWeb;

                                        ((PartFold)p).Angle *= -1;
                                    }
                                }
                            }
                        }
            
                        //Finds the stopper of parttooling
                        PartTooling partStopper = GetToolings()
                            ?.Where(t => t.ToolingType == ToolingType.Contour)
                            .FirstOrDefault() as PartTooling;
            
                        // The first contour found stands as the stopper. The out transformation
                        // becomes the inverse of its accumulated transformations, after which the
                        // profile dimensions are updated.
                        if (partStopper is PartContour contour)
                        {
                            transformation = contour.GetAllTransformations();
                            // Inverse writes its result into inverseMatrix, which is then wrapped
                            // in a new Transformation3D and replaces the value returned to the
                            // caller.
                            transformation.Matrix.Inverse(out inverseMatrix);
                            transformation = new Transformation3D(inverseMatrix);
                            UpdatePartProfileDimensions();
                        }
            
                        // Modified to lose matrix after rotation
                        if (profile.Type == SectionType.Plate)
                        {
                            // For plate sections the applied transformations are cleared again and
                            // replaced by a plain offset per rotation. The returned matrix is
                            // multiplied on the right by a further translation for the same case.
                            ClearAllTransformations();
            
                            switch (rotationType)
                            {
                                case RotationType.RotationX180Positive:
                                    // For width 200 and thickness 10, the part is offset by (0,
                                    // -200, -10) and the returned matrix gets a translation of (0,
                                    // -400, 0).
                                    AddOffset(new Vector3D(x: 0, y: -1 * profileWidth, z: -1 * profileThickness));
                                    transformation.Matrix = transformation.Matrix * new Cam3DItemOffset(new Vector3D(x: 0, y: -2 * profileWidth, z: 0)).GetTransformation().Matrix;
                                    break;
                                case RotationType.RotationY180Positive:
                                    // For length 1000, width 200 and thickness 10, the part is
                                    // offset by (-1000, -200, -10) and the returned matrix gets
                                    // (-1000, 0, 0).
                                    AddOffset(new Vector3D(x: -1 * profileLength, y: -1 * profileWidth, z: -1 * profileThickness));
                                    transformation.Matrix = transformation.Matrix * new Cam3DItemOffset(new Vector3D(x: -1 * profileLength, y: 0, z: 0)).GetTransformation().Matrix;
                                    break;
                                case RotationType.RotationZ180Positive:
                                    AddOffset(new Vector3D(x: -1 * profileLength, y: -1 * profileWidth, z: 0));
                                    transformation.Matrix = transformation.Matrix * new Cam3DItemOffset(new Vector3D(x: -1 * profileLength, y: -2 * profileWidth, z: 0)).GetTransformation().Matrix;
                                    break;
                                // The Z 90° cases use the same part offset, but the translation
                                // appended to the returned matrix differs. For width 200 this case
                                // appends (-200, 200, 0), while the negative case below with
                                // length 1000 appends (1000, -1000, 0).
                                case RotationType.RotationZ90Positive:
                                    AddOffset(new Vector3D(x: 0, y: -1 * profileLength, z: -1 * profileThickness));
                                    transformation.Matrix = transformation.Matrix * new Cam3DItemOffset(new Vector3D(x: -profileWidth, y: profileWidth, z: 0)).GetTransformation().Matrix;
                                    break;
                                case RotationType.RotationZ90Negative:
                                    AddOffset(new Vector3D(x: 0, y: -1 * profileLength, z: -1 * profileThickness));
                                    transformation.Matrix = transformation.Matrix * new Cam3DItemOffset(new Vector3D(x: profileLength, y: -profileLength, z: 0)).GetTransformation().Matrix;
                                    break;
                            }
                        }

                        // When applyTransformation is true, the 90° X and Y rotations also swap
                        // two cross-section dimensions of the profile, since those rotations
                        // exchange its height and width directions.
                        if (applyTransformation)
                        {
                            if(rotationType == RotationType.RotationX90Positive || rotationType == RotationType.RotationX90Negative 
                            || rotationType == RotationType.RotationY90Positive || rotationType == RotationType.RotationY90Negative)
                            {
                                // A profile used by more than one part is cloned before the swap.
                                // The clone is added to the base data and the profile item is
                                // pointed at its Id, so the other parts keep the original
                                // dimensions.
                                if (profile.GetParts().Count > 1)
                                {
                                    Profile newProfile = profile.Clone() as Profile;
                                    this.ItemCam3D.BaseData.Profiles.Add(newProfile);
                                    this.GetProfileItem().ProfileId = newProfile.Id;
                                    profile = newProfile;
                                }
                    
                                // L and M sections swap H and B. FB sections swap H and A instead,
                                // and other section types are left unchanged.
                                if(profile.Type == SectionType.L)
                                {
                                    L_Profile L_Profile = profile as L_Profile;
                                    double B = L_Profile.H;
                                    L_Profile.H = L_Profile.B;
                                    L_Profile.B = B;
                                }
                                else if(profile.Type == SectionType.M)
                                {
                                    M_Profile L_Profile = profile as M_Profile;
                                    double B = L_Profile.H;
                                    L_Profile.H = L_Profile.B;
                                    L_Profile.B = B;
                                }
                                else if(profile.Type == SectionType.FB)
                                {
                                    FB_Profile FB_Profile = profile as FB_Profile;
                                    double B = FB_Profile.H;
                                    FB_Profile.H = FB_Profile.A;
                                    FB_Profile.A = B;
                                }
                            }
                        }

                        return true;
                    }
                }
            }

            return false;
        }

        
        /// <summary>
        /// <para>Consider hidden line for each planes and Get all profile dimensions and toolings of current part</para>
        /// </summary>
        /// <returns></returns>
        public List<Tuple<LineType, Segment3D>> GetHiddenLines(PartPlane plane)
        {
            // The method returns null, not an empty list, when the profile gives no hidden-line
            // axes for the plane.
            List<Tuple<LineType, Segment3D>> hiddenLines = null;

            // Each axis tuple holds the line type, then the Y and Z at which a hidden line runs
            // along X.
            List<Tuple<LineType, double, double>> hiddenLinesAxis = GetProfile().GetHiddenLinesAxis(plane);

            if (hiddenLinesAxis != null)
            {
                hiddenLines = new List<Tuple<LineType, Segment3D>>();

                // Only contours on the requested plane are checked, and each one is turned into a
                // composite curve for intersection.
                foreach (PartContour contour in this.GetToolings().Contours)
                {
                    if (contour.Plane == plane)
                    {
                        CompositeCurve compositeCurve = contour.Path3D.ToCompositeCurve();

                        foreach (Tuple<LineType, double, double> axis in hiddenLinesAxis)
                        {
                            #region Hidden Lines

                            // A line from X -99999 to 99999 at the axis Y and Z cuts every contour
                            // within that range. Each pair of its intersection points bounds a
                            // span of material.
                            Line line = new Line(x1: -99999, y1: axis.Item2, z1: axis.Item3, x2: 99999, y2: axis.Item2, z2: axis.Item3);

                            List<devDept.Geometry.Point3D> pts = compositeCurve.IntersectWith(line, 0, true)?.ToList();

                            // When the exact axis misses the contour, it is tried once more with Y
                            // and Z rounded to 2 decimals, so values such as 12.3449 become 12.34
                            // and can meet a contour drawn at that precision.
                            if (pts == null || pts.Count == 0) // Intersection Failed
                            {
                                //Fit Axis Value to Contour
                                line = new Line(x1: -99999, y1: Math.Round(axis.Item2, 2), z1: Math.Round(axis.Item3, 2), x2: 99999, y2: Math.Round(axis.Item2, 2), z2: Math.Round(axis.Item3, 2));

                                pts = compositeCurve.IntersectWith(line, 0, true)?.ToList();
                            }

                            if (pts != null)
                            {
                                // After sorting by X, points are taken two at a time as the start
                                // and end of a candidate span.
                                pts = pts.OrderBy(p => p.X).ToList();

                                bool checkContain = false;

                                // With an odd count the last point is not used as a span start;
                                // the case where an edge comes just before it is handled inside.
                                for (int i = 0; i < pts.Count - 1; i += 2)
                                {
                                    // After a span that turned out to be a contour edge, stepping
                                    // back one makes the next span start at that edge's second
                                    // point. For points A, B, C, D where A–B is an edge, the next
                                    // span is B–C rather than C–D.
                                    if (checkContain)
                                    {
                                        i--;
                                        checkContain = false;
                                    }

                                    Segment3D segment = new Segment3D(new Point3D(pts[i].X, pts[i].Y, pts[i].Z),
                                        new Point3D(pts[i + 1].X, pts[i + 1].Y, pts[i + 1].Z));

                                    // A span counts as a contour edge when both of its ends match
                                    // the start or end points of one curve in the path. That span
                                    // is not added, because it is drawn by the contour itself.
                                    for (int j = 0; j < contour.Path3D.Curves.Count; j++)
                                    {
                                        if ((contour.Path3D.Curves[j].StartPoint == segment.StartPoint || contour.Path3D.Curves[j].EndPoint == segment.StartPoint) &&
                                            (contour.Path3D.Curves[j].StartPoint == segment.EndPoint || contour.Path3D.Curves[j].EndPoint == segment.EndPoint))
                                        {
                                            checkContain = true;

                                            // When this edge is followed by only one more point,
                                            // the remaining span is the edge's second point to the
                                            // last point. It is added here because the loop ends
                                            // before stepping back to it.
                                            if (i + 2 == pts.Count - 1)
                                            {
                                                segment = new Segment3D(new Point3D(pts[i + 1].X, pts[i + 1].Y, pts[i + 1].Z),
                                                    new Point3D(pts[i + 2].X, pts[i + 2].Y, pts[i + 2].Z));

                                                hiddenLines.Add(new Tuple<LineType, Segment3D>(axis.Item1, segment));
                                            }

                                            break;
                                        }
                                    }

                                    // Only spans that do not coincide with a contour curve are
                                    // added, each tagged with the axis's line type.
                                    if (checkContain == false)
                                        hiddenLines.Add(new Tuple<LineType, Segment3D>(axis.Item1, segment));
                                }
                            }

                            #endregion
                        }
                    }
                }
            }
            // The list may be empty when no contour lies on the plane or no axis meets a contour.
            return hiddenLines;
        }



        #endregion Methods

        #endregion Public

    }
}
