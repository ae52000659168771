/*
 * Turns the welds of exported parts into weld toolings on their CAM assemblies, exporting only
 * welds whose two parts are both exported and share the first assembly's name. GetPartsWelds walks
 * the exported parts in dictionary order, reports percentage progress, adds each part's processing
 * time to its entry and stops once cancellation is pending. GetPartWelds enumerates one part's
 * welds, skips those already in treatedWelds, fills an AssemblyWeld from the weld's symbol data
 * through the builder helpers, and converts each weld polygon into a Path3D that is then moved by
 * the weld's coordinate system. Several steps change the model's current transformation plane, so
 * the view work plane is restored after each part and before each weld's geometry is read.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Welding;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Path3D = ValvoNia.Cad.Geometry.Geometry3D.Path3D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;

using ValvoNia.Cad.Cam3D.ProjectStructure;
using QuavoRio.ExportCAM3D.Export;
using QuavoRio.ExportCAM3D.Export.Toolings;

namespace QuavoRio.ExportCAM3D.Export.Toolings
{
    /// <summary>
    /// Builds assembly weld toolings; a weld handled once by an instance is skipped on every later
    /// call on that same instance, because treatedWelds is never cleared here.
    /// </summary>
    public class PartWelds : ExportCAM3DBase
    {
        /// <summary>
        /// Welds already added as toolings, matched by Identifier.ID, so a weld reached again from
        /// its other part is not exported a second time.
        /// </summary>
        private List<IBaseWeld> treatedWelds = new List<IBaseWeld>();

        internal PartWelds(ExportCAM3D exportCAM3D) : base(exportCAM3D)
        {
        }

        /// <summary>
        /// Returns at once if cancellation is already pending, and checks again after each part, so
        /// the part in progress is always finished before stopping.
        /// </summary>
        public void GetPartsWelds()
        {
            if (!this.ExportCAM3D.BgwfApplication.CancellationPending)
            {
                // iPart starts at -1 so the first increment gives 0; progress is computed before
                // the part is processed.
                int iPart = -1;
                int iProgress = 0;
                int iProgressPc;

                if (this.ExportCAM3D.IpartsGuids != null && this.ExportCAM3D.IpartsGuids.Count > 0)
                {
                    foreach (int ipartID in this.ExportCAM3D.IpartsGuids.Keys)
                    {
                        iPart++;

                        // Progress is reported only when the rounded percentage changes. With 4
                        // parts the values are 0, 25, 50, 75: the first equals the initial 0 and
                        // is not reported, and 100 is never reached inside this loop.
                        iProgressPc = (int)Math.Round(100 * ((double)iPart / this.ExportCAM3D.IpartsGuids.Count));

                        if (iProgressPc != iProgress)
                        {
                            iProgress = iProgressPc;
                            this.ExportCAM3D.BgwfApplication.ReportProgress(iProgress);
                        }

                        // A new stopwatch per part, started only when a timing entry with the same
                        // Guid exists; that entry's key can be a different object from the
                        // IpartsGuids value passed to GetPartWelds.
                        Stopwatch stopwatch = new Stopwatch();
                        QuavoRio.ExportCAM3D.Export.ProjectStructure.Part part = this.ExportCAM3D.IpartsTimeSpan.Keys.FirstOrDefault(p => p.Guid == this.ExportCAM3D.IpartsGuids[ipartID].Guid);

                        if (part != null)
                        {
                            stopwatch.Start();
                            GetPartWelds(this.ExportCAM3D.IpartsGuids[ipartID]);
                        }

                        if (part != null)
                        {
                            // The elapsed time is added to the part's running total, which may
                            // already hold time from other export steps.
                            this.ExportCAM3D.IpartsTimeSpan[part] += stopwatch.Elapsed;
                        }

                        // GetPartWelds changes the current transformation plane, so the view work
                        // plane is restored before the next part or the caller continues.
                        this.ExportCAM3D.SetToViewWorkPlane();

                        if (this.ExportCAM3D.BgwfApplication.CancellationPending)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes every weld of the part's model object and adds a tooling for each qualifying
        /// weld; does nothing when the part has no model object or no weld enumerator.
        /// </summary>
        private void GetPartWelds(QuavoRio.ExportCAM3D.Export.ProjectStructure.Part p)
        {
            if (p.IPart != null)
            {
                IModelObjectEnumerator enumerator = p.IPart.GetWelds();

                if (enumerator != null)
                {
                    while (enumerator.MoveNext())
                    {
                        IBaseWeld weld = null;

                        if (enumerator.Current != null)
                        {
                            // The raw enumerator item is wrapped through the API; the direct cast
                            // throws if the wrapper is not an IBaseWeld.
                            weld = (IBaseWeld)this.ExportCAM3D.Api.CreateInstanceFrom(enumerator.Current);
                        }

                        if (weld == null)
                        {
                            // A weld that cannot be wrapped is skipped; when the ExportDSTVParts
                            // option is 1 the part is also recorded in ErrorParts, and later
                            // failures for the same part overwrite the same key.
                            if (this.ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts.GetValueOrDefault() == 1)
                            {
                                this.ExportCAM3D.ErrorParts[p.IPart] = p.Guid;
                            }

                            continue;
                        }

                        if (treatedWelds.Any(bg => bg.Identifier.ID == weld.Identifier.ID))
                        {
                            continue;
                        }

                        if (this.treatedWelds != null)
                        {
                            // Both the main and the secondary object must be exported parts,
                            // looked up by model ID, and both must have a CAM part; otherwise the
                            // weld is ignored without being recorded, so it can still be tried
                            // from the other part.
                            QuavoRio.ExportCAM3D.Export.ProjectStructure.Part mainPart = this.ExportCAM3D.IpartsGuids.ContainsKey(weld.MainObject.Identifier.ID) ? this.ExportCAM3D.IpartsGuids[weld.MainObject.Identifier.ID] : null;
                            QuavoRio.ExportCAM3D.Export.ProjectStructure.Part part2 = this.ExportCAM3D.IpartsGuids.ContainsKey(weld.SecondaryObject.Identifier.ID) ? this.ExportCAM3D.IpartsGuids[weld.SecondaryObject.Identifier.ID] : null;

                            if (mainPart?.PartCam3d != null && part2?.PartCam3d != null)
                            {
                                // Only the first assembly of each part is compared, and only by
                                // name, so a weld between parts of differently named assemblies
                                // produces no tooling.
                                List<Assembly> assemblies = mainPart.PartCam3d.GetAssemblies();
                                Assembly mainAssembly = assemblies?.FirstOrDefault();

                                if (mainAssembly != null)
                                {
                                    string assemblyName = mainAssembly.Name;
                                    List<Assembly> assemblies2 = part2.PartCam3d.GetAssemblies();
                                    string assemblyName2 = assemblies2?.FirstOrDefault()?.Name;

                                    if (assemblyName == assemblyName2)
                                    {
                                        // The IDs come from the first part item of each part and
                                        // the first assembly item, so those lists must not be
                                        // empty or indexing throws.
                                        AssemblyWeld assemblyWelding = new AssemblyWeld();
                                        assemblyWelding.MainPartId = mainPart.PartCam3d.Id;
                                        assemblyWelding.SecondaryPartId = part2.PartCam3d.Id;
                                        assemblyWelding.MainPartItemId = mainPart.PartCam3d.PartItems[0].Id;
                                        assemblyWelding.SecondaryPartItemId = part2.PartCam3d.PartItems[0].Id;
                                        assemblyWelding.AssemblyItemId = mainAssembly.AssemblyItems[0].Id;
                                        // A weld gives exactly one number and one GUID; the length
                                        // comes from the LENGTH report property, not from the
                                        // paths built below.
                                        assemblyWelding.Numbers.Add(weld.WeldNumber.ToString());

                                        string itemGuid = string.Empty;
                                        weld.GetReportProperty("ITEM_GUEID", ref itemGuid);
                                        assemblyWelding.Guids.Add(itemGuid);

                                        double length = 0;
                                        weld.GetReportProperty("LENGTH", ref length);
                                        assemblyWelding.Length = length;

                                        assemblyWelding.Around = weld.AroundWeld;
                                        assemblyWelding.Shop = weld.ShopWeld;

                                        var weldLineProperties = GetWeldLinesProperties(weld, assemblyWelding);
                                        assemblyWelding.AboveLine = weldLineProperties.Item1;
                                        assemblyWelding.BelowLine = weldLineProperties.Item2;
                                        // Enum casts here and in the line builders map by
                                        // underlying numeric value, so the model's and the CAM
                                        // enums must keep matching values.
                                        assemblyWelding.Shape = (AssemblyWeldShape)weld.IntermittentType;

                                        var shapeLines = GetWeldShapeLines(weld, assemblyWelding);
                                        assemblyWelding.ShapeAboveLine = shapeLines.Item1;
                                        assemblyWelding.ShapeBelowLine = shapeLines.Item2;

                                        // The tail is built separately and its three values copied
                                        // into the tooling's existing Tail object; with a non-null
                                        // weld the builder never returns null.
                                        AssemblyWeldTail tail = GetWeldTailSymbol(weld, assemblyWelding);
                                        assemblyWelding.Tail.NdtInspection = tail.NdtInspection;
                                        assemblyWelding.Tail.Process = tail.Process;
                                        assemblyWelding.Tail.ReferenceText = tail.ReferenceText;

                                        // An earlier weld's GetWeldLocalPosition leaves another
                                        // plane current, so the view work plane is restored before
                                        // polygon points are read.
                                        this.ExportCAM3D.SetToViewWorkPlane();

                                        foreach (var obj in weld.GetWeldGeometries())
                                        {
                                            IWeldGeometry weldGeometry = (IWeldGeometry)this.ExportCAM3D.Api.CreateInstanceFrom(obj);

                                            if (weldGeometry.Polygons?.Count > 0)
                                            {
                                                // SEAM_ABOVE geometries fill AbovePath and every
                                                // other position fills BelowPath; each polygon with
                                                // points replaces the path, so the last non-empty
                                                // polygon of each side is the one kept.
                                                if (weldGeometry.Position == TWeldGeometry.WeldSeamPositionEnum.SEAM_ABOVE)
                                                {
                                                    foreach (var polyObj in weldGeometry.Polygons)
                                                    {
                                                        IPolygon segments1 = (IPolygon)this.ExportCAM3D.Api.CreateInstanceFrom(polyObj);

                                                        if (segments1.Points?.Count > 0)
                                                        {
                                                            assemblyWelding.AbovePath = CreatePath3DFromPoints(segments1.Points);
                                                            // The path is transformed in place, with the plane
                                                            // of the main part of the processed part's own
                                                            // assembly made current first.
                                                            GetWeldLocalPosition(weld, assemblyWelding.AbovePath, p.IPart.GetAssembly());
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (var polyObj in weldGeometry.Polygons)
                                                    {
                                                        IPolygon segments2 = (IPolygon)this.ExportCAM3D.Api.CreateInstanceFrom(polyObj);

                                                        if (segments2.Points?.Count > 0)
                                                        {
                                                            assemblyWelding.BelowPath = CreatePath3DFromPoints(segments2.Points);
                                                            GetWeldLocalPosition(weld, assemblyWelding.BelowPath, p.IPart.GetAssembly());
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The tooling goes to the main part's first assembly, and
                                        // the weld is recorded only after the tooling is complete.
                                        mainAssembly.AddTooling(assemblyWelding);
                                        treatedWelds.Add(weld);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the above-line and below-line symbol values into two lines tied to the tooling; a
        /// null weld or tooling gives (null, null), which the caller stores as is.
        /// </summary>
        private (AssemblyWeldLine, AssemblyWeldLine) GetWeldLinesProperties(IBaseWeld weld, AssemblyWeld assemblyWeld)
        {
            if (weld == null || assemblyWeld == null)
            {
                return (null, null);
            }

            AssemblyWeldLine weldLineAbove = new AssemblyWeldLine(assemblyWeld)
            {
                Prefix = weld.PrefixAboveLine,
                Type = (AssemblyWeldType)weld.TypeAbove,
                Size = weld.SizeAbove,
                Angle = weld.AngleAbove,
                Contour = (AssemblyWeldContour)weld.ContourAbove,
                Finish = (AssemblyWeldFinish)weld.FinishAbove,
                Root = weld.RootFaceAbove,
                EffectiveThroat = weld.EffectiveThroatAbove,
                Opening = weld.RootOpeningAbove
            };

            AssemblyWeldLine weldLineBelow = new AssemblyWeldLine(assemblyWeld)
            {
                Prefix = weld.PrefixBelowLine,
                Type = (AssemblyWeldType)weld.TypeBelow,
                Size = weld.SizeBelow,
                Angle = weld.AngleBelow,
                Contour = (AssemblyWeldContour)weld.ContourBelow,
                Finish = (AssemblyWeldFinish)weld.FinishBelow,
                Root = weld.RootFaceBelow,
                EffectiveThroat = weld.EffectiveThroatBelow,
                Opening = weld.RootOpeningBelow
            };

            return (weldLineAbove, weldLineBelow);
        }

        /// <summary>
        /// Copies the intermittent increment count, length and pitch for each side; only a null
        /// weld gives (null, null), while a null tooling is still passed to the constructors.
        /// </summary>
        private (AssemblyWeldShapeLine, AssemblyWeldShapeLine) GetWeldShapeLines(IBaseWeld weld, AssemblyWeld assemblyWeld)
        {
            if (weld == null)
            {
                return (null, null);
            }

            AssemblyWeldShapeLine shapeAbove = new AssemblyWeldShapeLine(assemblyWeld)
            {
                NbIncrements = weld.IncrementAmountAbove,
                Length = weld.LengthAbove,
                Pitch = weld.PitchAbove
            };

            AssemblyWeldShapeLine shapeBelow = new AssemblyWeldShapeLine(assemblyWeld)
            {
                NbIncrements = weld.IncrementAmountBelow,
                Length = weld.LengthBelow,
                Pitch = weld.PitchBelow
            };

            return (shapeAbove, shapeBelow);
        }

        /// <summary>
        /// Builds the tail from the mapped NDT inspection and process values plus the weld's
        /// reference text; a null weld gives null.
        /// </summary>
        private AssemblyWeldTail GetWeldTailSymbol(IBaseWeld weld, AssemblyWeld assemblyWeld)
        {
            if (weld == null)
            {
                return null;
            }

            return new AssemblyWeldTail(assemblyWeld)
            {
                NdtInspection = MapNdtInspection(weld.NDTInspection),
                Process = MapProcessType(weld.ProcessType),
                ReferenceText = weld.ReferenceText
            };
        }

        private AssemblyWeldNdtInspection MapNdtInspection(TBaseWeld.WeldNDTInspectionEnum value)
        {
            switch (value)
            {
                case TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_A:
                    return AssemblyWeldNdtInspection.Otheralong;
                case TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_B:
                    return AssemblyWeldNdtInspection.FullNoReport;
                case TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_C:
                    return AssemblyWeldNdtInspection.FullWithReport;
                case TBaseWeld.WeldNDTInspectionEnum.WELD_NDT_INSPECTION_D:
                    return AssemblyWeldNdtInspection.OtherOppositeSide;
                default:
                    return AssemblyWeldNdtInspection.NoInspection;
            }
        }

        /// <summary>
        /// The six listed processes map to their same-named values; any other process gives
        /// Unknown.
        /// </summary>
        private AssemblyWeldProcess MapProcessType(TBaseWeld.WeldProcessTypeEnum value)
        {
            switch (value)
            {
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SMAW:
                    return AssemblyWeldProcess.SMAW;
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_SAW:
                    return AssemblyWeldProcess.SAW;
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_GMAW:
                    return AssemblyWeldProcess.GMAW;
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_FCAW:
                    return AssemblyWeldProcess.FCAW;
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_ESW:
                    return AssemblyWeldProcess.ESW;
                case TBaseWeld.WeldProcessTypeEnum.WELD_PROCESS_EGW:
                    return AssemblyWeldProcess.EGW;
                default:
                    return AssemblyWeldProcess.Unknown;
            }
        }

        /// <summary>
        /// Chains consecutive points into segments, so n usable points give n - 1 segments; entries
        /// that do not wrap to IPoint are dropped, and zero or one usable point gives an empty
        /// path.
        /// </summary>
        private Path3D CreatePath3DFromPoints(ArrayList points)
        {
            Path3D result = new Path3D();

            if (points == null || points.Count == 0)
            {
                return result;
            }

            List<IPoint> boundaryPoints = new List<IPoint>();
            foreach (var obj in points)
            {
                IPoint p = this.ExportCAM3D.Api.CreateInstanceFrom(obj) as IPoint;
                if (p != null)
                {
                    boundaryPoints.Add(p);
                }
            }

            if (boundaryPoints == null || boundaryPoints.Count == 0)
            {
                return result;
            }

            List<Point3D> points3d = boundaryPoints.Select(p => new Point3D(p.X, p.Y, p.Z)).ToList();

            if (points3d == null || points3d.Count == 0)
            {
                return result;
            }

            for (int i = 0; i < points3d.Count; ++i)
            {
                // When the last point equals the first under Point3D equality, the closing segment
                // ends on points3d[0]. For A, B, C, A the segments are A-B, B-C and C-A, with that
                // end taken from index 0.
                if (i > 0 && i == points3d.Count - 1 && points3d[0] == points3d[i])
                {
                    Segment3D segment = new Segment3D(points3d[i - 1], points3d[0]);
                    result.Curves.Add(segment);
                }
                else if (i > 0)
                {
                    Segment3D segment = new Segment3D(points3d[i - 1], points3d[i]);
                    result.Curves.Add(segment);
                }
            }

            return result;
        }

        /// <summary>
        /// Restores the global plane, then makes the object's plane current: a beam gets the
        /// shifted system from AdjustCS, any other object its own coordinate system. Nothing
        /// changes when GlobalPlane is null, and a beam whose adjusted system is null stays on the
        /// global plane.
        /// </summary>
        private void SetToPartCoordinatesSystem(IModelObject p)
        {
            if (this.ExportCAM3D.GlobalPlane != null)
            {
                this.ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(this.ExportCAM3D.GlobalPlane);

                IPart cmd;
                ICoordinateSystem coordinateSystem = null;

                cmd = (IPart)this.ExportCAM3D.Api.CreateInstanceFrom(p.Obj);

                if (cmd is IBeam)
                {
                    coordinateSystem = AdjustCS(cmd);

                    if (coordinateSystem != null)
                    {
                        ITransformationPlane transformationPlane = (ITransformationPlane)this.ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), new object[]
                        {
                            coordinateSystem
                        });

                        this.ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlane);
                        cmd.Select();
                    }
                }
                else
                {
                    coordinateSystem = p.GetCoordinateSystem();

                    if (coordinateSystem == null)
                    {
                        // A non-beam object without a coordinate system stops the export with this
                        // error key.
                        throw new ExportCAM3DException("APP_ERROR_ADJUST_CS_PART");
                    }

                    ITransformationPlane transformationPlane = (ITransformationPlane)this.ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), new object[]
                    {
                            coordinateSystem
                    });

                    this.ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlane);

                    p.Select();
                }
            }
        }

        /// <summary>
        /// Leaves the main part's plane current as a side effect, then moves the path in place by
        /// the matrix of the weld's coordinate system.
        /// </summary>
        private void GetWeldLocalPosition(IBaseWeld weld, Path3D path3D, IAssembly assembly)
        {
            ICoordinateSystem currentCs = null;

            SetToPartCoordinatesSystem(assembly.GetMainPart());

            currentCs = weld.GetCoordinateSystem();
            Matrix batchMatrix = ToMatrix(currentCs);
            Transformation3D transfomationBatchMatrix = new Transformation3D(batchMatrix);

            // For more than two curves only the segment end points are moved: each segment's start
            // point, plus the last segment's end point when the path is not closed within 1e-06.
            // For an open path A-B-C-D this moves A, B and C as starts and D as the last end;
            // paths of one or two curves are moved as a whole.
            if (path3D.Curves.Count > 2)
            {
                foreach (var obj in path3D.Curves)
                {
                    if (obj is Segment3D segment3d)
                    {
                        segment3d.P0.TransformBy(batchMatrix);
                    }
                }

                if (!path3D.IsClosed(1e-06))
                {
                    Segment3D segment3d = path3D.Curves.Last() as Segment3D;

                    if (segment3d != null)
                    {
                        segment3d.P1.TransformBy(batchMatrix);
                    }
                }
            }
            else
            {
                path3D.TransformBy(transfomationBatchMatrix);
            }
        }

        /// <summary>
        /// Returns the beam's axes with a new origin halfway between the solid's minimum point and
        /// the point with minimum X and maximum Y and Z, read while the beam's own system is
        /// current and then given in global coordinates. For min (0,-50,-100) and max
        /// (6000,50,100) the origin is the beam's own origin.
        /// </summary>
        private ICoordinateSystem AdjustCS(IPart p)
        {
            ICoordinateSystem coordinateSystem = p.GetCoordinateSystem();

            // The bounds are read with the beam's own plane current, so they are in beam
            // coordinates; coordinateSystem was read before this, under the global plane, and is
            // used to carry the new origin back to global coordinates.
            SetToLocalCoordinateSystem(p);

            IPoint partMinimumPoint = p.GetSolid().MinimumPoint;
            IPoint partMaximumPoint = p.GetSolid().MaximumPoint;

            IPoint minimumPoint = (IPoint)this.ExportCAM3D.Api.CreateNewInstance(typeof(IPoint), Array.Empty<object>());
            minimumPoint.X = partMinimumPoint.X;
            minimumPoint.Y = partMaximumPoint.Y;
            minimumPoint.Z = partMaximumPoint.Z;

            IPoint origin = (IPoint)this.ExportCAM3D.Api.CreateNewInstance(typeof(IPoint), Array.Empty<object>());
            Point3D localOrigin = new Point3D(0.5 * (partMinimumPoint.X + minimumPoint.X), 0.5 * (partMinimumPoint.Y + minimumPoint.Y), 0.5 * (partMinimumPoint.Z + minimumPoint.Z));
            localOrigin.TransformBy(ToMatrix(coordinateSystem));
            origin.X = localOrigin.X;
            origin.Y = localOrigin.Y;
            origin.Z = localOrigin.Z;

            // Only the X and Y axes and the origin are set on the new system; the beam's plane is
            // left current when this returns, and the caller replaces it.
            ICoordinateSystem result = (ICoordinateSystem)this.ExportCAM3D.Api.CreateNewInstance(typeof(ICoordinateSystem), Array.Empty<object>());
            result.AxisX = coordinateSystem.AxisX;
            result.AxisY = coordinateSystem.AxisY;
            result.Origin = origin;

            return result;
        }

        /// <summary>
        /// Restores the global plane and then makes the object's own coordinate system current,
        /// selecting the object; throws when the object has no coordinate system and does nothing
        /// when GlobalPlane is null.
        /// </summary>
        private void SetToLocalCoordinateSystem(IModelObject p)
        {
            if (this.ExportCAM3D.GlobalPlane != null)
            {
                this.ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(this.ExportCAM3D.GlobalPlane);

                ICoordinateSystem currentCs = null;

                currentCs = p.GetCoordinateSystem();

                if (currentCs == null)
                {
                    throw new ExportCAM3DException("APP_ERROR_ADJUST_CS_PART");
                }
                else
                {
                    ITransformationPlane transformationPlane = (ITransformationPlane)this.ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), new object[]
                    {
                        currentCs
                    });

                    this.ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformationPlane);
                    p.Select();
                }
            }
        }

        /// <summary>
        /// Builds a 4x4 matrix whose columns are the normalized X axis, the normalized Y axis, Z =
        /// X × Y and the origin, with a bottom row of 0, 0, 0, 1; a null system returns the matrix
        /// as newly constructed.
        /// </summary>
        private Matrix ToMatrix(ICoordinateSystem coordinateSystem)
        {
            Matrix result = new Matrix(4, 4);

            if (coordinateSystem != null)
            {
                Vector3D axisX = new Vector3D(coordinateSystem.AxisX.X, coordinateSystem.AxisX.Y, coordinateSystem.AxisX.Z);
                axisX.Normalize();
                Vector3D axisY = new Vector3D(coordinateSystem.AxisY.X, coordinateSystem.AxisY.Y, coordinateSystem.AxisY.Z);
                axisY.Normalize();
                // Z is taken from the cross product rather than read from the system. For X = (0,
                // 2, 0) and Y = (-1, 0, 0), normalizing gives (0, 1, 0) and (-1, 0, 0), and Z =
                // (0, 0, 1).
                Vector3D axisZ = Vector3D.Cross(axisX, axisY);

                result[0, 0] = axisX.X;
                result[1, 0] = axisX.Y;
                result[2, 0] = axisX.Z;
                result[3, 0] = 0;

                result[0, 1] = axisY.X;
                result[1, 1] = axisY.Y;
                result[2, 1] = axisY.Z;
                result[3, 1] = 0;

                result[0, 2] = axisZ.X;
                result[1, 2] = axisZ.Y;
                result[2, 2] = axisZ.Z;
                result[3, 2] = 0;

                result[0, 3] = coordinateSystem.Origin.X;
                result[1, 3] = coordinateSystem.Origin.Y;
                result[2, 3] = coordinateSystem.Origin.Z;
                result[3, 3] = 1;
            }

            return result;
        }
    }
}
