/*
 * Builds one part entry of a CAM3D project from a model part and records its outcome in the export
 * log. GetPart drives the flow: it reads the position number as the part guid, adds a log row,
 * checks the name, resolves material and profile, and returns early for concrete parts or parts
 * whose profile cannot be resolved. Once the part is in the project, it is linked to its assembly,
 * its dimensions, weights, deformations, treatment, painting, user attributes and holes are
 * attached, and any problem is stored both as a PartError and as text on the log row. For
 * poly-beams with a bar section, ComputeFoldData stores extrusion points, fold angles, fold types,
 * a neutral fiber and its unfolded copy; the public unfold, normal and angle methods read only
 * that stored state, so they give unfolded results only after GetPart has run it. Several methods
 * change the model's current transformation plane and leave it changed, so later geometry reads
 * depend on the order of calls.
 */
using Core = ValvoNia;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.CompanyData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using QuavoRio.Api.Model;
using QuavoRio.ExportCAM3D.Export.BaseData;
using QuavoRio.ExportCAM3D.Export.PartGeometry;
using QuavoRio.ExportCAM3D.Export.Toolings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Encoding = ValvoNia.Base.Tools.Encoding;
using PartDeformations = QuavoRio.ExportCAM3D.Export.PartGeometry.PartDeformations;

namespace QuavoRio.ExportCAM3D.Export.ProjectStructure
{
    /// <summary>
    /// This class hold part data for cam3d format.
    /// </summary>
    public class Part : ExportCAM3DBase
    {
        /// <summary>
        /// Gets or sets IPart.
        /// </summary>
        public IPart IPart
        {
            get { return iPart; }
            set { iPart = value; }
        }

        private Assembly assembly;                              // Assembly of the part
        /// <summary>
        /// Cam3D part entry filled by GetPart; created once in the constructor, but only added to
        /// the project after the name, concrete and profile checks have passed.
        /// </summary>
        private Core.Cad.Cam3D.ProjectStructure.Part partCam3d; // Part;
        private Api.Model.IPart iPart;                          // Part;
        /// <summary>
        /// Log row for this part; FillPartRowLog registers it with the log file, then the checks in
        /// GetPart keep overwriting Status and appending text to Error, so the status set last
        /// wins.
        /// </summary>
        private ExportLogPartRow partRow;                       // Part data for log file
        /// <summary>
        /// Bounding box read from the part's report properties in LinkPartAssembly and stored on
        /// the part item.
        /// </summary>
        private BoundingBox3D partBbox;                         // Part bounding box for visualisation

        /// <summary>
        /// Gets assembly.
        /// </summary>
        public Assembly Assembly
        {
            get { return assembly; }
            set { assembly = value; }
        }

        /// <summary>
        /// Gets cam3d part.
        /// </summary>
        public Core.Cad.Cam3D.ProjectStructure.Part PartCam3d
        {
            get { return partCam3d; }
        }

        /// <summary>
        /// Gets or sets Part number.
        /// Unicode
        /// </summary>
        public string Name
        {
            // Name is the Cam3D part number; the setter passes the value through
            // Encoding.ToUnicode, so the getter returns the converted text, not the raw input.
            get { return partCam3d.Number; }
            set
            {
                partCam3d.Number = Encoding.ToUnicode(value);
            }
        }

        /// <summary>
        /// Gets or sets Part guid.
        /// </summary>
        public string Guid
        {
            // Guid is stored as the Cam3D part name; GetPart fills it from the POS_NUMBER report
            // property, which is different from the model GUID written to the log row.
            get { return partCam3d.Name; }
            set { partCam3d.Name = value; }
        }

        /// <summary>
        /// Gets ExportLogPartRow.
        /// </summary>
        internal ExportLogPartRow PartRow
        {
            get { return partRow; }
        }

        /// <summary>
        /// Gets part length.
        /// </summary>
        public double Length
        {
            // Filled by GetPartDimensions and possibly swapped with Width for bar sections in
            // GetPart; the value is then used for the profile item and the deformations.
            get { return length; }
            set { length = value; }
        }

        /// <summary>
        /// Gets part width.
        /// </summary>
        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        private double length;                      // Part length
        private double width;                       // Part width
        /// <summary>
        /// Zero means the value was missing; CheckPartDimensions treats any absolute value below
        /// 0.000001 as missing and records an error.
        /// </summary>
        private double weight;                      // Part weight
        private double grossWeight;                 // Part gross weight
        private Profile profile;                    // Part profile
        private Material material;                  // Part material
        private Treatement treatment;               // Part treatment
        private Painting painting;                  // Part painting
        /// <summary>
        /// Replaced in GetPart by an instance built with the final length; the one from the
        /// constructor only keeps the property non-null until then.
        /// </summary>
        private PartDeformations partDeformations;  // Part deformations

        /// <summary>
        /// Gets folding angles.
        /// </summary>
        public List<double> FoldingAngles
        {
            get { return foldingAngles; }
        }

        /// <summary>
        /// Gets neutral fiber points.
        /// </summary>
        public List<Point2D> NeutralFiberPoints
        {
            get { return neutralFiberPoints; }
        }

        /// <summary>
        /// Gets unfolded points.
        /// </summary>
        public List<Point2D> UnfoldedPoints
        {
            get { return unfoldedPoints; }
        }

        /// <summary>
        /// Gets folding types.
        /// </summary>
        public List<PartFoldType> FoldingTypes
        {
            get { return foldingTypes; }
        }

        /// <summary>
        /// Gets folding ratios.
        /// </summary>
        public List<double> FoldRatios
        {
            get { return foldRatios; }
        }

        // Arrays containing the object contents as they are defined in the file
        private List<Point2D> extrusionPoints;              // List of extrusion points
        /// <summary>
        /// One angle per extrusion point, 0.0 at both ends and the signed angle between the
        /// adjacent segments at each interior point; empty when there are fewer than three points.
        /// </summary>
        private List<double> foldingAngles;                 // List of folding angles
        /// <summary>
        /// One point per extrusion point when built; each public unfold method checks that the
        /// counts match before using it.
        /// </summary>
        private List<Point2D> neutralFiberPoints;           // List of neutral fiber points
        /// <summary>
        /// Unfolded neutral fiber, set only when the neutral fiber has one point per fold angle.
        /// </summary>
        private List<Point2D> unfoldedPoints;               // List of unfolded points
        /// <summary>
        /// One fold type per extrusion point, with Not_defined at both ends; read by
        /// GetNeutralFiberPoints to choose folding parameters.
        /// </summary>
        private List<PartFoldType> foldingTypes;            // List of fold type
        /// <summary>
        /// Ratio used at each neutral fiber point, in the same order as neutralFiberPoints.
        /// </summary>
        private List<double> foldRatios;                    // List of fold ratio

        /// <summary>
        /// Gets or sets PartDeformations.
        /// </summary>
        public PartDeformations PartDeformations
        {
            get { return partDeformations; }
            set { partDeformations = value; }
        }

        /// <summary>
        /// Initializes a new instance of the Part class.
        /// Constructor.
        /// </summary>
        /// <param name="exportCAM3D">Instance of ExportCAM3D.</param>
        /// <param name="iPart">Tekla part.</param>
        /// <param name="assembly">Part assembly.</param>
        internal Part(ExportCAM3D exportCAM3D, IPart iPart, Assembly assembly)
            : base(exportCAM3D)
        {
            // Order matters here: partCam3d must exist before Name is assigned, because the Name
            // setter writes into partCam3d.Number.
            this.iPart = iPart;
            partCam3d = new Core.Cad.Cam3D.ProjectStructure.Part();
            this.assembly = assembly;
            // The profile reader receives this part, so it can reach data held here while it
            // builds the Cam3D profile.
            profile = new Profile(ExportCAM3D, this);
            partRow = new ExportLogPartRow();
            Name = iPart.GetPartName();
            material = new Material(ExportCAM3D, this.iPart);
            treatment = new Treatement(ExportCAM3D, this.iPart);
            painting = new Painting(ExportCAM3D, this.iPart);
            partDeformations = new PartDeformations();
        }

        /// <summary>
        /// Extract a part with all the Tekla data.
        /// </summary>
        /// <param name="cam3D">The Cam3D file</param>
        /// <param name="showLogMessage">Write the log in the message zone</param>
        public void GetPart(Core.Cad.Cam3D.Cam3D cam3D, bool showLogMessage)
        {
            // Times the whole export of this part; the elapsed time goes to the log row on early
            // exits and to ExportCAM3D.IpartsTimeSpan at the end.
            Stopwatch stopwatch = new Stopwatch();

            stopwatch.Start();
            string guid = string.Empty;
            // The guid starts as an empty string and is passed by reference, so it stays empty
            // when the report property yields nothing.
            iPart.GetReportProperty("POS_NUMBER", ref guid);
            Guid = guid;

            // The log row is added before any check, so rejected parts still appear in the log
            // file.
            FillPartRowLog();
            // Registers this part under its model ID; the concrete and missing-profile branches
            // below remove it again.
            ExportCAM3D.IpartsGuids[iPart.Identifier.ID] = this;

            // Trace mode only writes the part name and guid to the console and the log; it does
            // not change the export.
            if (ExportCAM3D.Application.Trace)
            {
                ////////////////////////////////////////////////////
                //////////// Actually need only for debug //////////
                ////////////////////////////////////////////////////
                Console.WriteLine(Name);

                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Name, "Part name", string.Empty);
                Core.Base.Log.WriteLog(
                    Core.Base.Enums.LogEventType.INFORMATION,
                    Guid,
                    "Part guid",
                    string.Empty);
                ////////////////////////////////////////////////////
            }

            // Get the part name, if one is null return an error.
            if (!isNameValid(stopwatch, showLogMessage))
            {
                // With DSTV part export set to 1, rejected parts are collected in ErrorParts keyed
                // by the model part with the guid as value; the same rule recurs in later checks.
                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                {
                    ExportCAM3D.ErrorParts[iPart] = Guid;
                }

                return;
            }

            // Material must be resolved first, because IsConcrete is read right after it.
            material.GetMaterial(cam3D);

            // Concrete parts are logged and not exported
            if (material.IsConcrete)
            {
                // ErrorsLog works as a shared set of messages already shown, so each distinct text
                // reaches the message zone only once across all parts; two concrete parts with
                // different names each produce one message.
                string concreteMessage = "Part: " + Core.Base.Traduction.TradWord("PART")
                    + " : " + Name + " - "
                    + Core.Base.Traduction.TradWord("ConcretePart");

                if (showLogMessage)
                {
                    if (!ExportCAM3D.ErrorsLog.Contains(concreteMessage))
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage(concreteMessage);
                        ExportCAM3D.ErrorsLog.Add(concreteMessage);
                    }
                }

                // A concrete part is never added to the project, but its assembly is marked
                // Warning and gets " | Concrete Part" appended once for each concrete part it
                // holds.
                partRow.AddProcessTime(stopwatch.Elapsed);
                partRow.Status = PartExportStatus.ConcretePart;
                assembly.AssRow.Status = AssemblyExportStatus.Warning;
                assembly.AssRow.Error += " | Concrete Part";
                ExportCAM3D.IpartsGuids.Remove(iPart.Identifier.ID);
                return;
            }

            // Get profile if it concrete section will not get it
            profile.GetProfile(cam3D);

            // Without a Cam3D profile the part is left out of the project; the log row keeps
            // whatever status it already has.
            if (profile.Cam3DProfile == null)
            {
                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                {
                    ExportCAM3D.ErrorParts[iPart] = Guid;
                }

                ExportCAM3D.IpartsGuids.Remove(iPart.Identifier.ID);
                return;
            }

            // From here on the part stays in the project; the remaining checks only add errors and
            // warnings.
            cam3D.ProjectStructure.Parts.Add(partCam3d);

            // An unknown material does not stop the export: the part goes out without a material
            // id, with an UnknownMaterial status and a Material PartError.
            if (material.Cam3dMaterial != null)
            {
                partCam3d.MaterialId = material.Cam3dMaterial.Id;
            }
            else
            {
                string message = "Part: " + Core.Base.Traduction.TradWord("PART")
                    + " : " + partRow.PartName + " - "
                    + Core.Base.Traduction.TradWord("UMATERIAL");

                if (showLogMessage)
                {
                    if (!ExportCAM3D.ErrorsLog.Contains(message))
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage(message);
                        ExportCAM3D.ErrorsLog.Add(message);
                    }
                }

                partRow.Status = PartExportStatus.UnknownMaterial;
                partRow.Error += " | Unknown Material";
                partCam3d.AddError(new PartError(PartErrorSourceType.Material, PartErrorType.UnknownMaterials));
            }

            // Parts are compared by model ID; when this part is the assembly's main part, the
            // assembly takes its id and uses this part's name as its description.
            if (assembly.IAssembly.GetMainPart().Identifier.ID == iPart.Identifier.ID)
            {
                assembly.MainPart = this;
                assembly.AssemblyCam3d.MainPartId = partCam3d.Id;
                assembly.AssemblyCam3d.Description = Encoding.ToUnicode(iPart.Name);
            }

            // These steps must keep this order: CheckType reads the profile, LinkPartAssembly
            // needs the guid and assembly ids, and GetPartDimensions must run before
            // CheckPartDimensions, the bar swap, the profile item and the deformations, which all
            // read length and width.
            CheckType();
            LinkPartAssembly();
            GetPartDimensions();
            CheckPartDimensions();

            if (!(profile.Cam3DProfile.Type != SectionType.PlateSection))
            {
                string message2 = "Part: " + Core.Base.Traduction.TradWord("PART")
                    + " : " + partRow.PartName + " - "
                    + Core.Base.Traduction.TradWord("ginv");

                if (showLogMessage)
                {
                    if (!ExportCAM3D.ErrorsLog.Contains(message2))
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage(message2);
                        ExportCAM3D.ErrorsLog.Add(message2);
                    }
                }

                partRow.Status = PartExportStatus.Warning;
                partRow.Error += " | Unknown Section ";
                PartCam3d.AddError(new PartError(PartErrorSourceType.Profile, PartErrorType.UnknownSecType));
            }

            // For bars the larger value becomes the length, e.g. length 50 and width 200 become
            // length 200 and width 50. The log row's PartLength was written earlier and keeps the
            // value from before the swap.
            if (profile.Cam3DProfile.Type == SectionType.Bar && width > length)
            {
                double lTem = length;
                length = width;
                width = lTem;
            }

            // Deformation values are appended as one text, e.g. a conical angle of 0.5 and a
            // cambering of 10 give "angle=0.5, cambering=10 x_deformation"; the list is never
            // null.
            List<string> errors = HandleDeformationError();
            if (errors != null && errors.Count > 0)
            {
                partRow.Error += errors.Count > 1 ? string.Join(", ", errors) + " x_deformation" : string.Join(", ", errors) + " x_deformation";
            }

            // The profile item takes the final, possibly swapped, length and width, so it must be
            // built after the bar swap.
            PartProfileItem partProfileItem = GetPartProfileItem();
            cam3D.ProfileItems.PartProfileItems.Add(partProfileItem);
            partCam3d.ProfileItemId = partProfileItem.Id;

            // Gets default treatment if possible
            treatment.GetTreatement(cam3D);

            // Treatment and painting ids are set only when a Cam3D object was found; otherwise the
            // ids are left as they are.
            if (treatment.Cam3dTreatment != null)
            {
                partCam3d.TreatmentId = treatment.Cam3dTreatment.Id;
            }

            painting.GetPainting(cam3D);

            if (painting.Cam3dPainting != null)
            {
                partCam3d.PaintingId = painting.Cam3dPainting.Id;
            }

            partCam3d.Unit = ExportCAM3D.PartUnit;

            partCam3d.ClassNumber = iPart.Class == null ? null : iPart.Class;

            // This description can be overwritten later by a mapped Description user attribute,
            // since GetPartUserAttributes runs after it.
            partCam3d.Description = Encoding.ToUnicode(iPart.Name);

            // Fold data is computed only for poly-beams with a bar section, and only those parts
            // are added to DeformedPieces.
            if (iPart is IPolyBeam)
            {
                if (profile.Cam3DProfile.Type == SectionType.Bar)
                {
                    ComputeFoldData();
                    ExportCAM3D.DeformedPieces.Add(this);
                }
            }

            // Runs after the painting and treatment ids are set, because the Painting and
            // Treatment mappings rename the objects that partCam3d returns for them.
            GetPartUserAttributes();
            // Rebuilt with the final length, replacing the instance made in the constructor.
            partDeformations = new PartDeformations(iPart, length, partCam3d);
            partDeformations.GetPartDeformations();

            new PartsHoles(ExportCAM3D).GetPartBolts(this);

            // Return the process time of the part for Tekla
            ExportCAM3D.IpartsTimeSpan[this] = stopwatch.Elapsed;
        }

        /// <summary>
        /// Computes the point coordinates taking into account the neutral fiber
        /// This point is on the profile border or center line
        /// </summary>
        /// <param name="point">The point</param>
        /// <returns>The coordinate of the point with respect to the profile center line</returns>
        public Point3D GetUnfoldCoordinatesWithNeutralFiber(Point3D point)
        {
            // Works on a clone, so the caller's point is never changed; without fold data (fewer
            // than three extrusion points or a neutral fiber of a different size) the clone is
            // returned as it is.
            Point3D workingPoint = point.Clone() as Point3D;

            if (extrusionPoints != null && extrusionPoints.Count > 2)
            {
                if (neutralFiberPoints?.Count == extrusionPoints.Count)
                {
                    // Makes the part's own coordinate system the current plane; this stays current
                    // after the method returns.
                    ITransformationPlane transformationToMe = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(
                        typeof(ITransformationPlane),
                        iPart.GetCoordinateSystem());
                    ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationToMe);

                    // Projected on XZ, the same plane the extrusion points were built in.
                    Point2D point2Dd = workingPoint.ToPoint2D(PlanarSurface.XZ);

                    // Checks the shape to find if the neutral fiber has been moved
                    int i;

                    List<(double distance, int index, Point2D intersection)> distances =
                        new List<(double distance, int index, Point2D intersection)>();

                    Point2D intersection;
                    // For each extrusion segment i, the method records the point's distance to
                    // that segment, then intersects the perpendicular through the point with
                    // neutral fiber segment i; only segments with a unique intersection and a
                    // valid distance are kept.
                    for (i = 0; i < extrusionPoints.Count - 1; i++)
                    {
                        // Creates the current segment where the angle is out (before of after)
                        Line2D lineCurrent = new Line2D(extrusionPoints[i].Clone() as Point2D, extrusionPoints[i + 1].Clone() as Point2D);
                        double distance = point2Dd.DistanceTo(lineCurrent);

                        // Rotating the segment line by a quarter turn and moving its start onto
                        // the point gives the line through the point perpendicular to the segment.
                        lineCurrent.Rotate(Math.PI / 2);
                        lineCurrent.Translate(new Vector2D(point2Dd - lineCurrent.StartPoint));
                        Line2D lineNeutral = new Line2D(
                            neutralFiberPoints[i].Clone() as Point2D,
                            neutralFiberPoints[i + 1].Clone() as Point2D);

                        intersection = null;
                        if (Line2D.Intersection(lineCurrent, lineNeutral, out intersection) == LineIntersectionType.UniquePoint)
                        {
                            // Only valid points are considered
                            if (intersection != null && !double.IsNaN(distance))
                            {
                                distances.Add(new ValueTuple<double, int, Point2D>(distance, i, intersection));
                            }
                        }
                    }

                    // Sorted by distance to the extrusion segment, so the first entry is the
                    // segment nearest to the point.
                    List<ValueTuple<double, int, Point2D>> tt = distances.OrderBy(item => item.Item1).ToList();

                    // The points of the neutral fiber up to the nearest intersection are unfolded
                    int j = 0;
                    List<Point2D> newExtrusionPoints = new List<Point2D>();
                    // Neutral fiber points 0 to k of the nearest segment k are kept and the
                    // intersection is appended, so the unfolded chain ends at the point's foot on
                    // the fiber; for k = 1 the chain is nf0, nf1, foot.
                    while (j <= tt[0].Item2)
                    {
                        newExtrusionPoints.Add(neutralFiberPoints[j].Clone() as Point2D);
                        j++;
                    }

                    newExtrusionPoints.Add(tt[0].Item3);
                    // Only X is replaced, by the last unfolded point's X, which is the position
                    // along the flattened fiber; Y and Z of the input point are kept.
                    List<Point2D> unfold = UnfoldNeutralFiber(newExtrusionPoints);
                    workingPoint.X = unfold.Last().X;
                }
            }

            return workingPoint;
        }

        /// <summary>
        /// Computes the unfolded point taking into account the neutral fiber
        /// This point is on the profile border or center line
        /// </summary>
        /// <param name="point">The point</param>
        /// <returns>The coordinate of the point with respect to the profile center line</returns>
        public Point3D GetRawUnfoldCoordinates(Point3D point)
        {
            // Same guards as GetUnfoldCoordinatesWithNeutralFiber: without fold data the unchanged
            // clone is returned.
            Point3D workingPoint = point.Clone() as Point3D;

            if (extrusionPoints != null && extrusionPoints.Count > 2)
            {
                if (neutralFiberPoints?.Count == extrusionPoints.Count)
                {
                    // Sets the part's coordinate system as the current plane and leaves it set.
                    ITransformationPlane transformationToMe = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(
                        typeof(ITransformationPlane),
                        iPart.GetCoordinateSystem());
                    ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationToMe);

                    // Returns -1 when the point projects onto no extrusion segment; the point is
                    // then returned unchanged.
                    int axisSegmentIndex = FindAxisSegmentIndex(workingPoint);
                    if (axisSegmentIndex > -1)
                    {
                        // The point is mapped from the XY to the XZ system before ToPoint2D, so
                        // its 2D coordinates match the XZ-projected extrusion points; the reversed
                        // transformation at the end maps the result back.
                        Transformation3D transformation = PlanarSurface.XY.CS.ToAnotherCS(PlanarSurface.XZ.CS);
                        workingPoint.TransformBy(transformation.Matrix);
                        Point2D point2D = workingPoint.ToPoint2D();

                        int j = 0;
                        List<Point2D> newExtrusionPoints = new List<Point2D>();
                        // Unlike the neutral fiber variant, the chain is cut from the center line
                        // points themselves, then the point is appended as its last vertex.
                        while (j <= axisSegmentIndex)
                        {
                            newExtrusionPoints.Add(extrusionPoints[j].Clone() as Point2D);
                            j++;
                        }

                        newExtrusionPoints.Add(point2D);
                        List<Point2D> unfold = UnfoldNeutralFiber(newExtrusionPoints);
                        // The unfolded 2D point is lifted back with 0.0 as its third coordinate
                        // before the reverse mapping.
                        workingPoint = unfold.Last().ToPoint3D(0.0);

                        transformation.Reverse();
                        workingPoint.TransformBy(transformation.Matrix);
                    }
                }
            }

            return workingPoint;
        }

        /// <summary>
        /// Gets the normal associated to the local plane.
        /// </summary>
        /// <remarks>
        /// In order to properly define the normal according to the different positions
        /// we need to rotate it.
        /// Since Tekla use a different coordinate system to create profile, in order to
        /// get a valid orientation for the normal, we need to revert some data.
        /// </remarks>
        /// <param name="plane">The part plane</param>
        /// <param name="p">The point where the normal is</param>
        /// <returns>The normal at given point</returns>
        public Vector3D GetNormalAtLocation(PartPlane plane, Point3D p)
        {
            Vector3D normal;
            // Without neutral fiber points, or when the point projects onto no segment, the
            // plane's plain normal is returned.
            if (neutralFiberPoints != null && neutralFiberPoints.Count > 0)
            {
                // Computes the angles that rotate the normal
                int axisSegmentIndex = FindAxisSegmentIndex(p);

                if (axisSegmentIndex > -1)
                {
                    // FromAnotherCS maps the normal into the frame where folds are rotations about
                    // Z; the reversed transformation maps it back after the rotations.
                    Transformation3D transformation = PlanarSurface.XY.CS.FromAnotherCS(PlanarSurface.XZ.CS);
                    int j = 1;
                    double angle;

                    normal = Cam3DHelper.GetNormal(plane);
                    normal.TransformBy(transformation.Matrix);

                    // To get the normal we need to take into accound all the fold
                    // that occurs before the normal location
                    while (j < (axisSegmentIndex + 1))
                    {
                        angle = foldingAngles[j];

                        // rotates the normal accordingAngle
                        Rotation3D rotation = new Rotation3D(Vector3D.AxisZ, angle);
                        normal.TransformBy(rotation.Matrix);

                        j++;
                    }

                    transformation.Reverse();
                    normal.TransformBy(transformation.Matrix);

                    return normal;
                }
            }

            normal = Cam3DHelper.GetNormal(plane);
            return normal;
        }

        /// <summary>
        /// Returns the angles at this point
        /// </summary>
        /// <param name="p">The location</param>
        /// <returns>The values of the Z angles</returns>
        public List<double> GetAnglesAtLocation(Point3D p)
        {
            // Returns foldingAngles[0] to foldingAngles[k] for the segment k the point projects
            // onto, e.g. [0.0, a1] for k = 1; the list is empty when no segment is found.
            List<double> angles = new List<double>();
            int axisSegmentIndex;
            int j;

            axisSegmentIndex = FindAxisSegmentIndex(p);

            j = 0;

            if (axisSegmentIndex > -1)
            {
                while (j <= axisSegmentIndex)
                {
                    angles.Add(foldingAngles[j]);
                    j++;
                }
            }

            return angles;
        }

        /// <summary>
        /// Gets part userAttributes.
        /// </summary>
        private void GetPartUserAttributes()
        {
            // Reads the user attributes mapped to the part
            if (partCam3d != null && iPart != null)
            {
                // Only mappings whose entity is Part are used; an empty or null mapping list does
                // nothing.
                if (ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties != null &&
                    ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties.Count > 0)
                {
                    // gets all part UserAttributes
                    List<UserPropertyMapping> att = ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties
                    .Where(mapping => mapping.PlmEntity.Value == PlmEntity.Part).ToList();

                    if (att != null && att.Count > 0)
                    {
                        foreach (UserPropertyMapping element in att)
                        {
                            // Each mapping gives the name of the model attribute to read; mappings
                            // without a name are skipped.
                            string attribute = ExportCAM3D.Application.Settings.UserOptions.TryGetUDA(element.PlmEntity.Value, element.PlmProperty.Value);

                            if (!string.IsNullOrEmpty(attribute))
                            {
                                string udaValue = string.Empty;
                                // The report property is tried first and the user property is read
                                // only when it gave nothing; empty values leave the part
                                // unchanged.
                                iPart.GetReportProperty(attribute, ref udaValue);

                                if (string.IsNullOrEmpty(udaValue))
                                {
                                    iPart.GetUserProperty(attribute, ref udaValue);
                                }

                                if (!string.IsNullOrEmpty(udaValue))
                                {
                                    switch (element.PlmProperty.Value)
                                    {
                                        case PlmProperty.Description:
                                            {
                                                partCam3d.Description = Encoding.ToUnicode(udaValue);

                                                break;
                                            }

                                        case PlmProperty.Comment1:
                                            {
                                                partCam3d.Comment1 = Encoding.ToUnicode(udaValue);

                                                break;
                                            }

                                        case PlmProperty.Comment2:
                                            {
                                                partCam3d.Comment2 = Encoding.ToUnicode(udaValue);

                                                break;
                                            }

                                        case PlmProperty.Comment3:
                                            {
                                                partCam3d.Comment3 = Encoding.ToUnicode(udaValue);

                                                break;
                                            }

                                        case PlmProperty.Comment4:
                                            {
                                                partCam3d.Comment4 = Encoding.ToUnicode(udaValue);

                                                break;
                                            }

                                        case PlmProperty.ExecutionClass:
                                            {
                                                // Parsing ignores case; text that does not match any
                                                // value falls back to NEUTRAL.
                                                partCam3d.ExecutionClass = Enum.TryParse(udaValue, true, out ExecutionClass val) ? val : ExecutionClass.NEUTRAL;

                                                break;
                                            }

                                        case PlmProperty.PreparationDegree:
                                            {
                                                if (assembly?.AssemblyCam3d != null)
                                                {
                                                    // This mapping writes to the assembly, not the part,
                                                    // with CASTED as the fallback; each part of the
                                                    // assembly that carries the value overwrites it, so
                                                    // the last one processed wins.
                                                    assembly.AssemblyCam3d.PreparationGrade = Enum.TryParse(udaValue, true, out Core.Base.Enums.PreparationDegree val) ? val : Core.Base.Enums.PreparationDegree.CASTED;
                                                }

                                                break;
                                            }

                                        case PlmProperty.Painting:
                                            {
                                                // Only renames the painting already linked to the
                                                // part; with no painting the value is dropped. The
                                                // Treatment case below works the same way.
                                                if (partCam3d.GetPainting() != null)
                                                {
                                                    partCam3d.GetPainting().Name = Encoding.ToUnicode(udaValue);
                                                }

                                                break;
                                            }

                                        case PlmProperty.Treatment:
                                            {
                                                if (partCam3d.GetTreatment() != null)
                                                {
                                                    partCam3d.GetTreatment().Name = Encoding.ToUnicode(udaValue);
                                                }

                                                break;
                                            }

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Link part with parent assemblies
        /// Adds Part guids
        /// </summary>
        private void LinkPartAssembly()
        {
            // Resets the work plane first, because other methods in this class leave the part's
            // own plane current.
            ExportCAM3D.SetToViewWorkPlane();

            partBbox = GetComponentBoudingBox(iPart);

            // Links part with parent assembly
            partCam3d.Assemblies.Add(new Core.Cad.Cam3D.ProjectStructure.PartAssembly());
            // Index 0 is the assembly link just added; the part is placed once in its assembly
            // with quantity 1.
            partCam3d.Assemblies[0].Quantity = 1;
            partCam3d.Assemblies[0].AssemblyId = assembly.AssemblyCam3d.Id;
            partCam3d.PartItems.Add(new Core.Cad.Cam3D.ProjectStructure.PartItem());
            partCam3d.PartItems[0].PartAssemblyId = partCam3d.Assemblies[0].Id;
            partCam3d.PartItems[0].Order = 0;
            // The identity matrix keeps the part item in the part's own position, and the bounding
            // box read above is attached to it.
            partCam3d.PartItems[0].Matrix = Matrix.Identity(4);
            partCam3d.PartItems[0].BoundingBox = partBbox;
            partCam3d.PartItems[0].Guids = new Core.Cad.Cam3D.ProjectStructure.PartGuids();
            partCam3d.PartItems[0].Guids.Add(new Core.Cad.Cam3D.ProjectStructure.PartGuid());
            // The guid entry is tied to the assembly's first item and carries the position-number
            // guid as its external guid.
            partCam3d.PartItems[0].Guids[0].AssemblyItemId = assembly.AssemblyCam3d[0].Id;
            partCam3d.PartItems[0].Guids[0].ExternalGuid = Guid;
            Core.Cad.Cam3D.ProjectStructure.PartGuid part = partCam3d.PartItems[0].Guids[0];
            int ident = iPart.Identifier.ID;
            // The external id is the model's integer ID written as text.
            part.ExternalId = ident.ToString();
        }

        /// <summary>
        /// Adds a part row to the log file.
        /// </summary>
        private void FillPartRowLog()
        {
            // Copies assembly fields from the assembly's log row, so that row must already be
            // filled before this part is exported.
            partRow.PartName = Name;
            // The log row stores the model GUID, while the Guid property holds the position
            // number.
            partRow.PartGuid = ExportCAM3D.Api.CurrentModel.GetGUIDByIdentifier(iPart.Identifier);
            partRow.AssemblyGuid = assembly.AssRow.AssemblyGuid;
            partRow.PartId = iPart.Identifier.ID;
            partRow.PhaseName = assembly.AssRow.PhaseName;
            partRow.AssemblyName = assembly.AssRow.AssemblyName;
            partRow.AssemblyId = assembly.AssRow.AssemblyId;

            // The row is registered now, before the checks; later changes to status and error text
            // are made on this same partRow object.
            ExportCAM3D.LogFile.AddRow(partRow);
        }

        /// <summary>
        /// Gets Part dimensions.
        /// </summary>
        private void GetPartDimensions()
        {
            // All values are reset to zero first, so any value the dictionary lacks stays zero and
            // is flagged by CheckPartDimensions.
            length = 0.0;
            weight = 0.0;
            grossWeight = 0.0;
            width = 0.0;

            if (iPart != null)
            {
                Dictionary<string, double> partDimensionsParameters =
                    GetPartDimensionsParameters();

                if (partDimensionsParameters.ContainsKey("LENGTH"))
                {
                    length = partDimensionsParameters["LENGTH"];
                }

                // Width is the larger of WIDTH and HEIGHT and needs both keys, e.g. WIDTH 120 and
                // HEIGHT 300 give 300; if either key is missing, width stays 0.
                if (partDimensionsParameters.ContainsKey("WIDTH") &&
                    partDimensionsParameters.ContainsKey("HEIGHT"))
                {
                    var width1 = partDimensionsParameters["WIDTH"];
                    var width2 = partDimensionsParameters["HEIGHT"];

                    width = Math.Max(width1, width2);
                }

                if (partDimensionsParameters.ContainsKey("NET_WEIGHT"))
                {
                    weight = partDimensionsParameters["NET_WEIGHT"];
                }

                if (partDimensionsParameters.ContainsKey("GROSS_WEIGHT"))
                {
                    grossWeight = partDimensionsParameters["GROSS_WEIGHT"];
                }
            }

            // Weights are written to the Cam3D part only when non-zero; zero values are left for
            // CheckPartDimensions to report.
            if (Math.Abs(weight) > 0.000001)
            {
                partCam3d.NetWeight = weight;
            }

            if (Math.Abs(grossWeight) > 0.000001)
            {
                partCam3d.GrossWeight = grossWeight;
            }

            // The length is logged here, before GetPart may swap it with the width for bars.
            PartRow.PartLength = length;
        }

        /// <summary>
        /// Gets the part dimensions as stated by Tekla.
        /// </summary>
        /// <returns> Returns a list of all the part dimension depending on the vision angle (length, width). </returns>
        private Dictionary<string, double> GetPartDimensionsParameters()
        {
            ISolid solid = null;
            double partNetWeight = 0.0;
            double partGrossWeight = 0.0;
            Dictionary<string, double> dict = new Dictionary<string, double>();

            if (iPart != null)
            {
                ArrayList partDimensionReportProperties = new ArrayList();
                Hashtable listPartDims = new Hashtable();

                // Contour plates take their dimensions from the solid's box in the part's local
                // system, sorted from largest to smallest: extents 10, 2000 and 500 give LENGTH
                // 2000, WIDTH 500 and HEIGHT 10.
                if (iPart is IContourPlate)
                {
                    iPart.GetCoordinateSystem();
                    // Makes the part's local system current so that the solid's minimum and
                    // maximum points are in part coordinates.
                    SetPartLocalCoordinateSystem();
                    solid = iPart.GetSolid();

                    // When the solid is null, nothing is added and an empty dictionary is
                    // returned, so all dimensions stay zero.
                    if (solid != null)
                    {
                        Api.Geometry3d.IPoint minimumPoint = solid.MinimumPoint;
                        Api.Geometry3d.IPoint maximumPoint = solid.MaximumPoint;

                        List<double> dim = new List<double>();
                        dim.Add(maximumPoint.X - minimumPoint.X);
                        dim.Add(maximumPoint.Y - minimumPoint.Y);
                        dim.Add(maximumPoint.Z - minimumPoint.Z);

                        List<double> dx = dim.OrderByDescending(v => v).ToList();

                        partNetWeight = 0.0;
                        partGrossWeight = 0.0;
                        iPart.GetReportProperty("NET_WEIGHT", ref partNetWeight);
                        iPart.GetReportProperty("GROSS_WEIGHT", ref partGrossWeight);

                        // Every value is rounded to two decimals, the same as for other part
                        // types.
                        dict.Add("LENGTH", (System.Math.Round(dx[0], 2)));
                        dict.Add("WIDTH", (System.Math.Round(dx[1], 2)));
                        dict.Add("HEIGHT", (System.Math.Round(dx[2], 2)));
                        dict.Add("NET_WEIGHT", (System.Math.Round(partNetWeight, 2)));
                        dict.Add("GROSS_WEIGHT", (System.Math.Round(partGrossWeight, 2)));

                        return dict;
                    }

                    Console.WriteLine("YOP");
                }
                else
                {
                    // Other parts read all dimension report properties in one batch; keys whose
                    // value is null are left out of the dictionary.
                    partDimensionReportProperties.Clear();
                    listPartDims.Clear();

                    partDimensionReportProperties.Add("HEIGHT");
                    partDimensionReportProperties.Add("WIDTH");
                    partDimensionReportProperties.Add("LENGTH");
                    partDimensionReportProperties.Add("TOP_FLANGE_WIDTH");
                    partDimensionReportProperties.Add("NET_WEIGHT");
                    partDimensionReportProperties.Add("GROSS_WEIGHT");
                    iPart.GetDoubleReportProperties(partDimensionReportProperties, ref listPartDims);

                    if (listPartDims.Count > 0)
                    {
                        // Return a dictionnary containing all the dimension extrated.
                        foreach (string key in listPartDims.Keys)
                        {
                            if (listPartDims[key] != null)
                            {
                                dict.Add(key, System.Math.Round(Convert.ToDouble(listPartDims[key]), 2));
                            }
                        }
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Sets the Part local coordinate system.
        /// </summary>
        private void SetPartLocalCoordinateSystem()
        {
            Api.Geometry3d.ICoordinateSystem partCoordinateSystem = null;
            // Does nothing when no global plane is known; otherwise it first returns to the global
            // plane, so the part's coordinate system is read in global terms, and then makes that
            // system current.
            if (ExportCAM3D.GlobalPlane != null)
            {
                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ExportCAM3D.GlobalPlane);

                partCoordinateSystem = iPart.GetCoordinateSystem();

                if (partCoordinateSystem == null)
                {
                    // A part without a coordinate system stops the export of this part with an
                    // exception.
                    throw new ExportCAM3DException("ExportCAM3D.Export.ProjectStructure.Part.SetPartLocalCoordinateSystem");
                }

                ITransformationPlane transformationToMe = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(
                    typeof(ITransformationPlane),
                    partCoordinateSystem);

                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationToMe);

                iPart.Select();
            }
        }

        /// <summary>
        /// Check that all the part dimension are not null or empty.
        /// </summary>
        private void CheckPartDimensions()
        {
            List<string> errors = new List<string>();
            // Each zero value (below 0.000001) adds its own NoDimensions error; only a zero length
            // or width also puts the part in ErrorParts, zero weights do not.
            if (Math.Abs(length) < 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Profile, PartErrorType.NoDimensions));
                errors.Add("length");

                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                {
                    ExportCAM3D.ErrorParts[iPart] = Guid;
                }
            }

            if (Math.Abs(width) < 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Profile, PartErrorType.NoDimensions));
                errors.Add("width");

                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                {
                    ExportCAM3D.ErrorParts[iPart] = Guid;
                }
            }

            if (Math.Abs(weight) < 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Profile, PartErrorType.NoDimensions));
                errors.Add("net_weight");
            }

            if (Math.Abs(grossWeight) < 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Profile, PartErrorType.NoDimensions));
                errors.Add("gross_weight");
            }

            // One or several names give a singular or plural message, e.g. "width dimension is 0
            // or null." or "length, net_weight dimensions are 0 or null.".
            if (errors != null && errors.Count > 0)
            {
                partRow.Status = PartExportStatus.Warning;
                partRow.Error += errors.Count > 1 ? string.Join(", ", errors) + " dimensions are 0 or null." : string.Join(", ", errors) + " dimension is 0 or null.";
            }
        }

        /// <summary>
        /// Checks the conical angles, cambering and shortening; each value whose absolute size is
        /// above 0.000001 adds a PartError (both angles use ConicalAngle) and a text such as
        /// "angle2=1.5". Returns an empty list, never null, when nothing is set.
        /// </summary>
        private List<string> HandleDeformationError()
        {
            List<string> errors = new List<string>();

            if (Math.Abs(iPart.DeformingData.Angle) > 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.ConicalAngle));
                errors.Add("angle=" + iPart.DeformingData.Angle);
            }

            if (Math.Abs(iPart.DeformingData.Angle2) > 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.ConicalAngle));
                errors.Add("angle2=" + iPart.DeformingData.Angle2);
            }

            if (Math.Abs(iPart.DeformingData.Cambering) > 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.Cambering));
                errors.Add("cambering=" + iPart.DeformingData.Cambering);
            }

            if (Math.Abs(iPart.DeformingData.Shortening) > 0.000001)
            {
                partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.Shortening));
                errors.Add("shortening=" + iPart.DeformingData.Shortening);
            }

            return errors;
        }

        /// <summary>
        /// Checks if the part's name is valid otherwise logs an error.
        /// </summary>
        /// <param name="stopwatch">The stop watch object used to get the process time of a part</param>
        /// <param name="showLogMessage">A boolean way to show a message log</param>
        /// <returns>The result of the check</returns>
        private bool isNameValid(Stopwatch stopwatch, bool showLogMessage)
        {
            // Get the part name, if one is null return an error.
            if (string.IsNullOrEmpty(Name))
            {
                // With no name the message falls back to the model ID; the part is marked
                // InvalidName and GetPart stops.
                string message = "Part: " + Core.Base.Traduction.TradWord("PART")
                    + " : " + iPart.Identifier.ID + " - "
                    + Core.Base.Traduction.TradWord("partnamenotdefined");

                if (showLogMessage)
                {
                    if (!ExportCAM3D.ErrorsLog.Contains(message))
                    {
                        ExportCAM3D.BgwfApplication.AddLogMessage(message);
                        ExportCAM3D.ErrorsLog.Add(message);
                    }
                }

                partRow.AddProcessTime(stopwatch.Elapsed);
                partRow.Status = PartExportStatus.InvalidName;
                return false;
            }

            // Check if the name contain double quote, if yes then log an error
            if (Name.Contains("\""))
            {
                // A double quote in the name is reported only once per part number, tracked in
                // InvalidNumberParts, and the method still returns true, so the export goes on
                // with an InvalidNumbering status.
                if (ExportCAM3D.InvalidNumberParts.Contains(partCam3d.Number) == false)
                {
                    string message = "Part: " + Core.Base.Traduction.TradWord("PART")
                        + " : " + Name + " - "
                        + Core.Base.Traduction.TradWord("InvalidName");

                    if (showLogMessage)
                    {
                        if (!ExportCAM3D.ErrorsLog.Contains(message))
                        {
                            ExportCAM3D.BgwfApplication.AddLogMessage(message);
                            ExportCAM3D.ErrorsLog.Add(message);
                        }
                    }

                    ExportCAM3D.InvalidNumberParts.Add(partCam3d.Number);
                }

                partRow.Status = PartExportStatus.InvalidNumbering;
                partRow.Error += " | Invalid Number";
            }

            return true;
        }

        /// <summary>
        /// Checks the part type is valid.
        /// </summary>
        private void CheckType()
        {
            // Beams, contour plates and poly-beams with a bar section are accepted; any other type
            // gets its class name in the log, a Warning unless the row already shows Error, and an
            // UnknownElementType error.
            if (!((IPart is IBeam)
                || (IPart is IContourPlate)
                || (IPart is IPolyBeam && profile.Cam3DProfile.Type == SectionType.Bar)))
            {
                partRow.Error += IPart.Obj.GetType().Name;

                if (partRow.Status != PartExportStatus.Error)
                {
                    partRow.Status = PartExportStatus.Warning;
                }

                partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.UnknownElementType));

                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                {
                    ExportCAM3D.ErrorParts[iPart] = Guid;
                }
            }

            // Check for booleans
            IModelObjectEnumerator booleanEnumerator = iPart.GetBooleans();
            int i = 0;

            while (booleanEnumerator.MoveNext())
            {
                System.Type iBooleanType = booleanEnumerator.Current.GetType();
                IBooleanPart booleanPart = null;

                // Only items whose runtime type name is "String" are turned into boolean parts
                // through CreateInstanceFrom; any other item leaves booleanPart null and is
                // skipped.
                if (iBooleanType.Name == "String")
                {
                    booleanPart = (IBooleanPart)ExportCAM3D.Api.CreateInstanceFrom(booleanEnumerator.Current);
                }

                if (booleanPart != null)
                {
                    // Only add-type booleans are reported; each one adds a BooleanAdd error and
                    // sets Warning unless the row already shows Error.
                    if (booleanPart.Type == Api.Model.TBooleanPart.BooleanTypeEnum.BOOLEAN_ADD)
                    {
                        if (i == 0)
                        {
                            partRow.Error += " | Booleans |";
                        }

                        partRow.Error += iBooleanType.Name + " |";

                        if (partRow.Status != PartExportStatus.Error)
                        {
                            partRow.Status = PartExportStatus.Warning;
                        }

                        partCam3d.AddError(new PartError(PartErrorSourceType.Part, PartErrorType.BooleanAdd));
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Gets part bounding box.
        /// </summary>
        /// <param name="b">The IModel object.</param>
        /// <returns>Returns a BoundingBox3D class.</returns>
        private BoundingBox3D GetComponentBoudingBox(IModelObject b)
        {
            double minX = 0.0;
            double minY = 0.0;
            double minZ = 0.0;
            double maxX = 0.0;
            double maxY = 0.0;
            double maxZ = 0.0;
            BoundingBox3D boudingBox = new BoundingBox3D();

            // Get Bbox of the top level component as -- minx, miny, minz
            if (b != null)
            {
                // The box is built only when all six report properties are read; if any read
                // fails, a default BoundingBox3D is returned.
                if (b.GetReportProperty("XMIN", ref minX))
                {
                    if (b.GetReportProperty("XMAX", ref maxX))
                    {
                        if (b.GetReportProperty("YMIN", ref minY))
                        {
                            if (b.GetReportProperty("YMAX", ref maxY))
                            {
                                if (b.GetReportProperty("ZMIN", ref minZ))
                                {
                                    if (b.GetReportProperty("ZMAX", ref maxZ))
                                    {
                                        boudingBox = new BoundingBox3D(minX, minY, minZ, maxX, maxY, maxZ);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return boudingBox;
        }

        /// <summary>
        /// Gets part profile item.
        /// </summary>
        /// <returns> PartProfile Item. </returns>
        private PartProfileItem GetPartProfileItem()
        {
            PartProfileItem partProfileItem = new PartProfileItem();

            partProfileItem.ProfileId = profile.Cam3DProfile.Id;

            // Bars get the Normal profile type and the width; all other sections get Type1 and no
            // width. The length is always set.
            if (profile.Cam3DProfile.Type == SectionType.Bar)
            {
                partProfileItem.ProfileType = ProfileType.Normal;
                partProfileItem.Width = width;
            }
            else
            {
                partProfileItem.ProfileType = ProfileType.Type1;
            }

            partProfileItem.Length = length;
            return partProfileItem;
        }

        /// <summary>
        /// Computes the folding angles at each point.
        /// </summary>
        private void ComputeFoldData()
        {
            // Checks the section type again through the Cam3D part, so it can only run after the
            // profile id has been set.
            if (partCam3d.GetProfile().Type == SectionType.Bar)
            {
                IPolyBeam polyBeam = IPart as IPolyBeam;

                if (polyBeam != null)
                {
                    // ComputeCenterLine and GetFoldTypes read points while the poly-beam's own
                    // system is current, so this plane must be set first.
                    ITransformationPlane transformationToMe = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(
                        typeof(ITransformationPlane),
                        polyBeam.GetCoordinateSystem());
                    ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationToMe);

                    ComputeCenterLine();
                    ComputeFoldAngles();

                    // At least three fold angles means at least three extrusion points, that is
                    // one fold; a straight part stops here.
                    if (foldingAngles != null && foldingAngles.Count >= 3)
                    {
                        // Offsets the center line by half the web thickness on each side, e.g. a
                        // thickness of 4 gives offsets -2 and +2.
                        List<Point2D> left = GetParrallel(extrusionPoints, -PartCam3d.GetProfile().GetWebThickness(false) / 2.0);
                        List<Point2D> right = GetParrallel(extrusionPoints, PartCam3d.GetProfile().GetWebThickness(false) / 2.0);

                        // GetParrallel can return fewer points when consecutive segments do not
                        // meet in one point, so both sides must still have one point per extrusion
                        // point.
                        if (left?.Count == foldingAngles.Count)
                        {
                            if (right?.Count == foldingAngles.Count)
                            {
                                // Fold types must exist before the neutral fiber, since
                                // GetNeutralFiberPoints reads FoldingTypes for each point.
                                foldingTypes = GetFoldTypes();

                                // Computes the nutral fiber geomety
                                GetNeutralFiberPoints(left, right);
                                if (neutralFiberPoints?.Count == foldingAngles.Count)
                                {
                                    // Unfold the neutral fiber
                                    unfoldedPoints = UnfoldNeutralFiber(neutralFiberPoints);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the center line of the profile.
        /// </summary>
        private void ComputeCenterLine()
        {
            // Computes the center line of the profile
            extrusionPoints = new List<Point2D>();

            IPolyBeam polyBeam = IPart as IPolyBeam;
            ArrayList centerLine = polyBeam.GetCenterLine(false);
            ArrayList contourPoints = polyBeam.Contour.ContourPoints;
            int i;

            // When the center line and the contour have the same number of points, the center line
            // is projected on XZ directly, giving one point per segment start plus the last end; 4
            // center points give 3 segments and 4 extrusion points.
            if (centerLine != null &&
                contourPoints != null &&
                centerLine.Count == contourPoints.Count)
            {
                for (i = 0; i < centerLine.Count - 1; i++)
                {
                    Point3D pU = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(centerLine[i]));
                    Point3D pV = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(centerLine[i + 1]));

                    Line2D lineTempC = new Line3D(pU, pV).GetLine2D(PlanarSurface.XZ);

                    extrusionPoints.Add(lineTempC.StartPoint);

                    if (i == centerLine.Count - 2)
                    {
                        extrusionPoints.Add(lineTempC.EndPoint);
                    }
                }

                return;
            }

            // Otherwise the contour points are mapped into the poly-beam's local system, projected
            // on XZ, and then shifted so that they line up with the center line.
            ExportCAM3D.SetToViewWorkPlane();

            // We need to go through the local coordinate system to get the real profile orientation
            // Creates the transformation from the global to local coordinate system
            Transformation3D matrix = Extension.AsCoordinateSystem3D(polyBeam.GetCoordinateSystem()).FromGlobalToLocal();

            ITransformationPlane plane = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(
                typeof(ITransformationPlane),
                polyBeam.GetCoordinateSystem());
            ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(plane);

            Point3D origin = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(contourPoints[0]));
            origin.TransformBy(matrix.Matrix);

            Point3D centerLineStart = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(centerLine[0]));

            for (i = 0; i < contourPoints.Count - 1; i++)
            {
                // Retrieves the projection of the current and next point.
                Point3D p1 = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(contourPoints[i]));
                Point3D p2 = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(contourPoints[i + 1]));

                // Generates the projected points in the local plane
                Line3D lineTemp3D = new Line3D(p1, p2);
                lineTemp3D.TransformBy(matrix);
                Line2D lineTempC = lineTemp3D.GetLine2D(PlanarSurface.XZ);

                extrusionPoints.Add(lineTempC.StartPoint);

                if (i == contourPoints.Count - 2)
                {
                    extrusionPoints.Add(lineTempC.EndPoint);
                }
            }

            // Calculates the offset (in Z) between the center line and the contour
            Vector3D vOff = new Vector3D(centerLineStart - origin);
            // The shift is the Z difference between the first center line point and the first
            // contour point, applied as a parallel offset.
            extrusionPoints = GetParrallel(extrusionPoints, vOff.Z);
        }

        /// <summary>
        /// Get fold types.
        /// </summary>
        /// <returns> List of fold type. </returns>
        private List<PartFoldType> GetFoldTypes()
        {
            List<PartFoldType> foldTypes = new List<PartFoldType>();

            // The center line is projected on XZ the same way as in ComputeCenterLine, so both
            // point lists can be compared.
            ArrayList centerPoint = IPart.GetCenterLine(false);
            List<Point2D> centerLinePoints = new List<Point2D>();

            Point3D pU;
            Point3D pV;
            Line2D lineTemp2;

            int i = 0;

            while (i < centerPoint.Count - 1)
            {
                pU = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(centerPoint[i]));
                pV = Extension.AsPoint3D((Api.Geometry3d.IPoint)ExportCAM3D.Api.CreateInstanceFrom(centerPoint[i + 1]));

                lineTemp2 = new Line3D(pU, pV).GetLine2D(PlanarSurface.XZ);

                centerLinePoints.Add(lineTemp2.StartPoint);

                if (i == centerPoint.Count - 2)
                {
                    centerLinePoints.Add(lineTemp2.EndPoint);
                }

                i++;
            }

            // End points are Not_defined; an interior extrusion point within 0.0001 of a center
            // line point is Unknown, any other is Compression. The list has one entry per
            // extrusion point.
            for (int j = 0; j < extrusionPoints.Count; j++)
            {
                if (j == 0 || j == extrusionPoints.Count - 1)
                {
                    foldTypes.Add(PartFoldType.Not_defined);
                }
                else
                {
                    if (centerLinePoints.Any(p => p.DistanceTo(extrusionPoints[j]) < 0.0001))
                    {
                        foldTypes.Add(PartFoldType.Unknown);
                    }
                    else
                    {
                        foldTypes.Add(PartFoldType.Compression);
                    }
                }
            }

            return foldTypes;
        }

        /// <summary>
        /// Computes the profile folding angle at each point.
        /// </summary>
        private void ComputeFoldAngles()
        {
            int i;
            foldingAngles = new List<double>();

            // Fewer than three points leave the list empty, and ComputeFoldData then stops.
            if (extrusionPoints.Count >= 3)
            {
                foldingAngles.Add(0.0);

                for (i = 1; i < extrusionPoints.Count - 1; i++)
                {
                    // Creates the previous segment
                    Vector2D u = new Vector2D(new Segment2D(extrusionPoints[i], extrusionPoints[i - 1]));

                    // Creates the next segment
                    Vector2D v = new Vector2D(new Segment2D(extrusionPoints[i], extrusionPoints[i + 1]));

                    u.Normalize();
                    v.Normalize();

                    foldingAngles.Add(Vector2D.SignedAngleBetween(v, u));
                }

                foldingAngles.Add(0.0);
            }
        }

        /// <summary>
        /// Computes the points parallel to a line containing points (profile geometry)
        /// </summary>
        /// <param name="p">The original points</param>
        /// <param name="offset">The offset of the parrallel line relative to the original line</param>
        /// <returns>The points parallel to the points on the line</returns>
        private List<Point2D> GetParrallel(List<Point2D> p, double offset)
        {
            List<Point2D> points = new List<Point2D>();
            List<Segment2D> segment;

            int i;

            // Computes the array that contains the parallel lines
            segment = new List<Segment2D>();
            // Each segment is moved perpendicular to itself by offset times its direction vector;
            // the sign of offset decides the side.
            for (i = 0; i < p.Count - 1; i++)
            {
                Segment2D ss = new Segment2D(p[i].Clone() as Point2D, p[i + 1].Clone() as Point2D);
                Vector2D v = ss.Direction * offset;
                v.TransformBy(new Rotation2D(Math.PI / 2).Matrix);

                ss.Translate(v);
                segment.Add(ss);
            }

            // Check for minimum size
            if (segment != null && segment.Count >= 2)
            {
                // Computes all the intersection of the lines
                for (i = 0; i < segment.Count - 1; i++)
                {
                    Line2D line1 = new Line2D(segment[i].P0, segment[i].P1);
                    Line2D line2 = new Line2D(segment[i + 1].P0, segment[i + 1].P1);

                    // The result is the first start point, each unique intersection of consecutive
                    // offset lines, and the last end point, so n input points give n output points
                    // unless two consecutive lines do not meet in one point.
                    if (i == 0)
                    {
                        points.Add(line1.StartPoint);
                    }

                    Point2D intersection = null;
                    if (Line2D.Intersection(line1, line2, out intersection) == LineIntersectionType.UniquePoint)
                    {
                        if (intersection != null)
                        {
                            points.Add(intersection);
                        }
                    }

                    if (i == segment.Count - 2)
                    {
                        points.Add(line2.EndPoint);
                    }
                }
            }

            return points;
        }

        private FoldingParameter GetFoldingParam(Core.Cad.Cam3D.ProjectStructure.Part cam3dPart, double angle, PartFoldType foldType)
        {
            // Converts the signed angle between segments into a bend angle in degrees: pi -
            // |angle|, so a straight run gives 0 and an angle of pi/2 gives 90.
            double ang = Math.Abs(Core.Cad.Geometry.Utility.RadiansToDegrees(Math.PI - Math.Abs(angle)));

            // Returns the first parameter whose section type and fold type match, whose profile
            // and material prefixes match by ordinal comparison of upper-case text, and whose
            // angle and web thickness ranges include the values, bounds included; an empty prefix
            // matches any name, and null is returned when nothing matches.
            return ExportCAM3D.FoldingParameters.Where(fp =>
            {
                if (fp.SectionType == cam3dPart.GetProfile().Type)
                {
                    if (fp.FoldType == foldType)
                    {
                        if (fp.ProfilePrefix == string.Empty || cam3dPart.GetProfile().Name.ToUpper().StartsWith(fp.ProfilePrefix.ToUpper(), StringComparison.Ordinal))
                        {
                            // A non-empty material prefix only matches when the part has a
                            // material whose name starts with it.
                            if (fp.MaterialPrefix == string.Empty || cam3dPart.GetMaterial()?.Name.ToUpper().StartsWith(fp.MaterialPrefix.ToUpper(), StringComparison.Ordinal) == true)
                            {
                                if (fp.AngleMin <= ang)
                                {
                                    if (fp.AngleMax >= ang)
                                    {
                                        if (fp.ThicknessMin <= cam3dPart.GetProfile().GetWebThickness(false))
                                        {
                                            return fp.ThicknessMax >= cam3dPart.GetProfile().GetWebThickness(false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }).FirstOrDefault();
        }

        /// <summary>
        /// Computes the Neutral fiber using folding parameters
        /// </summary>
        /// <param name="left"> Profile left geometry. </param>
        /// <param name="right"> Profile right geometry. </param>
        private void GetNeutralFiberPoints(List<Point2D> left, List<Point2D> right)
        {
            Segment2D currentSegment;
            double ratio;

            // Both lists are rebuilt on every call, so the two stay in step point by point.
            neutralFiberPoints = new List<Point2D>();
            foldRatios = new List<double>();

            if (foldingAngles != null && foldingAngles.Count > 2)
            {
                if (left?.Count == foldingAngles.Count)
                {
                    if (right?.Count == foldingAngles.Count)
                    {
                        // Computes the points of the neutral fiber
                        int j = 0;
                        while (j < foldingAngles.Count)
                        {
                            // The end points have no fold of their own and borrow the parameters
                            // of their neighbour: index 1 for the first point, count - 2 for the
                            // last.
                            int index = j;

                            // The first and last points use the ratio of their nearest fold
                            if (j == 0)
                            {
                                index = 1;
                            }
                            else if (j == foldingAngles.Count - 1)
                            {
                                index = foldingAngles.Count - 2;
                            }

                            // Gets the proper neutral fibre ratio.
                            FoldingParameter parameters = GetFoldingParam(partCam3d, foldingAngles[index], FoldingTypes[index]);

                            // Without a valid parameter (none found, or a ratio outside 0 to 1)
                            // the point falls back to 0.5 between the left and right lines, a
                            // NeutralFiber error is added for that point, and the message is shown
                            // once.
                            ratio = 0.5;
                            currentSegment = new Segment2D(left[j], right[j]);

                            if (parameters == null || parameters.Ratio < 0 || parameters.Ratio > 1)
                            {
                                string message = "Part: " + Core.Base.Traduction.TradWord("PART")
                                + " : " + Name + " - "
                                + Core.Base.Traduction.TradWord("ginvFolding");

                                if (ExportCAM3D.ErrorsLog.Contains(message) == false)
                                {
                                    ExportCAM3D.BgwfApplication.AddLogMessage(message);
                                    ExportCAM3D.ErrorsLog.Add(message);
                                }

                                partCam3d.AddError(new PartError(PartErrorSourceType.Assembly, PartErrorType.NeutralFiber));
                            }
                            else
                            {
                                ratio = Math.Abs(parameters.Ratio);
                            }

                            // A positive fold angle flips the ratio to the other side, e.g. 0.3
                            // becomes 0.7.
                            if (foldingAngles[index] > 0.0)
                            {
                                ratio = 1.0 - ratio;
                            }

                            // The neutral fiber point lies at that fraction on the segment from
                            // the left point to the right point of the same index.
                            Point2D ptEn = currentSegment.PointAt(ratio);
                            foldRatios.Add(ratio);

                            neutralFiberPoints.Add(ptEn);
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function unfolds the neutral fiber
        /// </summary>
        /// <param name="neutralFibers"> The neutral Fiber points. </param>
        /// <returns> The unfolded Points list. </returns>
        private List<Point2D> UnfoldNeutralFiber(List<Point2D> neutralFibers)
        {
            List<Point2D> unfold = new List<Point2D>();

            double extAngle;
            List<Segment2D> original = new List<Segment2D>();
            int i = 0;
            // Builds segments from the extrusion points and from the given points; the rotation
            // angles always come from the extrusion segments.
            while (i < extrusionPoints.Count - 1)
            {
                original.Add(new Segment2D(extrusionPoints[i].Clone() as Point2D, extrusionPoints[i + 1].Clone() as Point2D));
                i++;
            }

            List<Segment2D> neutral = new List<Segment2D>();
            int j = 0;
            while (j < neutralFibers.Count - 1)
            {
                neutral.Add(new Segment2D(neutralFibers[j].Clone() as Point2D, neutralFibers[j + 1].Clone() as Point2D));
                j++;
            }

            // Needs at least as many extrusion segments as neutral segments; otherwise an empty
            // list is returned.
            if (original.Count >= neutral.Count)
            {
                int k = 0;
                while (k < neutral.Count)
                {
                    // Step k takes the signed angle between extrusion segment k and the X axis and
                    // applies that rotation to segment k and all later segments of both chains,
                    // which lays segment k along X. In an L such as (0,0), (10,0), (10,10), step 1
                    // turns the second segment about (10,0) onto the line through (10,0) and
                    // (20,0).
                    extAngle = Vector2D.SignedAngleBetween(original[k].Direction, Vector2D.AxisX);

                    Point2D ip = new Point2D();
                    // Step 0 pivots about a default-constructed Point2D; later steps pivot each
                    // chain about the start of its own segment k, so the rotated segments stay
                    // joined.
                    if (k > 0)
                    {
                        ip = original[k].StartPoint.Clone() as Point2D;
                    }

                    int m = k;
                    while (m < neutral.Count)
                    {
                        original[m].TransformBy(new Rotation2D(extAngle, ip));
                        m++;
                    }

                    if (k > 0)
                    {
                        ip = neutral[k].StartPoint.Clone() as Point2D;
                    }

                    int n = k;
                    while (n < neutral.Count)
                    {
                        neutral[n].TransformBy(new Rotation2D(extAngle, ip));
                        n++;
                    }

                    k++;
                }

                // The result is the first start point followed by the end of every neutral
                // segment, so it holds one more point than there are segments.
                unfold.Add(neutral.First<Segment2D>().StartPoint);
                foreach (Segment2D p in neutral)
                {
                    unfold.Add(p.EndPoint);
                }
            }

            return unfold;
        }

        /// <summary>
        /// Gets the index of the extrusion segment on which the point projects.
        /// </summary>
        /// <param name="b">The point3D.</param>
        /// <returns>
        /// The index of the nearest segment the point projects onto.
        /// If no segment is found, -1 is returned.
        /// </returns>
        private int FindAxisSegmentIndex(Point3D b)
        {
            int index = -1;
            // Works only when a neutral fiber exists, but projects onto the extrusion segments,
            // not onto the fiber.
            if (neutralFiberPoints?.Count > 0)
            {
                Point3D point3d = b.Clone() as Point3D;
                // Maps the point from the XY to the XZ system, as the unfold methods do, so its 2D
                // coordinates match the extrusion points.
                Transformation3D transformation = PlanarSurface.XY.CS.ToAnotherCS(PlanarSurface.XZ.CS);
                point3d.TransformBy(transformation.Matrix);
                Point2D point = point3d.ToPoint2D();

                int i = 0;
                List<(double distance, int index)> indexes = new List<(double distance, int index)>();

                while (i < extrusionPoints.Count - 1)
                {
                    Segment2D segment = new Segment2D(extrusionPoints[i].Clone() as Point2D, extrusionPoints[i + 1].Clone() as Point2D);

                    // Performs the projection if the point is On the line
                    Line2D perpendicular = new Line2D(extrusionPoints[i].Clone() as Point2D, extrusionPoints[i + 1].Clone() as Point2D);
                    // The perpendicular through the point meets the segment's line at the point's
                    // foot, which is kept only when it lies on the segment within 0.01.
                    perpendicular.Rotate(Math.PI / 2);
                    perpendicular.Translate(new Vector2D(point - perpendicular.StartPoint));

                    Line2D line1 = new Line2D(extrusionPoints[i].Clone() as Point2D, extrusionPoints[i + 1].Clone() as Point2D);

                    // If intersections exist then the projection exists.
                    Point2D intersection = null;
                    Line2D.Intersection(perpendicular, line1, out intersection);

                    if (!(intersection is null))
                    {
                        // Checks if the point is on the segment.
                        if (intersection.IsOn(segment, 0.01) == true)
                        {
                            double distance = point.DistanceTo(intersection);
                            indexes.Add(new ValueTuple<double, int>(distance, i));
                        }
                    }

                    i++;
                }

                // The nearest foot wins; at a shared vertex both segments have the same distance
                // and the stable sort keeps the lower index. When no foot lies on any segment, -1
                // is returned.
                indexes = indexes.OrderBy(item => item.Item1).ToList();
                if (indexes != null && indexes.Count > 0)
                {
                    index = indexes[0].Item2;
                }
            }

            return index;
        }
    }
}
