/*
 * Builds a _CncPart buffer from the first project and first part of a Cam3D model. It copies
 * header fields, the total quantity, comments, grade, blank dimensions, front and back break
 * angles and the section profile, then the part's markings, holes, scribings, tool paths and
 * contours with their chamfers. WritePart drives the sequence and sets buffer.UOM from the part's
 * unit first; every later writer converts lengths through that value, so that assignment has to
 * stay ahead of them. Tooling and contour curves become _CncSegment, _CncArc or _CncCircle by
 * curve type, and any other curve type is dropped. The profile is taken from the first base-data
 * profile and dispatched on section type and subtype to a getter that copies its lettered
 * dimensions.
 */
#region Using Directives

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.IO;
using System.Linq;

#endregion

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// Stateless static writer: every method works only on the arguments passed in and appends to
    /// or assigns members of the given buffer objects.
    /// </summary>
    public static class DomainWriter
    {
        #region Internals

        /// <summary>
        /// Fills buffer from index 0 of ProjectStructure.Projects and Parts only. With a null or
        /// empty part list, at most the project name is written and nothing else is touched.
        /// Members of buffer such as Width, Length, Cuts, Markings, Holes, Scribings, ToolPaths and
        /// Contours are used without null checks, so the buffer must arrive with them already
        /// created.
        /// </summary>
        internal static void WritePart(Cam3D cam3D, _CncPart buffer)
        {
            // Both a null list and an empty list leave buffer.Project unchanged rather than
            // failing.
            if (cam3D.ProjectStructure.Projects != null && cam3D.ProjectStructure.Projects.Count > 0)
                buffer.Project = cam3D.ProjectStructure.Projects[0].Name;

            if (cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                Part _part = cam3D.ProjectStructure.Parts[0];

                // Called before any other member of the part is read; its return value is not kept
                // here.
                _part.GetProfile();

                buffer.Part = _part.Name;
                // Must run before WriteProfiles and the tooling writers, because they all convert
                // through buffer.UOM.
                buffer.UOM = _part.Unit.ToUOM();
                // WriteProfiles already stores a built profile in buffer.Profile; this assignment
                // also writes null when there is no profile or its section type has no case.
                buffer.Profile = WriteProfiles(cam3D, buffer);
                // Profile serialization omits its own UOM here, and the null check covers the case
                // where no profile was produced.
                if (buffer.Profile != null) buffer.Profile.SerializeUOM = false;
                PartProfileItem _ProfileItem = _part.GetPartProfileItem();

                #region Quantity

                // Total count is the sum, over each assembly, of every drawing's quantity times
                // that assembly's quantity. For example, one assembly of quantity 2 whose drawings
                // have quantities 3 and 1 gives 2*3 + 2*1 = 8. A part with no assemblies gets 0.
                int _Quantity = 0;
                foreach (PartAssembly _Assemblies in _part.Assemblies)
                {
                    foreach (AssemblyDrawing _Drawings in _Assemblies.GetAssembly().Drawings)
                    {
                        _Quantity += _Drawings.Quantity * _Assemblies.Quantity;
                    }
                }

                buffer.Quantity = _Quantity;

                #endregion

                #region Comments

                // The slots shift by one: Description fills Comment1, and the part's Comment1 to
                // Comment4 fill buffer Comment2 to Comment5.
                buffer.Comment1 = _part.Description;
                buffer.Comment2 = _part.Comment1;
                buffer.Comment3 = _part.Comment2;
                buffer.Comment4 = _part.Comment3;
                buffer.Comment5 = _part.Comment4;

                #endregion

                // A missing material yields a null Grade instead of an exception.
                buffer.Grade = _part.GetMaterial()?.Name;

                // Blank dimensions are written only when the profile item's width exceeds 0.01; at
                // or below that, buffer.Width and buffer.Length keep whatever they held.
                if (_ProfileItem.Width > 0.01)
                {
                    // Only the converted numeric Value is copied; the unit is then attached
                    // separately on the two lines below so both fields carry buffer.UOM.
                    buffer.Width.Value = _ProfileItem.Width.ToMeasurement(buffer.UOM).Value;
                    buffer.Length.Value = _ProfileItem.Length.ToMeasurement(buffer.UOM).Value;
                    buffer.Length.UOM = buffer.UOM;
                    buffer.Width.UOM = buffer.UOM;
                }

                PartToolings _Toolings = _part.GetToolings();
                System.Collections.Generic.List<PartBreak> _Breaks = _Toolings?.Breaks;

                // Each break is applied in list order, so when several breaks share a side and
                // type, the last one's angle wins. Breaks on a side other than Front or Back are
                // ignored.
                if (_Breaks != null && _Breaks.Count > 0)
                    foreach (PartBreak _Break in _Breaks)
                        if (_Break.Side == PartBreakSide.Front)
                        {
                            // Type is a flag set, so a single break with both Flange and Web set
                            // writes both the flange and the web angle for its side.
                            if (_Break.Type.HasFlag(PartBreakType.Flange)) buffer.Cuts.FlangeCuts.FrontAngle = _Break.FlangeAngle;
                            if (_Break.Type.HasFlag(PartBreakType.Web)) buffer.Cuts.WebCuts.FrontAngle = _Break.WebAngle;
                        }
                        else if (_Break.Side == PartBreakSide.Back)
                        {
                            if (_Break.Type.HasFlag(PartBreakType.Flange)) buffer.Cuts.FlangeCuts.BackAngle = _Break.FlangeAngle;
                            if (_Break.Type.HasFlag(PartBreakType.Web)) buffer.Cuts.WebCuts.BackAngle = _Break.WebAngle;
                        }

                // Each writer reads the part's toolings on its own and appends to its own
                // collection on buffer, in this order.
                WriteMarkings(buffer, _part);
                WriteHoles(buffer, _part);
                WriteScribings(buffer, _part);
                WriteToolPaths(buffer, _part);
                WriteContours(buffer, _part);
            }
        }

        /// <summary>
        /// Walks the part's markings in order and sends each one, possibly split, to the public
        /// overload. A missing toolings object or an empty marking list writes nothing.
        /// </summary>
        private static void WriteMarkings(_CncPart buffer, Part part)
        {
            PartToolings _Toolings = part.GetToolings();
            System.Collections.Generic.List<PartMarking> _Markings = _Toolings?.Markings;

            if (_Markings != null && _Markings.Count > 0)
            {
                foreach (PartMarking _item in _Markings)
                {
                    // A fresh list per marking, so each call to the overload receives only the
                    // pieces of the current marking.
                    System.Collections.Generic.List<PartMarking> splitedBradavanPartMarking = new System.Collections.Generic.List<PartMarking>();

                    // A multiline marking is replaced by the markings returned from
                    // GetSplitedMultiLineMarking with argument 5; a single-line marking passes
                    // through as the only entry.
                    if (_item.IsMultiline)
                    {
                        splitedBradavanPartMarking.AddRange(_item.GetSplitedMultiLineMarking(5));
                    }
                    else
                    {
                        splitedBradavanPartMarking.Add(_item);
                    }

                    WriteMarkings(buffer.Markings, buffer.UOM, splitedBradavanPartMarking);
                }
            }
        }

        /// <summary>
        /// Converts each marking in partMarkings in order into a _CncPartMarking and appends it to
        /// cncPartMarkings. Height is converted to uom, while Process, Angle, Plane and Text are
        /// copied as they are. An empty list adds nothing; a null list throws
        /// NullReferenceException in the foreach.
        /// </summary>
        public static void WriteMarkings(_CncPartMarkings cncPartMarkings, UOM uom, System.Collections.Generic.List<PartMarking> partMarkings)
        {
            foreach (PartMarking _item in partMarkings)
            {
                // Location is built from the marking's point with both the target unit and the
                // marking's plane.
                _CncPartMarking _buffer = new _CncPartMarking()
                {
                    Process = _item.Process,
                    Location = new _CncPoint(_item.Point, uom, _item.Plane),
                    Height = _item.Height.ToMeasurement(uom),
                    Angle = _item.Angle,
                    Plane = _item.Plane,
                    Text = _item.Text
                };

                cncPartMarkings.Add(_buffer);
            }
        }

        /// <summary>
        /// Converts each hole of the part into a _CncPartHole with its options. Raw Length, Width
        /// and Diameter are written first and then reshaped for rectangular and slotted geometry.
        /// </summary>
        private static void WriteHoles(_CncPart buffer, Part part)
        {
            PartToolings _Toolings = part.GetToolings();
            System.Collections.Generic.List<PartHole> _Holes = _Toolings?.Holes;

            if (_Holes != null && _Holes.Count > 0)
            {
                foreach (PartHole _item in _Holes)
                {
                    // Location takes only the first reference point, PointList[0, 0];
                    // part.Unit.ToUOM() is the same value WritePart assigned to buffer.UOM.
                    _CncPartHole _buffer = new _CncPartHole()
                    {
                        Process = _item.Process,
                        Shape = _item.Geometry,
                        Plane = _item.RefPoints.Plane,
                        Location = new _CncPoint(_item.RefPoints.PointList[0, 0], part.Unit.ToUOM(), _item.RefPoints.Plane),
                        Angle = _item.Angle,
                        Depth = _item.Depth.ToMeasurement(buffer.UOM),
                        Diameter = _item.Diameter.ToMeasurement(buffer.UOM),
                        Length = _item.Length.ToMeasurement(buffer.UOM),
                        Width = _item.Width.ToMeasurement(buffer.UOM)
                    };

                    // Each option becomes one attribute, in the option list's order; a null or
                    // empty option list leaves Attributes as it was.
                    if (_item.Options != null && _item.Options.Count > 0)
                    {
                        foreach (PartHoleOption _Options in _item.Options)
                        {
                            // Diameter and Depth start at zero and Step is always converted, so
                            // non-tapping options are written with zero diameter and depth.
                            _CncPartHoleAttribute _attributes = new _CncPartHoleAttribute
                            {
                                Type = _Options.Type,
                                Diameter = 0.0.ToMeasurement(buffer.UOM),
                                Depth = 0.0.ToMeasurement(buffer.UOM),
                                Step = _Options.Step.ToMeasurement(buffer.UOM)
                            };

                            // Only a tapping option carries its own depth, diameter and side.
                            if (_Options.Type == PartHoleOptionType.Tapping)
                            {
                                _attributes.Depth = _Options.Depth.ToMeasurement(buffer.UOM);
                                _attributes.Diameter = _Options.Diameter.ToMeasurement(buffer.UOM);
                                _attributes.Side = _Options.Side;
                            }
                            else
                            {
                                // For every other option type the Side property is excluded from
                                // serialization, since no side was assigned.
                                _attributes.SerializeSideProperty = false;
                            }

                            _buffer.Attributes.Add(_attributes);
                        }
                    }

                    // A rectangle is written as overall size plus a corner radius. The item's
                    // Diameter is treated as the corner diameter: Radius becomes Diameter/2,
                    // Diameter is zeroed, and Diameter is added to both Length and Width. For
                    // example, Length 100, Width 50 and Diameter 20 give Radius 10, Length 120 and
                    // Width 70.
                    if (_item.Geometry == PartHoleGeometry.Rectangle)
                    {
                        _buffer.Radius = (_item.Diameter / 2.0).ToMeasurement(buffer.UOM);
                        _buffer.Diameter = 0.0.ToMeasurement(buffer.UOM);
                        _buffer.Length = (_item.Length + _item.Diameter).ToMeasurement(buffer.UOM);
                        _buffer.Width = (_item.Width + _item.Diameter).ToMeasurement(buffer.UOM);
                    }

                    // A slot only has Diameter added to its Length. For example, Length 80 and
                    // Diameter 18 give Length 98, while Width and Diameter stay as written above.
                    if (_item.Geometry == PartHoleGeometry.Slotted)
                    {
                        _buffer.Length = (_item.Length + _item.Diameter).ToMeasurement(buffer.UOM);
                    }

                    buffer.Holes.Add(_buffer);
                }
            }
        }

        /// <summary>
        /// Converts each scribing into a _CncPartScribing with plane, process, depth and a path of
        /// converted curves.
        /// </summary>
        private static void WriteScribings(_CncPart buffer, Part part)
        {
            PartToolings _Toolings = part.GetToolings();
            System.Collections.Generic.List<PartScribing> _Scribings = _Toolings?.Scribings;

            if (_Scribings != null && _Scribings.Count > 0)
            {
                foreach (PartScribing item in _Scribings)
                {
                    _CncPartScribing _scribing = new _CncPartScribing
                    {
                        Plane = item.Plane
                    };

                    // Inkjet is written out as Undefined; every other process value is copied
                    // unchanged.
                    if (item.Process == PartScribingProcess.Inkjet)
                    {
                        _scribing.Process = PartScribingProcess.Undefined;
                    }
                    else
                    {
                        _scribing.Process = item.Process;
                    }

                    _scribing.Depth = item.Depth.ToMeasurement(buffer.UOM);

                    // Curves are converted with the part's unit and the scribing's plane. Only
                    // Segment, Arc and Circle types produce an entry, so any other curve type is
                    // silently left out of the path.
                    foreach (ICurve3D curve in item.Path.Curves)
                    {
                        _CncCurve _segment = null;
                        // Each test matches a different CurveType, so at most one converter runs
                        // per curve, and the cast matches the type just tested.
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Segment) _segment = new _CncSegment((Segment3D)curve, part.Unit.ToUOM(), item.Plane);
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Arc) _segment = new _CncArc((global::ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve, part.Unit.ToUOM(), item.Plane);
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Circle) _segment = new _CncCircle((global::ValvoNia.Cad.Geometry.Geometry3D.Circle3D)curve, part.Unit.ToUOM(), item.Plane);
                        if (_segment != null) _scribing.Path.Add(_segment);
                    }

                    buffer.Scribings.Add(_scribing);
                }
            }

        }
    
        /// <summary>
        /// Thin wrapper that hands the part's tool paths and buffer.UOM to the public overload; a
        /// missing or empty list writes nothing.
        /// </summary>
        private static void WriteToolPaths(_CncPart buffer, Part part)
        {
            PartToolings _Toolings = part.GetToolings();
            System.Collections.Generic.List<PartToolPath> _toolPaths = _Toolings?.ToolPaths;
            if (_toolPaths != null && _toolPaths.Count > 0)
            {
                WriteToolPaths(buffer.ToolPaths,buffer.UOM,_toolPaths);
            }
        }

        /// <summary>
        /// Converts each tool path in order and appends it to cncPartToolPaths. Diameter, Depth,
        /// Safe, Step and Speed go through ToMeasurement(uom), while Sequence, Compensation, Group,
        /// Auxiliary, Plane, Process and Code are copied as they are.
        /// </summary>
        public static void WriteToolPaths(_CncPartToolPaths cncPartToolPaths, UOM uom, System.Collections.Generic.List<PartToolPath> partToolPaths)
        {
            foreach (PartToolPath _item in partToolPaths)
            {
                _CncPartToolPath _partToolPath = new _CncPartToolPath()
                {
                    Diameter = _item.Diameter.ToMeasurement(uom),
                    Sequence = _item.Sequence,
                    Compensation = _item.Compensation,
                    Group = _item.Group,
                    Depth = _item.Depth.ToMeasurement(uom),
                    Safe = _item.Safe.ToMeasurement(uom),
                    Step = _item.Step.ToMeasurement(uom),
                    Auxiliary = _item.Auxiliary,
                    Speed = _item.Speed.ToMeasurement(uom),
                    Plane = _item.Plane,
                    Process = _item.Process,
                    Code = _item.Code
                };

                // Same curve mapping as for scribings, using the given uom and the tool path's
                // plane; curve types other than Segment, Arc and Circle are skipped.
                foreach (ICurve3D curve in _item.Path.Curves)
                {
                    _CncCurve _segment = null;
                    if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Segment) _segment = new _CncSegment((Segment3D)curve, uom, _item.Plane);
                    if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Arc) _segment = new _CncArc((global::ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve, uom, _item.Plane);
                    if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Circle) _segment = new _CncCircle((global::ValvoNia.Cad.Geometry.Geometry3D.Circle3D)curve, uom, _item.Plane);
                    if (_segment != null) _partToolPath.Path.Add(_segment);
                }

                cncPartToolPaths.Add(_partToolPath);
            }
        }

        /// <summary>
        /// Converts each contour into a _CncPartContour, then numbers its curves and attaches the
        /// chamfers that reference it by contour id.
        /// </summary>
        private static void WriteContours(_CncPart buffer, Part part)
        {
            PartToolings _Toolings = part.GetToolings();
            System.Collections.Generic.List<PartContour> _Contours = _Toolings?.Contours;
            if (_Contours != null && _Contours.Count > 0)
            {
                foreach (PartContour item in _Contours)
                {
                    _CncPartContour _contour = new _CncPartContour
                    {
                        Type = item.Type
                    };
                    // The contour's plane is written only when the part's profile type is Beam;
                    // for other profile types Plane keeps its default.
                    if (part.GetProfileItem().ProfileType == ProfileType.Beam) _contour.Plane = item.Plane;

                    // Contour curves are always converted with PartPlane.Unknown, whatever the
                    // contour's own plane is.
                    foreach (ICurve3D curve in item.Contour.Curves)
                    {
                        _CncCurve _segment = null;
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Segment) _segment = new _CncSegment((Segment3D)curve, part.Unit.ToUOM(), PartPlane.Unknown);
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Arc) _segment = new _CncArc((global::ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve, part.Unit.ToUOM(), PartPlane.Unknown);
                        if (curve.CurveType == global::ValvoNia.Cad.Geometry.CurveType.Circle) _segment = new _CncCircle((global::ValvoNia.Cad.Geometry.Geometry3D.Circle3D)curve, part.Unit.ToUOM(), PartPlane.Unknown);
                        if (_segment != null) _contour.Path.Add(_segment);
                    }

                    // The chamfer list is fetched again for each contour; when it is null or
                    // empty, curve ids are left unassigned.
                    PartToolings toolings = part.GetToolings();
                    System.Collections.Generic.List<PartChamfer> bradavanChamfer = toolings?.Chamfers;
                    if (bradavanChamfer != null && bradavanChamfer.Count > 0)
                    {
                        // Ids run 0, 1, 2 and onward in path order. They count only the curves
                        // that were actually converted, so a skipped curve type takes no number.
                        int _curveId = 0;
                        _contour.Path.ForEach(cncCurve =>  cncCurve.Id = _curveId++);
                        // Only chamfers whose ContourId equals this contour's Id are attached.
                        // FindAll returns an empty list when none match, and a chamfer whose
                        // ContourId matches no contour is never written.
                        var bradavanPartChamfer = bradavanChamfer.FindAll(partChamfer => partChamfer.ContourId == item.Id);
                        WriteChamfers(buffer, _contour, bradavanPartChamfer);
                    }

                    buffer.Contours.Add(_contour);
                }
            }
        }

        /// <summary>
        /// Appends one _CncPartChamfer per entry to the contour. Heel position, width, height and
        /// radius are converted to the part buffer's UOM, and angles, type, process and side are
        /// copied as they are. A null or empty list adds nothing.
        /// </summary>
        private static void WriteChamfers(_CncPart cncPart, _CncPartContour cncPartContour, System.Collections.Generic.List<PartChamfer> partChamfers)
        {
            if (partChamfers != null && partChamfers.Count > 0)
            {
                foreach (PartChamfer item in partChamfers)
                {
                    _CncPartChamfer _cncPartChamfer = new _CncPartChamfer()
                    {
                        HeelPosition = item.HeelPosition.ToMeasurement(cncPart.UOM),
                        HeelWidth = item.HeelWidth.ToMeasurement(cncPart.UOM),
                        Type = item.Type,
                        HeelHeight = item.HeelHeight.ToMeasurement(cncPart.UOM),
                        Angle2 = item.Angle2,
                        Angle = item.Angle,
                        Process = item.Process,
                        Curves = String.Join(",", item.CurvesId),
                        Radius = item.Radius.ToMeasurement(cncPart.UOM),
                        Side = item.Side
                    };

                    cncPartContour.Chamfers.Add(_cncPartChamfer);
                }
            }
        }

        /// <summary>
        /// Builds the profile block from the first profile in the base data only and returns it,
        /// also storing it in buffer.Profile. Returns null when there is no profile or when the
        /// section type has no case below.
        /// </summary>
        internal static _CncPartProfile WriteProfiles(Cam3D cam3D, _CncPart buffer)
        {
            _CncPartProfile _profile = null;

            // A null result skips all profile output and the method returns null.
            Profile _prfl = cam3D.BaseData.Profiles.GetFirst();
            if (_prfl != null)
            {
                // Each case delegates to a getter that casts to the concrete profile class; a
                // section type not listed here leaves _profile null.
                switch (_prfl.Type)
                {
                    case SectionType.I:
                        _profile = GetIProfile(_prfl);
                        break;
                    case SectionType.U:
                        _profile = GetUProfile(_prfl);
                        break;
                    case SectionType.L:
                        _profile = GetLProfile(_prfl);
                        break;
                    case SectionType.M:
                        _profile = GetMProfile(_prfl);
                        break;
                    case SectionType.RO:
                        _profile = GetROProfile(_prfl);
                        break;
                    case SectionType.RU:
                        _profile = GetRUProfile(_prfl);
                        break;
                    case SectionType.B:
                        _profile = GetBProfile(_prfl);
                        break;
                    case SectionType.Plate:
                        _profile = GetPlateProfile(_prfl);
                        break;
                    case SectionType.C:
                        _profile = GetCProfile(_prfl);
                        break;
                    case SectionType.T:
                        _profile = GetTProfile(_prfl);
                        break;
                    case SectionType.BF:
                        _profile = GetBFProfile(_prfl);
                        break;
                    case SectionType.FB:
                        _profile = GetFBProfile(_prfl);
                        break;
                    case SectionType.HB:
                        _profile = GetHBProfile(_prfl);
                        break;
                    case SectionType.Custom:
                        _profile = GetCustomProfile(_prfl);
                        break;
                    case SectionType.Unknown:
                        _profile = GetUnknownProfile(_prfl);
                        break;
                }

                if (_profile != null)
                {
                    // These shared fields are set only after the type-specific getter has filled
                    // in the dimensions.
                    _profile.DSTVProgarlaVel = _prfl.GetDstvProgarlaVel();

                    _profile.Name = _prfl.Name;
                    _profile.Description = _prfl.Description;
                    // The unit is attached after every dimension value is in place, using
                    // buffer.UOM, which WritePart sets before calling here.
                    _profile.SetUOM(buffer.UOM);
                    buffer.Profile = _profile;
                }
            }

            return _profile;
        }

        #endregion

        #region Profile Types

        /// <summary>
        /// Fills I-section dimensions by subtype: A goes to WebThickness, B to FlangeWidth, E to
        /// FlangeThickness, H to Height and R to Radius. Each explicit cast throws
        /// InvalidCastException if the runtime object is not the class that matches its subtype.
        /// </summary>
        private static _CncPartProfile GetIProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            switch (prfl.SubType)
            {
                case SectionSubType.I1:
                    Cad.Cam3D.BaseData.I1_Profile _I1 = (Cad.Cam3D.BaseData.I1_Profile)prfl;

                    _profile.FlangeWidth.Value = _I1.B;
                    _profile.WebThickness.Value = _I1.A;
                    _profile.Radius.Value = _I1.R;
                    _profile.Height.Value = _I1.H;
                    _profile.FlangeThickness.Value = _I1.E;
                    break;
                case SectionSubType.I2:
                    Cad.Cam3D.BaseData.I2_Profile _I2 = (Cad.Cam3D.BaseData.I2_Profile)prfl;

                    _profile.FlangeWidth.Value = _I2.B;
                    _profile.Radius.Value = _I2.R;
                    _profile.Height.Value = _I2.H;
                    _profile.FlangeThickness.Value = _I2.E;
                    _profile.WebThickness.Value = _I2.A;
                    break;
                case SectionSubType.I3:
                    Cad.Cam3D.BaseData.I3_Profile _I3 = (Cad.Cam3D.BaseData.I3_Profile)prfl;

                    // I3 describes the two flanges separately: C and C1 feed the top FlangeWidth
                    // and FlangeWidthGap, while B, B1 and E1 feed the bottom flange's width, gap
                    // and thickness. No Radius is written for this subtype.
                    _profile.FlangeWidth.Value = _I3.C;
                    _profile.BottomFlangeThickness.Value = _I3.E1;
                    _profile.BottomFlangeWidth.Value = _I3.B;
                    _profile.FlangeThickness.Value = _I3.E;
                    _profile.WebThickness.Value = _I3.A;
                    _profile.FlangeWidthGap.Value = _I3.C1;
                    _profile.Height.Value = _I3.H;
                    _profile.BottomFlangeWidthGap.Value = _I3.B1;
                    break;
                // Any other subtype is read as the base I_Profile, which supplies no radius, so
                // Radius keeps its default.
                default:
                    Cad.Cam3D.BaseData.I_Profile _I = (Cad.Cam3D.BaseData.I_Profile)prfl;

                    _profile.WebThickness.Value = _I.A;
                    _profile.FlangeWidth.Value = _I.B;
                    _profile.FlangeThickness.Value = _I.E;
                    _profile.Height.Value = _I.H;
                    break;
            }

            return _profile;
        }

        /// <summary>
        /// Fills U-section dimensions. U1, U2 and U3 write the same five fields (E, A, H, B, R);
        /// the default base U_Profile leaves out Radius.
        /// </summary>
        private static _CncPartProfile GetUProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            switch (prfl.SubType)
            {
                case SectionSubType.U1:
                    Cad.Cam3D.BaseData.U1_Profile _U1 = (Cad.Cam3D.BaseData.U1_Profile)prfl;

                    _profile.FlangeThickness.Value = _U1.E;
                    _profile.WebThickness.Value = _U1.A;
                    _profile.Height.Value = _U1.H;
                    _profile.FlangeWidth.Value = _U1.B;
                    _profile.Radius.Value = _U1.R;
                    break;
                case SectionSubType.U2:
                    Cad.Cam3D.BaseData.U2_Profile _U2 = (Cad.Cam3D.BaseData.U2_Profile)prfl;

                    _profile.Height.Value = _U2.H;
                    _profile.Radius.Value = _U2.R;
                    _profile.FlangeWidth.Value = _U2.B;
                    _profile.WebThickness.Value = _U2.A;
                    _profile.FlangeThickness.Value = _U2.E;
                    break;
                case SectionSubType.U3:
                    Cad.Cam3D.BaseData.U3_Profile _U3 = (Cad.Cam3D.BaseData.U3_Profile)prfl;

                    _profile.FlangeThickness.Value = _U3.E;
                    _profile.Height.Value = _U3.H;
                    _profile.WebThickness.Value = _U3.A;
                    _profile.FlangeWidth.Value = _U3.B;
                    _profile.Radius.Value = _U3.R;
                    break;
                default:
                    Cad.Cam3D.BaseData.U_Profile _U = (Cad.Cam3D.BaseData.U_Profile)prfl;

                    _profile.Height.Value = _U.H;
                    _profile.FlangeWidth.Value = _U.B;
                    _profile.FlangeThickness.Value = _U.E;
                    _profile.WebThickness.Value = _U.A;
                    break;
            }

            return _profile;
        }

        /// <summary>
        /// Fills L-section dimensions. L1 and L2 both write R, A, B and H; any other subtype is
        /// read as L_Profile and leaves out Radius.
        /// </summary>
        private static _CncPartProfile GetLProfile(Profile prfl)
        {
            SectionSubType _profileSubType;
            _CncPartProfile _profile = new _CncPartProfile();

            _profileSubType = prfl.SubType;
            if (_profileSubType == SectionSubType.L1)
            {
                Cad.Cam3D.BaseData.L1_Profile _L1 = (Cad.Cam3D.BaseData.L1_Profile)prfl;

                _profile.Radius.Value = _L1.R;
                _profile.WebThickness.Value = _L1.A;
                _profile.FlangeWidth.Value = _L1.B;
                _profile.Height.Value = _L1.H;
            }
            else if (_profileSubType == SectionSubType.L2)
            {
                Cad.Cam3D.BaseData.L2_Profile _L2 = (Cad.Cam3D.BaseData.L2_Profile)prfl;

                _profile.Height.Value = _L2.H;
                _profile.FlangeWidth.Value = _L2.B;
                _profile.Radius.Value = _L2.R;
                _profile.WebThickness.Value = _L2.A;
            }
            else
            {
                Cad.Cam3D.BaseData.L_Profile _L = (Cad.Cam3D.BaseData.L_Profile)prfl;

                _profile.FlangeWidth.Value = _L.B;
                _profile.WebThickness.Value = _L.A;
                _profile.Height.Value = _L.H;
            }

            return _profile;
        }

        /// <summary>
        /// M sections always write A, B, H and R, with no subtype check.
        /// </summary>
        private static _CncPartProfile GetMProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.M_Profile _M = (Cad.Cam3D.BaseData.M_Profile)prfl;

            _profile.WebThickness.Value = _M.A;
            _profile.FlangeWidth.Value = _M.B;
            _profile.Height.Value = _M.H;
            _profile.Radius.Value = _M.R;

            return _profile;
        }

        /// <summary>
        /// RO sections write only WebThickness from A and Height from H.
        /// </summary>
        private static _CncPartProfile GetROProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.RO_Profile _RO = (Cad.Cam3D.BaseData.RO_Profile)prfl;

            _profile.WebThickness.Value = _RO.A;
            _profile.Height.Value = _RO.H;

            return _profile;
        }

        /// <summary>
        /// RU sections write only Height from H; every other dimension keeps its default.
        /// </summary>
        private static _CncPartProfile GetRUProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.RU_Profile _RU = (Cad.Cam3D.BaseData.RU_Profile)prfl;

            _profile.Height.Value = _RU.H;

            return _profile;
        }

        /// <summary>
        /// B sections write WebThickness from A and Height from H.
        /// </summary>
        private static _CncPartProfile GetBProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.B_Profile _C = (Cad.Cam3D.BaseData.B_Profile)prfl;

            _profile.WebThickness.Value = _C.A;
            _profile.Height.Value = _C.H;

            return _profile;
        }

        /// <summary>
        /// Plates write only WebThickness, taken from A.
        /// </summary>
        private static _CncPartProfile GetPlateProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.Plate_Profile _P = (Cad.Cam3D.BaseData.Plate_Profile)prfl;

            _profile.WebThickness.Value = _P.A;

            return _profile;
        }

        /// <summary>
        /// Fills C-section dimensions by subtype from A, B, H and R. C2 additionally writes
        /// FlangeBorderHeight from C, and the default base C_Profile leaves out Radius.
        /// </summary>
        private static _CncPartProfile GetCProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            switch (prfl.SubType)
            {
                case SectionSubType.C1:
                    Cad.Cam3D.BaseData.C1_Profile _C1 = (Cad.Cam3D.BaseData.C1_Profile)prfl;

                    _profile.FlangeWidth.Value = _C1.B;
                    _profile.WebThickness.Value = _C1.A;
                    _profile.Height.Value = _C1.H;
                    _profile.Radius.Value = _C1.R;
                    break;
                case SectionSubType.C2:
                    Cad.Cam3D.BaseData.C2_Profile _C2 = (Cad.Cam3D.BaseData.C2_Profile)prfl;

                    _profile.Height.Value = _C2.H;
                    _profile.Radius.Value = _C2.R;
                    _profile.WebThickness.Value = _C2.A;
                    _profile.FlangeWidth.Value = _C2.B;
                    _profile.FlangeBorderHeight.Value = _C2.C;
                    break;
                case SectionSubType.C3:
                    Cad.Cam3D.BaseData.C3_Profile _C3 = (Cad.Cam3D.BaseData.C3_Profile)prfl;

                    _profile.WebThickness.Value = _C3.A;
                    _profile.Height.Value = _C3.H;
                    _profile.FlangeWidth.Value = _C3.B;
                    _profile.Radius.Value = _C3.R;
                    break;
                case SectionSubType.C4:
                    Cad.Cam3D.BaseData.C4_Profile _C4 = (Cad.Cam3D.BaseData.C4_Profile)prfl;

                    _profile.FlangeWidth.Value = _C4.B;
                    _profile.WebThickness.Value = _C4.A;
                    _profile.Radius.Value = _C4.R;
                    _profile.Height.Value = _C4.H;
                    break;
                default:
                    Cad.Cam3D.BaseData.C_Profile _C = (Cad.Cam3D.BaseData.C_Profile)prfl;

                    _profile.WebThickness.Value = _C.A;
                    _profile.FlangeWidth.Value = _C.B;
                    _profile.Height.Value = _C.H;
                    break;
            }

            return _profile;
        }

        /// <summary>
        /// Fills T-section dimensions. T1 and T2 both write R, A, E, B and H; any other subtype is
        /// read as T_Profile and leaves out Radius.
        /// </summary>
        private static _CncPartProfile GetTProfile(Profile prfl)
        {
            SectionSubType _profileSubType;
            _CncPartProfile _profile = new _CncPartProfile();

            _profileSubType = prfl.SubType;
            if (_profileSubType == SectionSubType.T1)
            {
                Cad.Cam3D.BaseData.T1_Profile _T1 = (Cad.Cam3D.BaseData.T1_Profile)prfl;

                _profile.Radius.Value = _T1.R;
                _profile.WebThickness.Value = _T1.A;
                _profile.FlangeThickness.Value = _T1.E;
                _profile.FlangeWidth.Value = _T1.B;
                _profile.Height.Value = _T1.H;
            }
            else if (_profileSubType == SectionSubType.T2)
            {
                Cad.Cam3D.BaseData.T2_Profile _T2 = (Cad.Cam3D.BaseData.T2_Profile)prfl;

                _profile.FlangeWidth.Value = _T2.B;
                _profile.Height.Value = _T2.H;
                _profile.WebThickness.Value = _T2.A;
                _profile.FlangeThickness.Value = _T2.E;
                _profile.Radius.Value = _T2.R;
            }
            else
            {
                Cad.Cam3D.BaseData.T_Profile _T = (Cad.Cam3D.BaseData.T_Profile)prfl;

                _profile.FlangeThickness.Value = _T.E;
                _profile.WebThickness.Value = _T.A;
                _profile.FlangeWidth.Value = _T.B;
                _profile.Height.Value = _T.H;
            }

            return _profile;
        }

        /// <summary>
        /// BF sections write five fields, with C going to FlangeBorderHeight alongside A, B, H and
        /// R.
        /// </summary>
        private static _CncPartProfile GetBFProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.BF_Profile _BF = (Cad.Cam3D.BaseData.BF_Profile)prfl;

            _profile.WebThickness.Value = _BF.A;
            _profile.FlangeWidth.Value = _BF.B;
            _profile.FlangeBorderHeight.Value = _BF.C;
            _profile.Height.Value = _BF.H;
            _profile.Radius.Value = _BF.R;

            return _profile;
        }

        /// <summary>
        /// FB sections write WebThickness from A and Height from H only.
        /// </summary>
        private static _CncPartProfile GetFBProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.FB_Profile _CF = (Cad.Cam3D.BaseData.FB_Profile)prfl;

            _profile.WebThickness.Value = _CF.A;
            _profile.Height.Value = _CF.H;

            return _profile;
        }

        /// <summary>
        /// HB sections write only Height from H.
        /// </summary>
        private static _CncPartProfile GetHBProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.HB_Profile _HB = (Cad.Cam3D.BaseData.HB_Profile)prfl;

            _profile.Height.Value = _HB.H;

            return _profile;
        }

        /// <summary>
        /// Custom sections take Height and FlangeWidth from GetHeight and GetWidth rather than from
        /// lettered fields.
        /// </summary>
        private static _CncPartProfile GetCustomProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.Custom_Profile _CC = (Cad.Cam3D.BaseData.Custom_Profile)prfl;

            _profile.Height.Value = _CC.GetHeight();
            _profile.FlangeWidth.Value = _CC.GetWidth();

            return _profile;
        }

        /// <summary>
        /// Unknown sections copy H and B only when both are greater than zero. If either is zero or
        /// negative, neither value is written and both keep their defaults.
        /// </summary>
        private static _CncPartProfile GetUnknownProfile(Profile prfl)
        {
            _CncPartProfile _profile = new _CncPartProfile();

            Cad.Cam3D.BaseData.UnknownProfile _u = (Cad.Cam3D.BaseData.UnknownProfile)prfl;

            if (_u.H > 0 && _u.B > 0)
            {
                _profile.Height.Value = _u.H;
                _profile.FlangeWidth.Value = _u.B;
            }

            return _profile;
        }


        #endregion
    }
}
