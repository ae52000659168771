/*
 * Places one erection mark on an assembly's main part. It classifies the part as beam or column
 * from the world direction of its extrusion, picks a side face from the profile type and compass
 * settings, and picks a start corner of that face. From that corner it steps along X looking for a
 * spot where a small square fits inside the face, clear of holes and existing scribings. OnRun
 * drives the steps in a fixed order, each step reading fields that the step before wrote, with a
 * cancel check between them. The result holds either symbol scribings (a triangle and a circle) or
 * a text marking, keyed by part name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Scribing;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using static abc;
using EyeshotEntities = devDept.Eyeshot.Entities;
using CadEyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// State from each step lives in instance fields that OnRun sets at the start of a run. The
    /// exceptions are faceIndex, markPlane and forwardDirection, which are only written when their
    /// step finds something, so they can carry over from an earlier run of the same instance.
    /// </summary>
    public class ComputeErectionMarksProcess : ApplicationProcess<ComputeErectionMarksProcessRunArgs, ComputeErectionMarksProcess.ErectionMarksResult>
    {
        /// <summary>
        /// Output of a run: scribing paths per part name and part id, and at most one erection-mark
        /// marking per part name. Both dictionaries are created lazily, so either can be null.
        /// </summary>
        public class ErectionMarksResult
        {
            private Assembly assembly;
            /// <summary>
            /// Keyed by part name, then by part id, holding the list of (plane, path) pairs to
            /// scribe on that part.
            /// </summary>
            private Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>> scribings;
            private Dictionary<string, PartMarking> markings;

            public Assembly Assembly => assembly;

            public Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>> Scribings => scribings;

            public Dictionary<string, PartMarking> Markings => markings;

            public ErectionMarksResult(Assembly assembly)
            {
                this.assembly = assembly;
            }

            /// <summary>
            /// Returns true if Scribings or Markings are not empty.
            /// </summary>
            /// <returns>True if Scribings or Markings are not empty.</returns>
            public bool HasToolings()
            {
                // A null dictionary counts as empty. A Scribings dictionary whose per-part entries
                // hold only empty lists still makes this true, which is what OnRun's symbol branch
                // produces for every part.
                if(Scribings is { Count: > 0 } || Markings is { Count: > 0 })
                    return true;

                return false;
            }

            /// <summary>
            /// Creates the nested dictionaries on demand. With PartPlane.None or a null path, only
            /// the part name and id keys are registered. Example: AddScribing(n, 3, PartPlane.None,
            /// null) leaves Scribings[n][3] as an empty list.
            /// </summary>
            public void AddScribing(string partName, int partId, PartPlane plane, Path3D path)
            {
                if (scribings == null)
                    scribings = new Dictionary<string, Dictionary<int, List<Tuple<PartPlane, Path3D>>>>();

                if (!scribings.ContainsKey(partName))
                    scribings.Add(partName, new Dictionary<int, List<Tuple<PartPlane, Path3D>>>());

                if (!scribings[partName].ContainsKey(partId))
                    scribings[partName].Add(partId, new List<Tuple<PartPlane, Path3D>>());

                if (plane != PartPlane.None && path != null)
                    scribings[partName][partId].Add(new Tuple<PartPlane, Path3D>(plane, path));
            }

            /// <summary>
            /// Keeps only the first marking per part name. Later calls for the same name build a
            /// PartMarking and then discard it.
            /// </summary>
            public void AddMarking(string partName, string markText, Point3D point, PartPlane plane)
            {
                if (markings == null)
                    markings = new Dictionary<string, PartMarking>();

                var marking = new PartMarking(markText, point, plane) { Type = PartMarkingType.ErectionMark };

                if (!markings.ContainsKey(partName))
                    markings.Add(partName, marking);
            }
        }

        #region Privates
        private Assembly assembly;
        private ProjectPreviewObject graphics;
        private PartGraphics partGraphics;
        private Matrix assemblyTransformation;
        private Matrix partTransformation;
        private EyeshotEntities.Solid partSolid;
        private List<Face3D> faces;
        private DefaultPartType partType;
        /// <summary>
        /// markPlane is the side of the part chosen for the mark. faceIndex is the index into faces
        /// of the first face found on that side, and stays -1 until a face is found.
        /// </summary>
        private PartPlane markPlane;
        private int faceIndex = -1;
        /// <summary>
        /// True means the search starts at the face's max corner and steps toward -X. False means
        /// it starts at the min corner and steps toward +X (see ComputeMarkLocation).
        /// </summary>
        private bool forwardDirection = true;

        /// <summary>
        /// Key of the assembly graphics item whose PartGraphics belongs to the main part; it
        /// selects the assembly and part transformations.
        /// </summary>
        private int itemOrder;
        private Point3D markLocation;
        private ErectionMarkLocation erectionMarkLocation;
        private ErectionMarkSymbol markSymbol;
        /// <summary>
        /// Degrees by which the compass is rotated about world Z before the east, west, north or
        /// south vector is compared with the part axes.
        /// </summary>
        private double northPosition;
        /// <summary>
        /// Farthest distance from the start corner at which candidate positions are tried.
        /// </summary>
        private double maxLengthToExtremity;
        /// <summary>
        /// Largest angle, in degrees, between the extrusion and world +Z or -Z for the part to
        /// count as a column.
        /// </summary>
        private double maxAngleForColumn;

        public override string Name { get { return lch(169674); } }
        public override string Text { get { return lch(169713); } }
        #endregion

        #region Constructor
        /// <summary>
        /// Defaults used until OnRun copies the run arguments: south-east location, symbol mark,
        /// compass at 90 degrees, search length 100 and column tolerance 10 degrees.
        /// </summary>
        public ComputeErectionMarksProcess()
        {
            assembly = null;
            graphics = null;
            faces = null;
            erectionMarkLocation = ErectionMarkLocation.SouthEast;
            markSymbol = ErectionMarkSymbol.Symbol;
            northPosition = 90.0;
            maxLengthToExtremity = 100.0;
            maxAngleForColumn = 10.0;
        }
        #endregion

        /// <summary>
        /// Drops the references to the assembly, graphics, transformations and solids. markLocation
        /// and the computed settings are left as they are.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            assembly = null;
            graphics = null;
            partGraphics = null;
            assemblyTransformation = null;
            partTransformation = null;
            partSolid = null;
            faces = null;
        }
        /// <summary>
        /// The steps must run in this order. InitializeGraphics fills partGraphics, the
        /// transformations and faces; ComputePartType needs those; ComputeMarkPlane needs partType
        /// and faces; ComputeDirection needs markPlane; ComputeMarkLocation needs faceIndex and
        /// forwardDirection. Any exception, including a cancel, is logged and aborts the run.
        /// param.Result then holds whatever result was at that moment, which is null if the failure
        /// came before the result was created.
        /// </summary>
        protected override void OnRun(RunParam<ComputeErectionMarksProcessRunArgs, ErectionMarksResult> param)
        {
            Part mainPart;
            OnLog(LogEventType.Message, Name + lch(169657), "");
            OnStarted(ValvoNia.Base.Traduction.TradWord(lch(169451)));
            ErectionMarksResult result = null;

            try
            {
                // A missing assembly throws here and is reported through the catch below like any
                // other failure.
                if (param.Args.Assembly == null)
                    throw new ArgumentNullException(lch(169466));
                assembly = param.Args.Assembly;
                markSymbol = param.Args.MarkSymbol;
                erectionMarkLocation = param.Args.MarkLocation;
                northPosition = param.Args.NorthPosition;
                mainPart = assembly.GetMainPart();
                maxAngleForColumn = param.Args.MaxAngleForColumn;
                maxLengthToExtremity = param.Args.MaxLengthToExtremity;
                graphics = param.Args.Graphics;
                // Without a main part nothing is computed and the result stays null.
                if (mainPart != null)
                {
                    // Existing erection-mark scribings and markings on the main part are removed
                    // first, so the newly computed mark is not stacked on an older one. The new
                    // marks are returned in the result rather than added here.
                    mainPart.GetToolings().RemoveScribings(PartScribingType.ErectionMark);
                    mainPart.GetToolings().RemoveMarkings(PartMarkingType.ErectionMark);
                    if (Cancel) throw new OperationCanceledException();
                    InitializeGraphics(mainPart);
                    if (Cancel) throw new OperationCanceledException();
                    ComputePartType(mainPart);
                    if (Cancel) throw new OperationCanceledException();
                    ComputeMarkPlane(mainPart);
                    if (Cancel) throw new OperationCanceledException();
                    ComputeDirection();
                    if (Cancel) throw new OperationCanceledException();
                    ComputeMarkLocation();
                    if (Cancel) throw new OperationCanceledException();
                    result = new ErectionMarksResult(param.Args.Assembly);
                    if (markSymbol == ErectionMarkSymbol.Symbol)
                    {
                        // Every part in the assembly gets an empty entry, so the result lists all
                        // parts even though only the main part receives paths.
                        foreach (Part item in assembly.GetParts())
                        {
                            result.AddScribing(item.Name, item.Id, PartPlane.None, null);
                        }
                        // With no location found, the main part keeps only its empty entry.
                        if (markLocation != null)
                        {
                            foreach (var path in GetSymbolPaths())
                            {
                                result.AddScribing(mainPart.Name, mainPart.Id, markPlane, path);
                            }
                        }
                    }
                    else
                    {
                        // The text is the main part's name unless AssemblyNameMark asks for the
                        // assembly name. Any other non-symbol option keeps the part name.
                        string markText = mainPart.Name;
                        if (markSymbol == ErectionMarkSymbol.AssemblyNameMark)
                            markText = param.Args.Assembly.Name;

                        // No marking is added when no spot was found, so Markings stays null in
                        // that case.
                        if (markLocation != null)
                            result.AddMarking(mainPart.Name, markText, markLocation, markPlane);
                    }
                }
            }
            catch (Exception ex)
            {
                OnLog(ex, lch(169459) + Name + lch(169368));
                OnAborted(ex);
            }
            param.Result = result;
        }
        /// <summary>
        /// Uses the caller's graphics if given, otherwise builds them from the assembly. Each early
        /// return leaves partGraphics, the transformations and faces unset, and the later steps
        /// read those fields directly.
        /// </summary>
        private void InitializeGraphics(Part part)
        {
            if (assembly == null) return;
            if (graphics == null)
                graphics = assembly.GetGraphics(false, null);
            if (graphics == null) return;
            if (graphics.Entities == null || graphics.Entities.Count == 0) return;
            if (graphics.AssemblyItems == null || graphics.AssemblyItems.Count == 0) return;
            var partItems = graphics.GetPartItems(-1);
            partGraphics = graphics.GetPartGraphicsById(part.Id);
            // If no item matches, FirstOrDefault yields a default pair whose Key is 0.
            itemOrder = partItems.Where(IsCurrentPartGraphics).FirstOrDefault().Key;
            assemblyTransformation = graphics.GetAssemblyTransformationByItemOrder(itemOrder);
            partTransformation = graphics.GetPartTransformation(itemOrder);
            partSolid = GetPartSolid(partGraphics);
            // These faces come from the part solid after its toolings are cut away, so the chosen
            // face reflects the finished part.
            faces = CadEyeshotHelper.GetFaces(partSolid);
        }
        /// <summary>
        /// The extrusion is normalised, then carried through the part and then the assembly
        /// transformation into world space. Example with maxAngleForColumn 10: an extrusion 8
        /// degrees off +Z, or 8 degrees off -Z, gives Column; one 12 degrees off gives Beam. A null
        /// extrusion keeps Beam.
        /// </summary>
        private void ComputePartType(Part part)
        {
            DefaultPartType type = DefaultPartType.Beam;

            var extrusion = partGraphics.Extrusion.Extrusion.ToVector();

            if (extrusion != null)
            {
                extrusion.Normalize();
                extrusion.TransformBy(partTransformation);
                extrusion.TransformBy(assemblyTransformation);
                if (Utility.RadiansToDegrees(Vector3D.AngleBetween(extrusion, Vector3D.AxisZ)) <= maxAngleForColumn
                    || Utility.RadiansToDegrees(Vector3D.AngleBetween(extrusion, Vector3D.NegativeAxisZ)) <= maxAngleForColumn)
                {
                    type = DefaultPartType.Column;
                }
            }

            partType = type;
        }
        /// <summary>
        /// Plates always use the inside face and beams the left face. Columns choose left or right
        /// by comparing the part's world +Y and -Y axes with the east or west compass vector; the
        /// side whose axis is closer wins. The first face whose classified plane matches sets
        /// faceIndex and markPlane. If no face matches, both keep their previous values.
        /// </summary>
        private void ComputeMarkPlane(Part part)
        {
            PartPlane plane = PartPlane.None;
            if (partGraphics.GetProfileType() == ProfileType.Plate)
            {
                plane = PartPlane.Inside;
            }
            else if (partType == DefaultPartType.Beam)
            {
                plane = PartPlane.Left;
            }
            else
            {
                Vector3D direction = null;
                switch (erectionMarkLocation)
                {
                    case ErectionMarkLocation.SouthEast:
                    case ErectionMarkLocation.NorthEast:
                        direction = new Vector3D(1, 0, 0);
                        break;
                    case ErectionMarkLocation.SouthWest:
                    case ErectionMarkLocation.NorthWest:
                        direction = new Vector3D(-1, 0, 0);
                        break;
                }
                // northPosition is in degrees and turns the compass vector about world Z; the
                // default of 90 turns the east vector a quarter turn.
                Rotation3D rotation = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(northPosition));
                direction.TransformBy(rotation.Matrix);

                Vector3D axisY = Vector3D.AxisY;
                axisY.TransformBy(partTransformation);
                axisY.TransformBy(assemblyTransformation);
                Vector3D negativeAxisY = Vector3D.NegativeAxisY;
                negativeAxisY.TransformBy(partTransformation);
                negativeAxisY.TransformBy(assemblyTransformation);

                double angleToAxisY = Utility.RadiansToDegrees(Vector3D.AngleBetween(axisY, direction));
                double angleToNegativeAxisY = Utility.RadiansToDegrees(Vector3D.AngleBetween(negativeAxisY, direction));
                // The angles to +Y and to -Y always add up to 180 degrees. They are therefore
                // equal only when the compass vector is perpendicular to the part's Y axis, and in
                // that case the south or north vector is tried instead.
                if (Math.Abs(angleToNegativeAxisY - angleToAxisY) < 0.0001)
                {
                    switch (erectionMarkLocation)
                    {
                        case ErectionMarkLocation.SouthEast:
                        case ErectionMarkLocation.SouthWest:
                            direction = new Vector3D(0, -1, 0);
                            break;
                        case ErectionMarkLocation.NorthEast:
                        case ErectionMarkLocation.NorthWest:
                            direction = new Vector3D(0, 1, 0);
                            break;
                    }
                    direction.TransformBy(rotation.Matrix);
                    angleToAxisY = Utility.RadiansToDegrees(Vector3D.AngleBetween(axisY, direction));
                    angleToNegativeAxisY = Utility.RadiansToDegrees(Vector3D.AngleBetween(negativeAxisY, direction));
                }

                if (angleToAxisY < angleToNegativeAxisY)
                    plane = PartPlane.Left;
                else if (angleToAxisY > angleToNegativeAxisY)
                    plane = PartPlane.Right;
                else
                    plane = PartPlane.None;
            }

            // The face order returned by CadEyeshotHelper.GetFaces decides which face wins when
            // several lie on the same side.
            for (int i = 0; i < faces.Count; i++)
            {
                if (Cam3DHelper.GetPlane(faces[i], part.GetProfile(), false, null) == plane)
                {
                    faceIndex = i;
                    markPlane = plane;
                    return;
                }
                if (Cancel) throw new OperationCanceledException();
            }
        }
        /// <summary>
        /// Only beam profiles get a direction here; for other profiles, or when markPlane is None,
        /// forwardDirection keeps its previous value. For columns, forward is chosen when the
        /// part's world X axis points down or is level (Z at most 0), and backward when it points
        /// up. For beams, the part's world +X and -X axes are compared with the rotated east or
        /// west vector, falling back to south or north when that vector is perpendicular to the
        /// part's X axis. Forward means +X is the closer axis.
        /// </summary>
        private void ComputeDirection()
        {
            if (PartPlane.None == markPlane) return;
            if (partGraphics.GetProfileType() != ProfileType.Beam) return;
            if (partType == DefaultPartType.Column)
            {
                Vector3D partAxis = Vector3D.AxisX;
                partAxis.TransformBy(partTransformation);
                partAxis.TransformBy(assemblyTransformation);
                forwardDirection = partAxis.Z > 0 ? false : true;
                return;
            }

            Vector3D axisX = Vector3D.AxisX;
            axisX.TransformBy(partTransformation);
            axisX.TransformBy(assemblyTransformation);
            Vector3D negativeAxisX = Vector3D.NegativeAxisX;
            negativeAxisX.TransformBy(partTransformation);
            negativeAxisX.TransformBy(assemblyTransformation);

            Vector3D direction = null;
            switch (erectionMarkLocation)
            {
                case ErectionMarkLocation.SouthEast:
                case ErectionMarkLocation.NorthEast:
                    direction = new Vector3D(1, 0, 0);
                    break;
                case ErectionMarkLocation.SouthWest:
                case ErectionMarkLocation.NorthWest:
                    direction = new Vector3D(-1, 0, 0);
                    break;
            }
            Rotation3D rotation = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(northPosition));
            double angleToAxisX, angleToNegativeAxisX;
            direction.TransformBy(rotation.Matrix);
            angleToAxisX = Utility.RadiansToDegrees(Vector3D.AngleBetween(direction, axisX));
            angleToNegativeAxisX = Utility.RadiansToDegrees(Vector3D.AngleBetween(direction, negativeAxisX));
            if (Math.Abs(angleToAxisX - angleToNegativeAxisX) < 0.0001)
            {
                switch (erectionMarkLocation)
                {
                    case ErectionMarkLocation.SouthEast:
                    case ErectionMarkLocation.SouthWest:
                        direction = new Vector3D(0, -1, 0);
                        break;
                    case ErectionMarkLocation.NorthEast:
                    case ErectionMarkLocation.NorthWest:
                        direction = new Vector3D(0, 1, 0);
                        break;
                }
                direction.TransformBy(rotation.Matrix);
                angleToAxisX = Utility.RadiansToDegrees(Vector3D.AngleBetween(direction, axisX));
                angleToNegativeAxisX = Utility.RadiansToDegrees(Vector3D.AngleBetween(direction, negativeAxisX));
            }
            forwardDirection = angleToAxisX < angleToNegativeAxisX ? true : false;
        }
        /// <summary>
        /// Builds a coordinate system on the chosen face, then looks for a spot where the mark
        /// fits. If the plane is None, no face was found or no candidate fits, markLocation stays
        /// null and no mark is emitted.
        /// </summary>
        private void ComputeMarkLocation()
        {
            markLocation = null;
            if (markPlane != PartPlane.None)
            {
                if (faceIndex > -1)
                {
                    var face = faces[faceIndex];
                    var cs = face.GetPlane(true).CS;
                    // The origin takes X and Y from the outline's bounding box, the max corner
                    // when going forward and the min corner when going backward, with Z set to 0.
                    if (forwardDirection)
                        cs.Origin = new Point3D(face.Outline.BoundingBox.Xmax, face.Outline.BoundingBox.Ymax, 0);
                    else
                        cs.Origin = new Point3D(face.Outline.BoundingBox.Xmin, face.Outline.BoundingBox.Ymin, 0);

                    // An offset of 0 uses the face outline and its holes as they are, with no
                    // margin.
                    var faceSolids = GetFaceSolids(0);
                    if (null != faceSolids)
                    {
                        // The mark square is 10 by 10, placed with offset (-5, 0) from each
                        // candidate point. originAtStart is !forwardDirection, so a search from
                        // the max corner steps toward -X and a search from the min corner steps
                        // toward +X.
                        using (ErectionMarkPlacement placement = new ErectionMarkPlacement(faceSolids, cs, new ValvoNia.Cad.Geometry.Geometry2D.Point2D(-5, 0), !forwardDirection, 10, 10, 10))
                        {
                            // The search runs up to maxLengthToExtremity in steps of 10. The
                            // location is cloned because the placement is disposed right after.
                            placement.Compute(maxLengthToExtremity, 10);
                            if (null != placement.Location)
                            {
                                markLocation = placement.Location.Clone() as Point3D;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds a closed triangle and a circle of radius 5 around markLocation. The first vertex
        /// is markLocation moved 5 along world X. The other two are that vertex rotated about a
        /// Y-parallel axis through markLocation, the second angle being exactly twice the first, so
        /// all three vertices stay 5 from markLocation. Returns an empty list when there is no
        /// plane or no location.
        /// </summary>
        private List<Path3D> GetSymbolPaths()
        {
            var paths = new List<Path3D>();
            if (markPlane != PartPlane.None && markLocation != null)
            {
                double radius = 5.0;
                Path3D triangle = new Path3D();
                Path3D circle = new Path3D();

                Point3D first = markLocation.Clone() as Point3D;
                Translation3D translation = new Translation3D(Vector3D.AxisX * radius);
                first.TransformBy(translation.Matrix);

                Point3D second = first.Clone() as Point3D;
                Rotation3D firstRotation = new Rotation3D(Vector3D.AxisY, 2.094185662882956, markLocation);
                second.TransformBy(firstRotation.Matrix);

                Point3D third = first.Clone() as Point3D;
                Rotation3D secondRotation = new Rotation3D(Vector3D.AxisY, 4.188371325765912, markLocation);
                third.TransformBy(secondRotation.Matrix);

                triangle.Curves.Add(new Segment3D(first, second));
                triangle.Curves.Add(new Segment3D(second, third));
                triangle.Curves.Add(new Segment3D(third, first));
                paths.Add(triangle);

                // The circle uses the plane Cam3DHelper derives from markPlane and is centred on
                // markLocation.
                circle.Curves.Add(new Circle3D(Cam3DHelper.GetPlane(markPlane), markLocation, radius));
                paths.Add(circle);
            }

            return paths;
        }
        /// <summary>
        /// Returns the part's first 3D solid with the extruded solids of the break, macro, hole,
        /// marking and scribing collections cut away. The deformed profile solid is used when
        /// present, otherwise the plain one. Non-extruded tooling solids are skipped, and a
        /// subtraction that returns null leaves the solid as it was. Any exception makes this
        /// return null.
        /// </summary>
        private static EyeshotEntities.Solid GetPartSolid(PartGraphics graphicsItem)
        {
            if (graphicsItem != null && graphicsItem.Type == EntityType.Part)
            {
                if (graphicsItem.Id > -1)
                {
                    try
                    {
                        EyeshotEntities.Solid solid = null;
                        var profileSolid = graphicsItem.FastDeformedPartProfileSolid;
                        if (null == profileSolid)
                            profileSolid = graphicsItem.FastPartProfileSolid;
                        graphicsItem.GetProfileType();
                        if (null != profileSolid)
                        {
                            var deformation = profileSolid.ItemData.Deformation;
                        }

                        SolidCollectionData breakSolids = graphicsItem.BreakSolids;
                        SolidCollectionData macroSolids = graphicsItem.MacroSolids;
                        SolidCollectionData holeSolids = graphicsItem.RealHoleSolids;
                        SolidCollectionData markingSolids = graphicsItem.RealMarkingSolids;
                        SolidCollectionData scribingSolids = graphicsItem.RealScribingSolids;
                        if (profileSolid != null)
                        {
                            if (null != profileSolid.Solid)
                            {
                                var profileSolids = profileSolid.Solid.GetSolids3D(Core.Cad.LocalSettings.GraphicOptions.Tolerance, null);
                                if (profileSolids != null && profileSolids.Count > 0)
                                    solid = profileSolids[0];

                                if (null != solid)
                                {
                                    // The cuts are applied in this collection order, each to the
                                    // running result of the previous ones.
                                    foreach (var collection in new[] { breakSolids, macroSolids, holeSolids, markingSolids, scribingSolids })
                                    {
                                        if (collection == null || collection.Solids == null || collection.Solids.Count == 0)
                                            continue;

                                        foreach (var item in collection.Solids)
                                        {
                                            if (item.Solid != null && item.ElementData != null)
                                            {
                                                if (item.Solid is ExtrudedSolid extrudedSolid)
                                                {
                                                    var toolingSolids = extrudedSolid.GetSolids3D(Core.Cad.LocalSettings.GraphicOptions.Tolerance, null);
                                                    if (toolingSolids != null && toolingSolids.Count > 0)
                                                    {
                                                        foreach (var toolingSolid in toolingSolids)
                                                        {
                                                            var remaining = CadEyeshotHelper.GetSolidByRemove(solid, toolingSolid, false);
                                                            if (null != remaining)
                                                                solid = remaining;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        return solid;
                    }
                    catch
                    {
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Builds the solids the mark may sit in. The face outline is projected onto the face's
        /// plane and extruded 10 units along that plane's -Z, and each inner loop is extruded the
        /// same way and subtracted. Then ComputeScribingProcess runs on the assembly, and each
        /// main-part scribing on markPlane is extruded and subtracted too, so the result can be
        /// several pieces clear of holes and scribings. Returns null when the face has no outline
        /// curves or no coordinate system.
        /// </summary>
        private List<EyeshotEntities.Solid> GetFaceSolids(double offset = 0)
        {
            var face = faces[faceIndex];
            var cs = face.GetPlane(true).CS;
            var solids = new List<EyeshotEntities.Solid>();

            if (face != null && face.Outline != null && face.Outline.Curves != null && face.Outline.Curves.Count > 0 && cs != null)
            {
                var outlinePath = face.Outline.Clone() as Path3D;
                outlinePath.Polygonize(Core.Cad.LocalSettings.GraphicOptions.Tolerance);
                outlinePath.ProjectTo(new PlanarSurface(cs.Origin, cs.AxisZ));
                var outline = CadEyeshotHelper.ToCompositeCurve(outlinePath);
                outline.Regen(Core.Cad.LocalSettings.GraphicOptions.Tolerance);
                // A positive offset offsets the outline by -offset and each inner loop by +offset,
                // leaving a margin. A result only replaces the curve when it is a CompositeCurve.
                if (offset > 0)
                {
                    var offsetCurve = outline.Offset(-1.0 * offset, CadEyeshotHelper.ToVector3D(cs.AxisZ), Core.Cad.LocalSettings.GraphicOptions.Tolerance, true).FirstOrDefault();
                    if (offsetCurve is EyeshotEntities.CompositeCurve)
                        outline = offsetCurve as EyeshotEntities.CompositeCurve;
                }

                List<EyeshotEntities.CompositeCurve> inlines = new List<EyeshotEntities.CompositeCurve>();
                if (face.Inlines != null && face.Inlines.Count > 0)
                {
                    foreach (var path in face.Inlines)
                    {
                        if (path.Curves != null && path.Curves.Count > 0)
                        {
                            var inlinePath = path.Clone() as Path3D;
                            inlinePath.Polygonize(Core.Cad.LocalSettings.GraphicOptions.Tolerance);
                            inlinePath.ProjectTo(new PlanarSurface(cs.Origin, cs.AxisZ));
                            var inline = CadEyeshotHelper.ToCompositeCurve(inlinePath);
                            if (offset > 0)
                            {
                                var offsetCurve = inline.Offset(offset, CadEyeshotHelper.ToVector3D(cs.AxisZ), Core.Cad.LocalSettings.GraphicOptions.Tolerance, true).FirstOrDefault();
                                if (offsetCurve is EyeshotEntities.CompositeCurve)
                                    inline = offsetCurve as EyeshotEntities.CompositeCurve;
                            }
                            inlines.Add(inline);
                        }
                    }
                }

                var faceSolid = CadEyeshotHelper.GetExtrudedSolid(outline, CadEyeshotHelper.ToVector3D(cs.AxisZ) * -10, Core.Cad.LocalSettings.GraphicOptions.Tolerance);

                if (null != faceSolid)
                {
                    // A subtraction that returns null ends the loop and leaves no face solid.
                    if (null != inlines && inlines.Count > 0)
                    {
                        foreach (var curve in inlines)
                        {
                            var inlineSolid = CadEyeshotHelper.GetExtrudedSolid(curve, CadEyeshotHelper.ToVector3D(cs.AxisZ) * -10, Core.Cad.LocalSettings.GraphicOptions.Tolerance);
                            if (null != inlineSolid)
                            {
                                faceSolid = CadEyeshotHelper.GetSolidByRemove(faceSolid, inlineSolid, false);
                                if (null == faceSolid)
                                    break;
                            }
                        }
                    }
                }

                if (null != faceSolid)
                    solids.Add(faceSolid);

                // The options are fresh defaults, and only their MaximumDistance is read.
                ScribingComputationOptions options = new ScribingComputationOptions();
                using (var scribingProcess = new ComputeScribingProcess())
                {
                    // The scribing run has AddScribingOnSecondaries, AddMarking,
                    // AddPositioningMark and Trim off and skips the welding check. Only the main
                    // part's entry of its result is read below.
                    var scribingResult = scribingProcess.Run(new ComputeScribingProcessRunArgs(null, null) { Assembly = assembly, Graphics = graphics != null ? graphics : null, AddScribingOnSecondaries = false, MaximumDistance = options.MaximumDistance, EdgeGap = 0, ProfileOptions = new ValvoNia.Cad.Scribing.ProfileScribingOptions(), IsWeldingProcess = true, Unfolded = false, AddMarking = false, MarkingMainPartOnly = false, AddPositioningMark = false, FlangeGap = 0, NoWeldingCheck = true, Trim = false });
                    List<EyeshotEntities.Solid> scribingSolids = new List<EyeshotEntities.Solid>();
                    if (null != scribingResult)
                    {
                        if (scribingResult.Scribings != null && scribingResult.Scribings.Count > 0)
                        {
                            var mainPart = assembly.GetMainPart();
                            foreach (var id in scribingResult.Scribings[mainPart.Name].Keys)
                            {
                                foreach (var tuple in scribingResult.Scribings[mainPart.Name][id])
                                {
                                    // Only scribings on the mark's plane are kept. Each is
                                    // extruded 20 units against the face normal with tolerance
                                    // 0.5, which is deeper than the 10-unit face solid.
                                    if (tuple.Item4 == markPlane)
                                    {
                                        var direction = face.Normal.Clone() as Core.Cad.Geometry.Geometry3D.Vector3D;
                                        direction.Normalize();
                                        direction.Reverse();
                                        direction *= 20;
                                        var scribingSolid = CadEyeshotHelper.GetExtrudedSolid(tuple.Item5, direction, 0.5);
                                        scribingSolids.Add(scribingSolid);
                                    }
                                }
                            }

                            // Whenever the scribing result has entries, the list built above is
                            // replaced by the pieces of the face solid left after removing the
                            // scribing solids.
                            solids = CadEyeshotHelper.GetSolidsByRemove(faceSolid, scribingSolids, false);
                        }
                    }
                }
                return solids;
            }
            return null;
        }

        /// <summary>
        /// Matches the graphics item that holds the main part's PartGraphics; it is used to find
        /// that item's order.
        /// </summary>
        private bool IsCurrentPartGraphics(
            KeyValuePair<int, PartGraphics> a)
        {
            return a.Value == partGraphics;
        }
        #region Other

        #region ErectionMarkPlacement
        /// <summary>
        /// Finds the first point, along a line of candidates, where a square mark solid fits wholly
        /// inside one of the given face solids. Location stays null until Compute finds a fit.
        /// </summary>
        private class ErectionMarkPlacement : IDisposable
        {
            #region Privates
            private Point3D location;
            private CoordinateSystem3D coordinateSystem;
            private Point2D offset;
            private double width;
            private double height;
            private double edgeGap;
            /// <summary>
            /// Candidate points measured from the start corner, nearest first. The list is null
            /// until computed and is reset to null after a failed search.
            /// </summary>
            private List<Point3D> candidates;
            private List<EyeshotEntities.Solid> faceSolids;
            private EyeshotEntities.Solid markSolid;
            private bool originAtStart;
            #endregion

            #region Publics
            public Point3D Location => location;
            #endregion

            #region Constructor
            public ErectionMarkPlacement(List<EyeshotEntities.Solid> faceSolid, CoordinateSystem3D cs, Point2D offset, bool originAtStart, double width = 0, double height = 0, double edgeGap = 0)
            {
                faceSolids = faceSolid;
                coordinateSystem = cs;
                this.offset = offset;
                this.width = width;
                this.height = height;
                this.edgeGap = edgeGap;
                candidates = null;
                this.originAtStart = originAtStart;
            }
            #endregion

            public void Dispose()
            {
                faceSolids = null;
                candidates = null;
            }
            /// <summary>
            /// Candidates are computed on first use and tried nearest first. The first one that
            /// fits is cloned into Location and true is returned. When none fits, the candidates
            /// are cleared, so another call computes them again, and false is returned.
            /// </summary>
            public bool Compute(double max = 100d, double step = 10)
            {
                if (faceSolids != null)
                {
                    if (candidates == null)
                        ComputeCandidates(max, step);

                    if (candidates != null)
                    {
                        if (candidates.Count > 0)
                        {
                            ComputeMarkSolid();
                            if (faceSolids != null)
                            {
                                foreach (var p in candidates)
                                {
                                    if (Fits(p))
                                    {
                                        location = p.Clone() as Point3D;
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    candidates = null;
                }
                return false;
            }
            #region Privates
            /// <summary>
            /// Steps from the origin along world X, toward +X when originAtStart is true and toward
            /// -X otherwise, keeping points within max. Example with max 100 and step 10: points at
            /// 10, 20 … 100 are added; at index 11 the point is 110 away and rejected, and the
            /// check 11*10 &gt; 100 ends the loop, giving 10 candidates. The origin itself is never
            /// a candidate. With max at most 0, or with the plane's Z axis parallel to X,
            /// candidates stays null.
            /// </summary>
            private void ComputeCandidates(double max = 100d, double step = 10)
            {
                if (max > 0)
                {
                    if (coordinateSystem != null && coordinateSystem.Origin != null)
                    {
                        Vector3D vX = Vector3D.AxisX;
                        if (!Vector3D.Cross(coordinateSystem.AxisZ, vX).IsZero)
                        {
                            candidates = new List<Point3D>();
                            bool done = false;
                            int direction = originAtStart ? 1 : -1;
                            int index = 1;
                            while (!done)
                            {
                                Translation3D translation = new Translation3D(vX * direction * index * step);
                                Point3D candidate = coordinateSystem.Origin.Clone() as Point3D;
                                candidate.TransformBy(translation.Matrix);
                                if (Point3D.Distance(coordinateSystem.Origin, candidate, 8) <= max + 0.0001)
                                    candidates.Add(candidate);
                                if (index++ * step > max)
                                    done = true;
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Builds the mark as a width-by-height rectangle in the plane spanned by world X and
            /// Z×X. It is placed at the world origin by offset and extruded along -Z of the face
            /// coordinate system with tolerance 0.5; Fits moves copies of it to each candidate.
            /// With zero width or zero height, no solid is built.
            /// </summary>
            private void ComputeMarkSolid()
            {
                if (width > 0)
                {
                    if (height > 0)
                    {
                        var axisX = Vector3D.AxisX;
                        var axisY = Vector3D.Cross(coordinateSystem.AxisZ, axisX);
                        var rectangle = new Rectangle3D(new PlanarSurface(Point3D.Origin, axisX, axisY), offset, width, height);
                        markSolid = CadEyeshotHelper.GetExtrudedSolid(CadEyeshotHelper.ToCompositeCurve(rectangle.ToPath()), CadEyeshotHelper.ToVector3D(coordinateSystem.AxisZ * -1.0), 0.5);
                    }
                }
            }
            /// <summary>
            /// A copy of the mark solid is translated by the candidate's coordinates and
            /// intersected with each face solid. It fits when the intersection is a single piece
            /// and subtracting that piece leaves nothing of the mark, so the mark lies wholly
            /// inside that face solid. One containing face solid is enough, and an empty face-solid
            /// list accepts any point.
            /// </summary>
            private bool Fits(Point3D point)
            {
                if (faceSolids != null)
                {
                    if (point != null)
                    {
                        var solid = markSolid.Clone() as EyeshotEntities.Solid;
                        solid.TransformBy(new global::devDept.Geometry.Translation(new global::devDept.Geometry.Vector3D(point.X, point.Y, point.Z)));
                        if (faceSolids.Count > 0)
                        {
                            foreach (var face in faceSolids)
                            {
                                var fits = false;
                                var intersection = EyeshotEntities.Solid.Intersection(face, solid, 0);
                                if (intersection != null)
                                {
                                    if (intersection.Length == 1)
                                    {
                                        var difference = EyeshotEntities.Solid.Difference(solid, intersection[0], 0);
                                        fits = difference == null || difference.Length == 0 ? true : false;
                                    }
                                    else
                                    {
                                        fits = false;
                                    }
                                }

                                if (fits)
                                    return true;
                            }
                        }
                        else
                            return true;
                    }
                }

                return false;
            }
            #endregion

        }
        #endregion

        #endregion
    }
}
