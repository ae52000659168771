/*
 * Runs tooling analysis for an IFC part or assembly on top of an IfcAnalyzer, which supplies the
 * reference IFC object, its geometries, the profile analyzer and the project Part. RunPartAnalysis
 * first calls the subclass's Run. When Param.ConvertHolesCutting is set, it then turns small
 * inline contours into holes and large holes into inline contours. Last come the overridable
 * contour, rotation, flat-conversion and coping steps, in a fixed order. RunAssemblyAnalysis
 * copies weld curve paths from the IFC object onto the matching assembly welds of the main part.
 * Subclasses share the solid field, the 4x4 matrix and the optional converters.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Cad;
using Jalvavel.Graphics.Cad.Ifc;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    /// <summary>
    /// Questa classe rappresenta un analizzatore di elementi ferrosi in formato Ifc che si appoggia alla classe IfcAnalyzer ed è
    /// specializzato alla ricerca del progetto 3D (solido) e tooling (embedded shapes)
    /// </summary>
    internal abstract class IfcToolingsAnalyzer
    {
        /// <summary>
        /// Restituisce il CadAnalyzer
        /// </summary>
        internal IfcAnalyzer CadAnalyzer => ifcAnalyzer;

        /// <summary>
        /// Restituisce le geometrie
        /// </summary>
        internal Dictionary<string, List<Geometry.Modeling.Cad.Ifc.IfcCad3D>> Geometries => ifcAnalyzer?.Geometries;

        /// <summary>
        /// Restituisce il CadObject
        /// </summary>
        internal IfcObject CadObject => ifcAnalyzer?.ReferenceCadObject;

        // Identity Matrix 4x4

        /// <summary>
        /// Restituisce la matrice
        /// </summary>
        internal Matrix Matrix => matrix;

        /// <summary>
        /// Memorizza l'analizzatore
        /// </summary>
        protected IfcAnalyzer ifcAnalyzer;

        /// <summary>
        /// Restituisce o imposta il solido del part
        /// </summary>
        protected devDept.Eyeshot.Entities.Solid part;

        /// <summary>
        /// Restituisce o imposta la matrice
        /// </summary>
        protected Matrix matrix;

        /// <summary>
        /// Restituisce o imposta il convertitore del profilo
        /// </summary>
        protected IFlatStdConverter flatStdConverter;

        /// <summary>
        /// Restituisce o imposta il convertitore delle rotazioni
        /// </summary>
        protected IRotationChecker rotationChecker;

        /// <summary>
        /// Costruttore
        /// </summary>
        internal IfcToolingsAnalyzer(IfcAnalyzer cadAnalyzer, IFlatStdConverter flatStdConverter = null, IRotationChecker rotationChecker = null)
        {
            // The analyzer may be null; the derived properties read it through null-conditional
            // access, and both Run methods check CadAnalyzer before doing anything.
            ifcAnalyzer = cadAnalyzer;
            // The matrix starts as the 4x4 identity, so a subclass that never assigns a transform
            // still exposes a neutral Matrix.
            matrix = Matrix.Identity(4);
            // Both converters are optional and default to null, so any subclass that uses them has
            // to allow for null.
            this.rotationChecker = rotationChecker;
            this.flatStdConverter = flatStdConverter;
            // The solid stays null until GetPartSolid finds one, and UpdateProfileItem does
            // nothing while it is null.
            part = null;
        }


        /// <summary>
        /// Esegue l'analisi generale del part
        /// </summary>
        internal void RunPartAnalysis()
        {
            // Analysis runs only when the IFC object has solids and a profile analyzer exists;
            // otherwise the call returns without doing anything.
            if (CadObject?.Solids != null && CadAnalyzer != null && CadAnalyzer.ProfileAnalyzer != null)
            {
                // This local holds the project Part from the analyzer and hides the solid field of
                // the same name, so the conversion steps below work on the project Part, not on
                // the Eyeshot solid.
                var part = GetPart();
                // Run is the subclass-specific analysis; the conversions that follow read the
                // toolings the part holds after it returns.
                Run();
                if (Param.ConvertHolesCutting)
                {
                    // Contours become holes before holes become contours. The thresholds are
                    // complementary, so a hole made here does not meet the next step's conditions:
                    // a circle of diameter 8 with CuttingMinDiameter 10 becomes a hole here and
                    // then fails the diameter >= 10 test.
                    PartToConvertedOpenHoles(part);
                    PartToConvertedPunchCuts(part);
                }
                // These four hooks do nothing in the base class; subclasses override them, and
                // they always run in this order after the conversions.
                AnalyzeContours();
                RotateAnglesAndTubes();
                ConvertToStandardFlats();
                UpdateMacroCopingRadius();
            }
        }

        /// <summary>
        /// Esegue l'analisi generale dell'assembly
        /// </summary>
        internal void RunAssemblyAnalysis()
        {
            // This uses the same guard as the part analysis, so a missing object, solid list or
            // profile analyzer leaves the assembly untouched.
            if (CadObject?.Solids != null && CadAnalyzer != null && CadAnalyzer.ProfileAnalyzer != null)
            {
                // The project Part is needed both for its assemblies and for its Id, which is
                // compared with each weld's MainPartId.
                var asm = GetPart();
                var welds = CadObject.GetAssemblyWeldCurves(CadSolidPosition.Default);
                if (welds != null && welds.Count > 0)
                {
                    // Welds are gathered from every assembly of the part that has any, giving one
                    // flat list to search by Guid.
                    var assemblies = asm.GetAssemblies();
                    List<AssemblyWeld> asmWelds = null;
                    if (assemblies != null && assemblies.Count > 0)
                    {
                        asmWelds = new List<AssemblyWeld>();
                        foreach (var w in assemblies)
                        {
                            var asmws = w.GetWelds();
                            if (asmws?.Count > 0) asmWelds.AddRange(w.GetWelds());
                        }
                    }

                    // Matching happens only when both the IFC weld curves and the assembly welds
                    // are non-empty.
                    if (asmWelds != null && asmWelds.Count > 0)
                    {
                        foreach (var curve in welds)
                        {
                            // Curves are matched by the Guid of their geometry, so a curve without
                            // geometry or Guid is skipped.
                            if (curve.Geometry != null && !string.IsNullOrEmpty(curve.Geometry.Guid))
                            {
                                // If several assembly welds list the same Guid, only the first one
                                // found receives the path.
                                var aw = asmWelds.Where(w => w.Guids.Contains(curve.Geometry.Guid)).FirstOrDefault();
                                // A matching weld is updated only when this part is its main part.
                                if (aw != null && aw.MainPartId == asm.Id)
                                {
                                    if (curve.Entity != null)
                                    {
                                        // Only composite-curve entities are converted to a Path3D;
                                        // other entity types are ignored.
                                        if (curve.Entity is devDept.Eyeshot.Entities.CompositeCurve)
                                        {
                                            Path3D path = ValvoNia.Cad.Graphics.EyeshotHelper.FromCompositeCurve(curve.Entity as devDept.Eyeshot.Entities.CompositeCurve);
                                            // The first matching curve sets AbovePath and every
                                            // later one overwrites BelowPath, so with three curves
                                            // the third replaces the second as the below path.
                                            if (aw.AbovePath == null)
                                            {
                                                aw.AbovePath = path;
                                            }
                                            else
                                            {
                                                // When no below line exists yet, it is cloned from
                                                // the above line, so the below side gets the same
                                                // line settings; if neither line exists, both stay
                                                // null.
                                                if (aw.BelowLine == null)
                                                {
                                                    if (aw.AboveLine != null)
                                                    {
                                                        aw.BelowLine = (AssemblyWeldLine)aw.AboveLine.Clone();
                                                    }
                                                }
                                                aw.BelowPath = path;
                                            }
                                            // A length under 1e-6 counts as unset. It is filled
                                            // from the first path that has curves; once it is
                                            // non-zero, later paths leave it alone. A null Curves
                                            // list gives a null count, and the comparison with 0
                                            // is false for null.
                                            if (aw.Length < 0.000001)
                                            {
                                                if (path != null)
                                                {
                                                    var count = path.Curves?.Count;
                                                    if (count > 0)
                                                    {
                                                        aw.Length = path.Length;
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
        }

        /// <summary>
        /// Converte o posiziona correttamente eventuali tooling convertibile in un'altra forma o posizione
        /// </summary>
        private static void PartToConvertedOpenHoles(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            // A part without contours is left unchanged.
            if (part.GetToolings().Contours != null)
            {
                // contours -> convert to holes
                List<Tuple<PartTooling, PartTooling>> convert = new List<Tuple<PartTooling, PartTooling>>();
                // Replacement pairs are collected first and applied after the loop, so
                // ConvertTooling is never called while Contours is being enumerated.
                foreach (var c in part.GetToolings().Contours)
                {
                    // Only inline contours are candidates; contours that are not planar are left
                    // as they are.
                    if (c.Type == PartContourType.Inline)
                    {
                        PartTooling converted = null;
                        if (c.Contour.IsPlanar(out var plane))
                        {
                            var path = c.Contour.GetWithoutMultiArcs(plane);
                            if (path.IsCircle())
                            {
                                // A circle turns into a circular hole at its centre only when its
                                // diameter is below CuttingMinDiameter; larger circles stay
                                // contours.
                                if (path.Curves[0] is Circle3D circle && circle.Diameter < Param.CuttingMinDiameter)
                                {
                                    var hole = new PartHole() { Diameter = circle.Diameter, Geometry = PartHoleGeometry.Circle, Process = PartHoleProcess.Undefined, Origin = ToolingOrigin.Analyzed };
                                    hole.RefPoints = new PartHoleRefPoints(hole, c.Plane, PartHoleReference.Undefined, circle.Center, 0);
                                    converted = hole;
                                }
                            }
                            else if (path.IsSlot())
                            {
                                var curves = path.GetCurvesByType();
                                var arc1 = (Arc3D)curves[CurveType.Arc][0];
                                var arc2 = (Arc3D)curves[CurveType.Arc][1];
                                // The centre distance plus the arc diameter is the slot's overall
                                // length. For example, arcs of diameter 10 whose centres are 20
                                // apart give 30, and the slot converts only if 30 <
                                // CuttingMinLength and 10 < CuttingMinDiameter.
                                if (Point3D.Distance(arc1.Center, arc2.Center, 8) + arc1.Diameter < Param.CuttingMinLength)
                                {
                                    if (arc1.Diameter < Param.CuttingMinDiameter)
                                    {
                                        var segment = new Segment3D(arc1.Center, arc2.Center);
                                        // The hole's Length is the centre-to-centre distance, not
                                        // the overall length. Its Angle is the signed angle, in
                                        // degrees, from the X axis to the direction between the
                                        // centres, measured around the plane normal.
                                        var hole = new PartHole() { Diameter = arc1.Diameter, Length = Point3D.Distance(arc1.Center, arc2.Center, 8), Geometry = PartHoleGeometry.Slotted, Process = PartHoleProcess.Undefined, Origin = ToolingOrigin.Analyzed, Angle = Geometry.Utility.RadiansToDegrees(Vector3D.SignedAngleBetween(Vector3D.AxisX, segment.Direction, plane.Normal)) };
                                        // The slot hole is referenced at the midpoint between the
                                        // two arc centres.
                                        hole.RefPoints = new PartHoleRefPoints(hole, c.Plane, PartHoleReference.Undefined, segment.MidPoint, 0);
                                        converted = hole;
                                    }
                                }
                            }
                            else if (path.IsRoundedRectangle())
                            {
                                var curves = path.GetCurvesByType();
                                List<ICurve3D> segments = new List<ICurve3D>();
                                double diameter = 0;
                                Segment3D minSegment2 = null;
                                // With exactly two curve types present, the outline is rebuilt
                                // from four arc centres and the diameter comes from the first arc.
                                // Otherwise, each curve contributes a chord from its start point
                                // to its end point and the diameter stays 0.
                                if (curves.Count == 2)
                                {
                                    var arc1 = (Arc3D)curves[CurveType.Arc][0];
                                    diameter = arc1.Diameter;
                                    var arc2 = (Arc3D)curves[CurveType.Arc][1];
                                    var arc3 = (Arc3D)curves[CurveType.Arc][2];
                                    var arc4 = (Arc3D)curves[CurveType.Arc][3];
                                    segments.Add(new Segment3D(arc1.Center, arc2.Center));
                                    segments.Add(new Segment3D(arc2.Center, arc3.Center));
                                    segments.Add(new Segment3D(arc3.Center, arc4.Center));
                                    segments.Add(new Segment3D(arc4.Center, arc1.Center));
                                }
                                else
                                {
                                    for (int p = 0; p < path.Curves.Count; p++)
                                    {
                                        segments.Add(new Segment3D(path.Curves[p].StartPoint, path.Curves[p].EndPoint));
                                    }
                                }

                                // The segments are joined into an open path, used only for its
                                // bounding box and its midpoint.
                                var holePath = new Path3D(segments, false);
                                double width = 0;
                                double length = 0;
                                // In a box wider than tall, width becomes the longer of the first
                                // two segments and minSegment2 that longer segment. In a taller
                                // box, width becomes the shorter of the two and minSegment2 the
                                // shorter one. For example, segments of 40 and 15 give width 40
                                // and length 15 when wide, and width 15 and length 40 when tall.
                                if (holePath.BoundingBox.Width >= holePath.BoundingBox.Height)
                                {
                                    if (segments[0].Length < segments[1].Length)
                                    {
                                        minSegment2 = (Segment3D)segments[1];
                                        length = segments[0].Length;
                                        width = segments[1].Length;
                                    }
                                    else
                                    {
                                        minSegment2 = (Segment3D)segments[0];
                                        width = segments[0].Length;
                                        length = segments[1].Length;
                                    }
                                }
                                else
                                {
                                    if (segments[0].Length > segments[1].Length)
                                    {
                                        minSegment2 = (Segment3D)segments[1];
                                        width = segments[1].Length;
                                        length = segments[0].Length;
                                    }
                                    else
                                    {
                                        minSegment2 = (Segment3D)segments[0];
                                        width = segments[0].Length;
                                        length = segments[1].Length;
                                    }
                                }
                                // Degenerate shapes with a zero side are not converted.
                                if (length > 0 && width > 0)
                                {
                                    // Conversion needs length below CuttingMinLength and width
                                    // plus the corner diameter below it too. For example, width 20
                                    // with diameter 6 against a limit of 25 gives 26, so no
                                    // conversion.
                                    if (length < Param.CuttingMinLength && width + diameter < Param.CuttingMinLength)
                                    {
                                        // The hole's Length takes the computed width and its Width
                                        // takes the computed length. Its Angle uses the unsigned
                                        // AngleBetween from the X axis to minSegment2, unlike the
                                        // signed angle used for slots.
                                        var hole = new PartHole() { Diameter = diameter, Length = width, Width = length, Geometry = PartHoleGeometry.Rectangle, Process = PartHoleProcess.Undefined, Origin = ToolingOrigin.Analyzed, Angle = Geometry.Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX, minSegment2.Direction, plane.Normal)) };
                                        // The rectangular hole is referenced at the midpoint of
                                        // the rebuilt outline path.
                                        hole.RefPoints = new PartHoleRefPoints(hole, c.Plane, PartHoleReference.Undefined, holePath.MidPoint, 0);
                                        converted = hole;
                                    }
                                }

                            }
                        }
                        // Contours that match no rule, or fail their thresholds, stay as they are.
                        if (converted != null)
                        {
                            convert.Add(new Tuple<PartTooling, PartTooling>(c, converted));
                        }
                    }
                }

                foreach (var converted in convert)
                {
                    // Each pair passes the original tooling and its replacement to the part, which
                    // performs the swap.
                    part.ConvertTooling(converted.Item1, converted.Item2);
                }
            }
        }

        /// <summary>
        /// Converte i fori in contorni (punzonati / tagliati) nel part
        /// </summary>
        private static void PartToConvertedPunchCuts(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            // A part without holes is left unchanged.
            if (part.GetToolings().Holes != null)
            {
                // holes -> convert to contours (punched / cutting)
                List<Tuple<PartTooling, PartTooling>> convert = new List<Tuple<PartTooling, PartTooling>>();
                foreach (var h in part.GetToolings().Holes)
                {
                    // Only circular, slotted and rectangular holes made by punching, drilling,
                    // cutting or an undefined process are candidates.
                    if (h.Geometry == PartHoleGeometry.Circle
                        || h.Geometry == PartHoleGeometry.Slotted
                        || h.Geometry == PartHoleGeometry.Rectangle)
                    {
                        if (h.Process == PartHoleProcess.Punching
                            || h.Process == PartHoleProcess.Drilling
                            || h.Process == PartHoleProcess.Cutting
                            || h.Process == PartHoleProcess.Undefined)
                        {
                            // Because && binds tighter than ||, these are three alternatives, each
                            // requiring a hole with no options. For example, a circle of diameter
                            // 12 against a CuttingMinDiameter of 10 becomes a contour, while the
                            // same circle with any option stays a hole.
                            if (h.Geometry == PartHoleGeometry.Circle
                                && h.Options.Count == 0
                                && h.Diameter >= Param.CuttingMinDiameter
                                || h.Geometry == PartHoleGeometry.Slotted
                                && h.Options.Count == 0
                                && (h.Diameter >= Param.CuttingMinDiameter || h.Length >= Param.CuttingMinLength)
                                || h.Geometry == PartHoleGeometry.Rectangle
                                && h.Options.Count == 0
                                && (h.Width >= Param.CuttingMinLength || h.Length >= Param.CuttingMinLength))
                            {
                                // The contour takes its plane from the hole's reference points and
                                // its outline from the face of the first 3D geometry, built with a
                                // 1e-6 tolerance.
                                PartContour contour = new PartContour(PartContourType.Inline, h.RefPoints.Plane, h.Get3DGeometries(0.000001)[0].Geometry.Face.Outline);
                                // As with holes made from contours, the new contour is marked as
                                // analyzed and its process is left undefined.
                                contour.Origin = ToolingOrigin.Analyzed;
                                contour.Process = PartContourProcess.Undefined;
                                convert.Add(new Tuple<PartTooling, PartTooling>(h, contour));
                            }
                        }
                    }
                }

                foreach (var converted in convert)
                {
                    // The swaps are applied only after the scan, so the Holes collection is not
                    // changed while it is being enumerated.
                    part.ConvertTooling(converted.Item1, converted.Item2);
                }
            }
        }

        /// <summary>
        /// Restituisce il part
        /// </summary>
        protected ValvoNia.Cad.Cam3D.ProjectStructure.Part GetPart()
        {
            // Returns null when no analyzer was supplied.
            return ifcAnalyzer?.GetPart();
        }

        /// <summary>
        /// Restituisce il part dalla libreria materiale
        /// </summary>
        protected void GetPartSolid()
        {
            // The solid is read at the Cam3D position. The field is replaced only when an Eyeshot
            // solid is actually obtained; otherwise it keeps its earlier value.
            var solid = CadObject.GetPartSolid(CadSolidPosition.Cam3DPosition);
            if (solid != null && solid.Entity != null)
            {
                var solidDevDept = solid.GetEntitySolid();
                if (solidDevDept != null)
                {
                    part = solidDevDept;
                }
            }
        }


        /// <summary>
        /// Aggiorna le proprietà delle dimensioni princiapli del part
        /// </summary>
        protected virtual void UpdateProfileItem()
        {            
            // Both the project Part and a solid, normally set by GetPartSolid, are needed; if
            // either is missing, nothing is updated.
            var projectPart = GetPart();
            if (projectPart != null && part != null)
            {
                var profileItem = projectPart.GetPartProfileItem();
                if (profileItem != null)
                {
                    // BoxSize gives the part length as X and its width as Y.
                    if (part.BoxSize != null)
                    {
                        // Only length and width are taken from the solid's box; the Z extent is
                        // not used here.
                        profileItem.Length = part.BoxSize.X;
                        profileItem.Width = part.BoxSize.Y;
                    }
                }
            }
        }

        /// <summary>
        /// Analizza i contorni
        /// </summary>
        protected virtual void AnalyzeContours()
        {

        }


        /// <summary>
        /// Esegue l'analisi de part.
        /// </summary>
        protected abstract void Run();

        /// <summary>
        /// Aggiunge le lavorazioni al Part o Assembly
        /// </summary>
        protected abstract void AddToolings();

        /// <summary>
        /// Esegue la rotazione delle squadrette o profili tubolari sulla base di un orientamento prefissato
        /// Per i profili tubolari richiede l'applicazione di una matrice di rotazione di 90 gradi.
        /// La profilatura Y da applicarsi nei macro invece è gestita  e per i profili che richiedono un'ulteriore rotazione rispetto alla
        /// nostra scelta derivata dal run.
        /// </summary>
        protected virtual void RotateAnglesAndTubes()
        {

        }

        /// <summary>
        /// Converte il profilo in formato flat / std (standard)
        /// </summary>
        protected virtual void ConvertToStandardFlats()
        {

        }

        /// <summary>
        /// Aggiorna i valori di raggio della coppella nei fori e tagli svasati (macro LHolePunching 1 e LCutting 14)
        /// </summary>
        protected virtual void UpdateMacroCopingRadius()
        {

        }
    }
}
