/*
 * Turns a parsed CNC part buffer into Cam3D domain objects. ReadPart is the entry point: it
 * registers the project, drawing, assembly and part names in the project structure. It then builds
 * the cross-section profile and the part's profile item, and fills the part with toolings: breaks,
 * markings, holes, scribings, tool paths, contours and chamfers. Lengths are converted to metric
 * with the buffer's unit of measure, or the profile's own unit for section sizes. ReadCurves is
 * shared by scribings, tool paths and contours to turn buffer curves into 3D curves on the part
 * plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    public static class DomainReader
    {
        /// <summary>
        /// Every entry is optional: a name that is null or whitespace adds nothing. A blank Part
        /// name also skips the material, profile and all toolings, because they hang off the Part
        /// object.
        /// </summary>
        internal static void ReadPart(_CncPart buffer, Cam3D cam3D)
        {
            // The buffer's unit, as a domain unit, is stored on the profile later so the profile
            // keeps its source unit even though its sizes are converted to metric.
            var unite = buffer.UOM.ToUnit();

            if (!string.IsNullOrWhiteSpace(buffer.Project))
            {
                var project = new Project(buffer.Project);
                cam3D.ProjectStructure.Projects.Add(project);

            }

            if (!string.IsNullOrWhiteSpace(buffer.Drawing))
            {
                var drawing = new Drawing(buffer.Drawing );
                cam3D.ProjectStructure.Drawings.Add(drawing);

            }

            if (!string.IsNullOrWhiteSpace(buffer.Assembly))
            {
                var assembly = new Assembly(buffer.Assembly );
                cam3D.ProjectStructure.Assemblies.Add(assembly);
            }

            if (!string.IsNullOrWhiteSpace(buffer.Part))
            {
                var part = new Part(buffer.Part );

                // The buffer's comments are shifted down by one slot: buffer Comment1 becomes the
                // part Description, Comment2 becomes Comment1, and so on up to Comment5 becoming
                // Comment4.
                part.Comment3 = buffer.Comment4;
                part.Comment1 = buffer.Comment2; 
                part.Comment4 = buffer.Comment5;
                part.Description = buffer.Comment1;
                part.Comment2 = buffer.Comment3; 

                cam3D.ProjectStructure.Parts.Add(part);

                if (!string.IsNullOrWhiteSpace(buffer.Grade))
                {
                    // A new Material is created and added for each part with a grade; the part
                    // links to it by Id rather than holding the object.
                    var material = new Material(buffer.Grade );
                    cam3D.BaseData.Materials.Add(material);

                    part.MaterialId = material.Id;
                }

                // ReadProfiles also replaces the whole BaseData.Profiles collection, so it must
                // run before anything else reads that collection.
                var profile = ReadProfiles(buffer, cam3D);
                if (profile != null)
                {
                    profile.Unit = unite;
                }

                if (buffer.Profile != null)
                {
                    // The profile item links the part to its profile by Id, and records whether
                    // the section is a plate (DSTV code B) or is treated as a beam (every other
                    // code).
                    var profileitem = new PartProfileItem();
                    profileitem.ProfileId = profile.Id;

                    if (buffer.Profile.DSTVProgarlaVel == DstvProgarlaVel.B)
                    {
                        profileitem.ProfileType = ProfileType.Plate;
                    }
                    else
                    {
                        profileitem.ProfileType = ProfileType.Beam;
                    }

                    cam3D.ProfileItems.PartProfileItems.Add(profileitem);


                    part.ProfileItemId = profileitem.Id;
                    // Length and width are converted with their own units and rounded to two
                    // decimals, e.g. 1234.567 becomes 1234.57.
                    profileitem.Length = ValvoNia.Base.Tools.Math.Round(buffer.Length.ToMetric(buffer.Length.UOM), 2, false);
                    profileitem.Width = ValvoNia.Base.Tools.Math.Round(buffer.Width.ToMetric(buffer.Width.UOM), 2, false);
                }

              

                // Order matters for ReadBreaks: it merges web cuts into flange breaks already on
                // the part, so the part should carry no breaks from elsewhere before this call.
                // The other readers only add toolings.
                ReadBreaks(buffer, part);
                ReadMarkings(buffer, part);
                ReadHoles(buffer, part);
                ReadScribings(buffer, part);
                ReadToolPaths(buffer, part);
                ReadContours(buffer, part);
            }
        }


        /// <summary>
        /// Each buffer curve is converted in path order and appended to the target path; a null
        /// target path reads the curves but keeps none.
        /// </summary>
        private static void ReadCurves(PartPlane plane, _CncPath buffer, Path3D   curves, UOM uom)
        {
            ICurve3D curve = null;
            foreach (var cncCurve in buffer)
            {
                Point3D start = null;
                Point3D end = null;

                // Both ends are needed: if either Start or End is missing, both stay null and the
                // segment or arc is built from null points.
                if (cncCurve.Start != null
                 && cncCurve.End != null)
                {
                    start = cncCurve.Start.ToPoint3D(uom);
                    end = cncCurve.End.ToPoint3D(uom);
                }

                switch (cncCurve.CurveType)
                {
                    case global::ValvoNia.Cad.Geometry.CurveType.Segment:
                        curve = new Segment3D(start, end);
                        break;
                    case global::ValvoNia.Cad.Geometry.CurveType.Arc:
                        var center = ((_CncArc)cncCurve).Center.ToPoint3D(uom);
                        // The arc is built in the geometric plane of the part face, so the arc's
                        // sense follows that face's orientation.
                        var arc = new Arc3D(plane.GetPlane(), center, start, end, 0.1);
                        curve = arc;
                        break;
                    case global::ValvoNia.Cad.Geometry.CurveType.Circle:
                        var circle = (_CncCircle)cncCurve;
                        // A full circle needs no start or end, only centre and radius; the radius
                        // is used as given, without unit conversion.
                        curve = new Circle3D(circle.Center.ToPoint3D(uom), circle.Radius );
                        break;
                }

                if (curve != null)
                {
                    curves?.Curves.Add(curve);
                }
            }
        }

        /// <summary>
        /// Maps the DSTV section code to a builder method; a code with no case leaves the profile
        /// null, and nothing is added to the collection.
        /// </summary>
        internal static ValvoNia.Cad.Cam3D.BaseData.Profile ReadProfiles(_CncPart buffer, Cam3D cam3D)
        {
            Profile profile = null;
            // The collection is always replaced, even when the buffer has no profile, so profiles
            // from an earlier read are dropped.
            cam3D.BaseData.Profiles = new Profiles();

            if (buffer.Profile != null)
            {
                switch (buffer.Profile.DSTVProgarlaVel)
                {
                    case DstvProgarlaVel.I:
                        profile = I(buffer);
                        break;
                    case DstvProgarlaVel.L:
                        profile = L(buffer);
                        break;
                    case DstvProgarlaVel.U:
                        profile = U(buffer);
                        break;
                    case DstvProgarlaVel.RU:
                        profile = RU(buffer);

                        break;
                    case DstvProgarlaVel.M:
                        profile = M(buffer);

                        break;
                    case DstvProgarlaVel.RO:
                        profile = RO(buffer);

                        break;
                    case DstvProgarlaVel.B:
                        profile = Plate(buffer);

                        break;
                    case DstvProgarlaVel.C:
                        profile = C(buffer);

                        break;
                    case DstvProgarlaVel.T:
                        profile = T(buffer);
                        break;
                    case DstvProgarlaVel.SO:
                        profile = Unknown(buffer);
                        break;
                }

                if (profile != null)
                {
                    // The name and description are copied after the builder returns, because the
                    // builders may replace their first object with a more specific subtype.
                    profile.Name = buffer.Profile.Name;
                    profile.Description = buffer.Profile.Description;

                    cam3D.BaseData.Profiles.Add(profile);
                }
            }

            return profile;
        }

        private static ValvoNia.Cad.Cam3D.BaseData.Profile I(_CncPart buffer)
        {
            var profile = buffer.Profile;
            var ret = new ValvoNia.Cad.Cam3D.BaseData.I_Profile();

            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            ret.E = profile.FlangeThickness.ToMetric(buffer.GetProfileUOM());

            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());
            if (radius != 0)
            {
                // Every dimension is passed into the subtype's constructor because a new object
                // replaces the one already filled in.
                ret = new I1_Profile(ret.H, ret.B, ret.A, ret.E, radius);
            }

            double bottomFlange = profile.BottomFlangeWidth.ToMetric(buffer.GetProfileUOM());
            double flangeWidthGap = profile.FlangeWidthGap.ToMetric(buffer.GetProfileUOM()),
                bottomFlangeWidthGap = profile.BottomFlangeWidthGap.ToMetric(buffer.GetProfileUOM()),
                flangeThickness = profile.BottomFlangeThickness.ToMetric(buffer.GetProfileUOM());

            if (bottomFlange != 0 ||
                flangeThickness != 0 ||
                flangeWidthGap != 0 ||
                bottomFlangeWidthGap != 0)
            {
                // The I3 constructor takes no radius, so a radius read above is not carried into
                // an asymmetric section. The top flange width ret.B goes in fifth position, after
                // the bottom flange width.
                ret = new I3_Profile(ret.H,
                    bottomFlange,
                    ret.A,
                    ret.E,
                    ret.B,
                    flangeThickness,
                    bottomFlangeWidthGap,
                    flangeWidthGap);
            }

            return ret;
        }


        private static ValvoNia.Cad.Cam3D.BaseData.Profile U(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.U_Profile();
            var profile = buffer.Profile;

            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            ret.E = profile.FlangeThickness.ToMetric(buffer.GetProfileUOM());

            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());
            if (radius != 0)
            {
                ret = new U1_Profile(ret.H, ret.B, ret.A, ret.E, radius);
            }

            return ret;
        }

        /// <summary>
        /// An angle section reads height, flange width and thickness; a nonzero radius switches to
        /// L2. Its angle argument comes from the freshly created L_Profile, not from the buffer.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile L(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.L_Profile();
            var profile = buffer.Profile;

            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());

            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());
            if (radius != 0)
            {
                ret = new L2_Profile(ret.H, ret.B, ret.A, ret.Angle, radius);
            }

            return ret;
        }

        /// <summary>
        /// A rectangular hollow section is taken as is, with its radius copied even when zero and
        /// no subtype chosen.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            M(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.M_Profile();
            var profile = buffer.Profile;
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.R = profile.Radius.ToMetric(buffer.GetProfileUOM());

            return ret;
        }

        /// <summary>
        /// A round tube needs only wall thickness and outer diameter, held here in WebThickness and
        /// Height.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            RO(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.RO_Profile();
            var profile = buffer.Profile;
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());

            return ret;
        }

        /// <summary>
        /// A round bar keeps only its diameter, read from Height.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            RU(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.RU_Profile();
            var profile = buffer.Profile;
            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());

            return ret;
        }

        /// <summary>
        /// The shape depends on which sizes are positive. For example, height 200 and width 50 give
        /// a BF profile; height 200 and width 0 give a B profile with height and thickness; height
        /// 0 gives a Plate profile with thickness only, whatever the width.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            Plate(_CncPart buffer)
        {
            ValvoNia.Cad.Cam3D.BaseData.Profile ret = null;
            var profile = buffer.Profile;

            var height = profile.Height.ToMetric(buffer.GetProfileUOM());
            var width = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            var webThickness = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            // The web angle is a fixed value, not read from the buffer, and reaches only the BF
            // profile.
            var webAngle = 30.00;
            var flangeBorderHeight = profile.FlangeBorderHeight.ToMetric(buffer.GetProfileUOM());
            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());

            if (height > 0)
            {
                if (width > 0)
                {
                    ret = new BF_Profile(height, width, webThickness, radius, webAngle, flangeBorderHeight);
                }
                else
                {
                    ret = new B_Profile(height, webThickness);
                }
            }
            else
            {
                ret = new Plate_Profile(webThickness);
            }

            return ret;
        }

        /// <summary>
        /// A positive flange border height takes priority and gives C2, which also keeps the
        /// radius. Otherwise a positive radius gives C1, and with neither the plain C profile is
        /// returned.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            C(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.C_Profile();
            var profile = buffer.Profile;

            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            var flangeBorderHeight = profile.FlangeBorderHeight.ToMetric(buffer.GetProfileUOM());
            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());

            if (flangeBorderHeight > 0)
            {
                ret = new C2_Profile(ret.H, ret.B, ret.A, radius, flangeBorderHeight);
            }
            else
            {
                if (radius > 0)
                {
                    ret = new C1_Profile(ret.H, ret.B, ret.A, radius);
                }
            }

            return ret;
        }

        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            T(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.T_Profile();
            var profile = buffer.Profile;

            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.E = profile.FlangeThickness.ToMetric(buffer.GetProfileUOM());
            ret.A = profile.WebThickness.ToMetric(buffer.GetProfileUOM());
            var radius = profile.Radius.ToMetric(buffer.GetProfileUOM());

            if (radius != 0)
            {
                ret = new T1_Profile(ret.H, ret.B, ret.A, ret.E, radius);
            }


            return ret;
        }

        /// <summary>
        /// Sections coded SO keep only an overall width and height, without any shape detail.
        /// </summary>
        private static ValvoNia.Cad.Cam3D.BaseData.Profile
            Unknown(_CncPart buffer)
        {
            var ret = new ValvoNia.Cad.Cam3D.BaseData.UnknownProfile();
            var profile = buffer.Profile;
            ret.B = profile.FlangeWidth.ToMetric(buffer.GetProfileUOM());
            ret.H = profile.Height.ToMetric(buffer.GetProfileUOM());

            return ret;
        }


        /// <summary>
        /// Each side (front or back) holds at most one break. Flange cuts are read first; a web cut
        /// on a side that already has a flange break turns that break into Both and adds the web
        /// angle. For example, front flange 10 and front web 5 give one front break of type Both
        /// with FlangeAngle 10 and WebAngle 5. A zero angle means no cut on that side.
        /// </summary>
        internal static void ReadBreaks(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.Cuts != null)
            {
                if (!buffer.Cuts.IsEmpty())
                {


                    if (!buffer.Cuts.IsFlangeCutsEmpty())
                    {
                        if (buffer.Cuts.FlangeCuts.FrontAngle != 0)
                        {
                            var partBreak = new PartBreak();
                            partBreak.FlangeAngle = buffer.Cuts.FlangeCuts.FrontAngle;
                            partBreak.Side = PartBreakSide.Front;
                            partBreak.Type = PartBreakType.Flange;

                            part.AddTooling(partBreak);
                        }

                        if (buffer.Cuts.FlangeCuts.BackAngle != 0)
                        {
                            var partBreak = new PartBreak();
                            partBreak.Side = PartBreakSide.Back;
                            partBreak.FlangeAngle = buffer.Cuts.FlangeCuts.BackAngle;
                            partBreak.Type = PartBreakType.Flange;

                            part.AddTooling(partBreak);
                        }
                    }

                    if (!buffer.Cuts.IsWebCutsEmpty())
                    {
                        if (buffer.Cuts.WebCuts.FrontAngle != 0)
                        {
                            // GetToolings or its Breaks list may be null; then no break is found
                            // and a new web-only break is added.
                            PartBreak existing = part.GetToolings()?.Breaks?.Find(pb => pb.Side == PartBreakSide.Front);
                            if (existing != null)
                            {
                                existing.Type = PartBreakType.Both;
                                existing.WebAngle = buffer.Cuts.WebCuts.FrontAngle;
                            }
                            else
                            {
                                var partBreak = new PartBreak();
                                partBreak.Side = PartBreakSide.Front;
                                partBreak.WebAngle = buffer.Cuts.WebCuts.FrontAngle;
                                partBreak.Type = PartBreakType.Web;

                                part.AddTooling(partBreak);
                            }
                        }

                        if (buffer.Cuts.WebCuts.BackAngle != 0)
                        {
                            PartBreak existing = part.GetToolings()?.Breaks?.Find(pb => pb.Side == PartBreakSide.Back);
                            if (existing != null)
                            {
                                existing.Type = PartBreakType.Both;
                                existing.WebAngle = buffer.Cuts.WebCuts.BackAngle;
                                // The back web cut is the last step of the method, so returning
                                // here only skips creating a duplicate back break.
                                return;
                            }

                            var partBreak = new PartBreak();
                            partBreak.WebAngle = buffer.Cuts.WebCuts.BackAngle;
                            partBreak.Type = PartBreakType.Web;
                            partBreak.Side = PartBreakSide.Back;

                            part.AddTooling(partBreak);
                        }
                    }
                }
            }
        }

        private static void ReadMarkings(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.Markings.Count > 0)
            {
                ReadMarkings(buffer.Markings, buffer.UOM, part);
            }
        }

        /// <summary>
        /// Public so other readers can reuse it with their own marking list and unit. Each buffer
        /// marking gives one PartMarking, added to the part in buffer order.
        /// </summary>
        public static void ReadMarkings(_CncPartMarkings cncPartMarkings, UOM uom, Part part)
        {
            foreach (var markingBuffer in cncPartMarkings)
            {
                var marking = new PartMarking();
                // An Unknown plane is not copied, so the marking keeps the plane its constructor
                // set.
                if (markingBuffer.Plane != PartPlane.Unknown)
                {
                    marking.Plane = markingBuffer.Plane;
                }

                marking.Point = markingBuffer.Location.ToPoint3D(uom);

                marking.Process = markingBuffer.Process;
                marking.Text = markingBuffer.Text;

                // A marking with no location and no plane is typed as automatic without location;
                // all other markings keep their default type.
                if (markingBuffer.Location.IsEmpty() &&
                    markingBuffer.Plane == PartPlane.Unknown)
                {
                    marking.Type = PartMarkingType.AutomaticWithoutLocation;
                }

                // Only the text height is converted; the angle is copied as given.
                marking.Height = markingBuffer.Height.ToMetric(uom);
                marking.Angle = markingBuffer.Angle;

                part.AddTooling(marking);
            }
        }


        private static void ReadHoles(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.Holes.Count > 0)
            {
                foreach (var cncHole  in buffer.Holes)
                {
                    // The reference points tie the hole to its plane and its converted location,
                    // with the reference left undefined.
                    PartHole hole = new PartHole();
                    hole.RefPoints = new PartHoleRefPoints(hole,
                        cncHole.Plane,
                        PartHoleReference.Undefined,
                        cncHole.Location.ToPoint3D(buffer.UOM));

                    hole.Length = cncHole.Length.ToMetric(buffer.UOM);
                    hole.Depth = cncHole.Depth.ToMetric(buffer.UOM);
                    hole.Angle = cncHole.Angle;
                    hole.Geometry = cncHole.Shape;
                    hole.Width = cncHole.Width.ToMetric(buffer.UOM);
                    hole.Process = cncHole.Process;
                    hole.Diameter = cncHole.Diameter.ToMetric(buffer.UOM);

                    var attributes = cncHole.Attributes;
                    // Options such as tapping are read before the rectangle and slot adjustments
                    // below, so they see the diameter and depth as read from the buffer.
                    if (attributes?.Count > 0)
                    {
                        foreach (var attribute in cncHole.Attributes)
                        {
                            var option = new PartHoleOption();

                            option.Step = attribute.Step.ToMetric(buffer.UOM);
                            option.Type = attribute.Type;
                            option.Depth = attribute.Depth.ToMetric(buffer.UOM);
                            option.Side = attribute.Side;

                            option.Diameter = attribute.Diameter.ToMetric(buffer.UOM);

                            // A tapping option ignores its own diameter and depth and takes those
                            // of the hole, so the tap matches the drilled hole.
                            if (option.Type == PartHoleOptionType.Tapping)
                            {
                                option.Diameter = hole.Diameter;
                                option.Depth = hole.Depth;
                            }

                            hole.Options.Add(option);
                        }
                    }

                    // For a rectangle the corner radius becomes the diameter and both sides are
                    // reduced by it. For example, 40 by 20 with radius 5 gives diameter 10, length
                    // 30 and width 10.
                    if (hole.Geometry == PartHoleGeometry.Rectangle)
                    {
                        hole.Diameter = cncHole.Radius.ToMetric(buffer.UOM) * 2;
                        hole.Width = hole.Width - hole.Diameter;
                        hole.Length = hole.Length - hole.Diameter;
                    }

                    // For a slot the length is reduced by the diameter, e.g. length 30 with
                    // diameter 18 gives 12.
                    if (hole.Geometry == PartHoleGeometry.Slotted)
                    {
                        hole.Length = hole.Length - hole.Diameter;
                    }

                    part.AddTooling(hole);
                }
            }
        }


        private static void ReadScribings(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.Scribings.Count > 0)
            {
                foreach (var cncScribing in buffer.Scribings)
                {
                    var scribing = new PartScribing();
                    
                    // An inkjet process on the buffer leaves the scribing with its default
                    // process, since nothing is copied to the scribing in that branch.
                    if (cncScribing.Process == PartScribingProcess.Inkjet)
                    {
                        cncScribing.Process = PartScribingProcess.Undefined;
                    }
                    else
                    {
                        scribing.Process = cncScribing.Process;
                    }

                    scribing.Depth = cncScribing.Depth.Value.ToMetric(buffer.UOM);
                    scribing.Plane = cncScribing.Plane;

                    // The curves go into the scribing's own path, built on the scribing's plane.
                    ReadCurves(cncScribing.Plane,cncScribing.Path, scribing.Path, buffer.UOM);

                    part.AddTooling(scribing);
                }
            }
        }

        private static void ReadToolPaths(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.ToolPaths.Count > 0)
            {
                ReadToolPaths(buffer.ToolPaths, buffer.UOM, part);
            }
        }

        /// <summary>
        /// Public so tool paths from other sources can be read with their own unit. Step, safe
        /// distance, depth, speed and diameter are converted to metric; codes, plane, process and
        /// grouping are copied as given.
        /// </summary>
        public static void ReadToolPaths(_CncPartToolPaths cncPartToolPaths, UOM uom, Part part)
        {
            foreach (var toolPath in cncPartToolPaths)
            {
                var partToolPath = new PartToolPath();

                partToolPath.Step = toolPath.Step.Value.ToMetric(uom);
                partToolPath.Safe = toolPath.Safe.Value.ToMetric(uom);
                partToolPath.Code = toolPath.Code;
                partToolPath.Plane = toolPath.Plane;
                partToolPath.Process = toolPath.Process;
                partToolPath.Compensation = toolPath.Compensation;

                partToolPath.Auxiliary = toolPath.Auxiliary;
                partToolPath.Depth = toolPath.Depth.Value.ToMetric(uom);
                partToolPath.Sequence = toolPath.Sequence;

                partToolPath.Group = toolPath.Group;
                partToolPath.Speed = toolPath.Speed.Value.ToMetric(uom);

                ReadCurves(toolPath.Plane, toolPath.Path, partToolPath.Path, uom);

                partToolPath.Diameter = toolPath.Diameter.Value.ToMetric(uom);

                // A path with more than two curves counts as closed when its first start point and
                // last end point are within 0.0001 of each other. Shorter paths keep their default
                // state.
                if (partToolPath.Path.Curves.Count > 2)
                {
                    if (Point3D.Distance(partToolPath.Path.Curves[0].StartPoint, partToolPath.Path.Curves[partToolPath.Path.Curves.Count - 1].EndPoint, 8) < 0.0001)
                    {
                        partToolPath.Path.IsOpened = false;
                    }
                }

                // Paths with arcs are rebuilt: segments and circles are kept as they are, and each
                // arc is cut into the sub-arcs its domain split returns.
                if (partToolPath.Path?.Curves?.Count > 0 &&
                    partToolPath.Path.ContainArcs())
                {
                    var partPathCurves = new List<ICurve3D>();
                    for (int i = 0; i < partToolPath.Path.Curves.Count; i++)
                    {
                        var curve = partToolPath.Path.Curves[i];
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Segment ||
                            curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Circle)
                        {
                            partPathCurves.Add(curve);
                            continue;
                        }

                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Arc)
                        {
                            var arc = curve as Arc3D;

                            if (arc != null)
                            {
                                arc.Domain.Split(out List<AngleInRadiansInterval> domainSplit);
                                if (domainSplit != null &&
                                    domainSplit.Count > 0)
                                {
                                    // The intervals are walked from last to first, so the sub-arcs
                                    // of one arc enter the new list in reverse order of the split.
                                    for (int j = domainSplit.Count - 1; j >= 0; j--)
                                    {
                                        var interval = domainSplit[j];
                                        // Each sub-arc keeps the plane and radius of the source
                                        // arc but gets its own cloned centre, so the pieces do not
                                        // share one point object.
                                        var result = new Arc3D(arc.Plane,
                                            (Point3D)arc.Center.Clone(),
                                            arc.Radius,
                                            interval.T0,
                                            interval.T1);

                                        // Pieces shorter than 0.0001 are dropped.
                                        if (result.Length >= 0.0001)
                                        {
                                            partPathCurves.Add(result);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The curve list is replaced only when something is left, so a path whose
                    // pieces were all dropped keeps its original curves.
                    if (partPathCurves.Count > 0)
                    {
                        partToolPath.Path.Curves = partPathCurves;
                    }
                }

                part.AddTooling(partToolPath);
            }
        }


        private static void ReadContours(_CncPart buffer, ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (buffer.Contours.Count > 0)
            {
                foreach (var cncContour in buffer.Contours)
                {
                    var cont = new PartContour();
                    // A contour with an Unknown plane is placed on the front web. The plane must
                    // be set before ReadCurves, because arcs are built in this plane.
                    if (cncContour.Plane != PartPlane.Unknown)
                    {
                        cont.Plane = cncContour.Plane;
                    }
                    else
                    {
                        cont.Plane = PartPlane.FrontWeb;
                    }

                    cont.Type = cncContour.Type;
                    ReadCurves(cont.Plane, cncContour.Path, cont.Contour, buffer.UOM);
                    // The contour is added before its chamfers, and the chamfers then point to it
                    // through cont.Id.
                    part.AddTooling(cont);

                    var chamfers = cncContour.Chamfers;
                    if (chamfers?.Count > 0)
                    {
                        foreach (var ch in cncContour.Chamfers)
                        {
                            // The chamfer's curve list is a dash-separated string of curve ids,
                            // e.g. "2-5". Convert.ToInt32 throws a FormatException if any piece is
                            // not an integer, including an empty piece.
                            var arrayOfCurves = ch.Curves.Split('-').Select(str => Convert.ToInt32(str)).ToList();
                            if (arrayOfCurves != null &&
                                arrayOfCurves.Count > 0)
                            {
                                PartChamfer chamfer = null;
                                foreach (var curveId in arrayOfCurves)
                                {
                                    // Each id is turned into its position in the buffer path,
                                    // which ReadCurves walked in the same order. Ids with no
                                    // matching curve are skipped. For example, ids 2 and 5 on a
                                    // path with ids 1, 2 and 3 store only index 1.
                                    var index = cncContour.Path.FindIndex(cncCurve => cncCurve.Id == curveId);
                                    if (index < 0)
                                    {
                                        continue;
                                    }

                                    // The chamfer is created only once an id matches, so a chamfer
                                    // whose ids all miss is not added.
                                    if (chamfer == null)
                                    {
                                        chamfer = new PartChamfer();
                                    }

                                    chamfer.CurvesId.Add(index);
                                }

                                if (chamfer != null)
                                {
                                    chamfer.Type = ch.Type;
                                    // Radius and heel sizes are converted to metric; both angles
                                    // are copied as given.
                                    chamfer.Radius = ch.Radius.ToMetric(buffer.UOM);
                                    chamfer.HeelWidth = ch.HeelWidth.ToMetric(buffer.UOM);
                                    chamfer.HeelPosition = ch.HeelPosition.ToMetric(buffer.UOM);
                                    chamfer.Process = ch.Process;
                                    chamfer.HeelHeight = ch.HeelHeight.ToMetric(buffer.UOM);
                                    chamfer.Side = ch.Side;
                                    chamfer.ContourId = cont.Id;
                                    chamfer.Angle = ch.Angle;
                                    chamfer.Angle2 = ch.Angle2;

                                    part.AddTooling(chamfer);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
