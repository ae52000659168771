/*
 * Builds the CAM geometry for every part of the export. GetPartsGeometries walks the parts keyed
 * in ExportCAM3D.IpartsGuids and reports progress for each one. For each part it computes
 * placement matrices relative to the assembly's main part and switches the model work plane into
 * the part's own frame. It then converts the part's solid into a polygon BRep through
 * GetPartGeometry and GetPartBrep. Those two steps read faces, loops and vertices, then solid
 * edges, then assemble oriented loops and planar faces. The hasError field carries the BRep error
 * result from GetPartGeometry back to the caller, and the work plane is reset to the view plane
 * after each part.
 */
#region Namespace

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using QuavoRio.ExportCAM3D.Export.ProjectStructure;
using QuavoRio.Api.Forming;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.Operations;
using QuavoRio.Api.Solid;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CamPart = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using Part = QuavoRio.ExportCAM3D.Export.ProjectStructure.Part;

#endregion

namespace QuavoRio.ExportCAM3D.Export.PartGeometry
{
    public class PartsGeometries : ExportCAM3DBase
    {

        #region Fields

        /// <summary>
        /// Set by GetPartGeometry when the BRep it built reports errors, and read by
        /// GetPartsGeometries right after that call. Each GetPartGeometry call resets it, so it
        /// only describes the most recent part.
        /// </summary>
        private bool hasError;

        #endregion

        #region Constructors

        internal PartsGeometries(ExportCAM3D exportCAM3D)
            : base(exportCAM3D)
        {
            hasError = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Does nothing when cancellation is pending or the project has no parts. Otherwise it
        /// enumerates IpartsGuids, and a key without a CAM part still takes a progress step and
        /// resets the work plane. Progress is nbrPart/Count*100 rounded and is reported only when
        /// it changes. With 4 parts the values are 0, 25, 50 and 75, and the first 0 is never sent
        /// because ipourcentage starts at 0. The final 100 is then sent with the completion
        /// message.
        /// </summary>
        public void GetPartsGeometries(Cam3D cam3D)
        {
            if (!ExportCAM3D.BgwfApplication.CancellationPending && cam3D != null && cam3D.ProjectStructure.Parts != null && cam3D.ProjectStructure.Parts.Count > 0)
            {
                int nbrPart = -1;
                int ipourcentage = 0;
                int value;
                if (ExportCAM3D.IpartsGuids != null && ExportCAM3D.IpartsGuids.Count > 0)
                    foreach (int id in ExportCAM3D.IpartsGuids.Keys)
                    {
                        nbrPart++;
                        value = (int)Math.Round(((double)nbrPart / ExportCAM3D.IpartsGuids.Count) * 100);
                        if (value != ipourcentage)
                        {
                            ipourcentage = value;
                            ExportCAM3D.BgwfApplication.ReportProgress(ipourcentage);
                        }

                        Part p = ExportCAM3D.IpartsGuids[id];
                        CamPart cam3DPart = (p != null) ? p.PartCam3d : null;
                        if (cam3DPart != null)
                        {
                            // Forces the CAM part to use the geometry added below instead of any
                            // default CAD geometry.
                            cam3DPart.DefaultCadGeometry = DefaultCadGeometry.UseCamGeometry;
                            IPart ipart = p.IPart;
                            IModelObject mainPart = ipart.GetAssembly().GetMainPart();
                            // The main part of an assembly carries the assembly placement. Its
                            // assembly item gets the part's global matrix and its part item gets
                            // identity. A secondary part instead gets a matrix relative to the
                            // main part on its part item.
                            if (mainPart.Identifier.ID == ipart.Identifier.ID)
                            {
                                IPart mPart = (IPart)ExportCAM3D.Api.CreateInstanceFrom(mainPart.Obj);
                                if (mPart != null)
                                    cam3DPart.GetAssemblies()[0].AssemblyItems[0].Matrix = GetPartMatrix(mPart, cam3DPart);
                                if (cam3DPart != null)
                                    cam3DPart.PartItems[0].Matrix = Matrix.Identity(4);
                            }
                            else
                                cam3DPart.PartItems[0].Matrix = GetPartMatrix(ipart, cam3DPart);
                            // The matrices above are computed before this call, while
                            // GetPartMatrix has set the view work plane. Switching to the part's
                            // own plane afterwards makes the solids read in GetPartGeometry come
                            // out in part-local coordinates.
                            SetToPartCoordinatesSystem(ipart, cam3DPart);
                            if (ExportCAM3D.Application.Trace)
                            {
                                Console.WriteLine("Part Name: " + cam3DPart.Name);
                                Log.WriteLog(LogEventType.DEBUG, cam3DPart.Name, "Networks", "");

                                Console.WriteLine("Part Name: " + cam3DPart.Name + " Identifier.ID : " + ipart.Identifier.ID);
                            }
                            // Times only the geometry extraction and error handling that follow,
                            // and the elapsed time is added to the part's accumulated time further
                            // down.
                            var timer = new Stopwatch();
                            timer.Start();

                            // A poly beam with a plate profile is exported both unfolded and
                            // folded. A cambered part, with deflection above 0.0001, is exported
                            // both undeformed and deformed. Either case yields two geometries
                            // sharing the CAM part's Id, and any other part yields one.
                            bool isPlanCreated = ipart is IPolyBeam && cam3DPart?.GetProfile()?.Type == SectionType.Plate;
                            bool isDeformed = p.PartDeformations.CamberingDeflection > 0.0001;
                            if (isPlanCreated || isDeformed)
                            {
                                var (geometry, deformGeometry) = GetPartGeometry(p, isPlanCreated, isDeformed);
                                geometry.Geometry.Id = cam3DPart.Id;
                                cam3DPart.AddGeometry(geometry);
                                deformGeometry.Geometry.Id = cam3DPart.Id;
                                cam3DPart.AddGeometry(deformGeometry);
                            }
                            else
                            {
                                // In the plain case only the first tuple item is filled by
                                // GetPartGeometry, so only it is added.
                                var geom = GetPartGeometry(p, isPlanCreated, isDeformed);
                                geom.Item1.Geometry.Id = cam3DPart.Id;
                                cam3DPart.AddGeometry(geom.Item1);
                            }
                            // hasError reflects the part just processed. The part is then taken
                            // out of PartIds and flagged as outside the project. It is also
                            // recorded in ErrorParts when the DSTV export option equals 1.
                            if (hasError)
                            {
                                if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1)
                                     ExportCAM3D.ErrorParts[ipart] = cam3DPart.Name;
                                ExportCAM3D.PartIds.RemoveAll(itemid => { return itemid == ipart.Identifier.ID; });
                                cam3DPart.AddError(new PartError(PartErrorSourceType.Project, PartErrorType.PartOutsideTheProject));
                                string errMessage = Traduction.TradWord("La pièce n'a pas pu être exportée ; ") + Traduction.TradWord("Marque ") + cam3DPart.Number + Traduction.TradWord(". Veuillez vérifier la cohérence du modèle.");
                                // The translated message depends only on the part number, so parts
                                // sharing a number log it only once.
                                if (!ExportCAM3D.ErrorsLog.Contains(errMessage))
                                {
                                    ExportCAM3D.BgwfApplication.AddLogMessage(errMessage);
                                    ExportCAM3D.ErrorsLog.Add(errMessage);
                                }
                            }

                            // Time entries are matched by comparing the part key's Guid with the
                            // CAM part's Name. When no key matches, the elapsed time is dropped.
                            Part key = ExportCAM3D.IpartsTimeSpan.Keys.FirstOrDefault(partKey => partKey.Guid == cam3DPart.Name);
                            if (key != null)
                            {
                                ExportCAM3D.IpartsTimeSpan[key] += timer.Elapsed;
                                TimeSpan tp = ExportCAM3D.IpartsTimeSpan[key];
                                key.PartRow.AddProcessTime(tp);
                            }
                        }
                        // Resets the work plane after each part, because
                        // SetToPartCoordinatesSystem left it on the part's local plane.
                        ExportCAM3D.SetToViewWorkPlane();
                    }
                ExportCAM3D.BgwfApplication.ReportProgress(100, Traduction.TradWord("Exportation terminée"));
            }
        }

        /// <summary>
        /// Returns a 4x4 homogeneous matrix for the part. For the assembly's main part it is the
        /// part frame in global coordinates, built from the adjusted beam frame for beams and the
        /// raw coordinate system otherwise. For any other part it is the part frame expressed in
        /// the main part's frame. A null part, or a main part whose coordinate system converts to
        /// null, returns the matrix as constructed.
        /// </summary>
        private Matrix GetPartMatrix(IPart boxShape, CamPart part)
        {
            ExportCAM3D.SetToViewWorkPlane();
            var resultMatrix = new Matrix(4, 4);

            if (boxShape != null)
            {
                // Columns 0 to 2 hold the X, Y and Z axes and column 3 holds the origin, with
                // bottom row 0 0 0 1. This is the same layout ToMatrix produces.
                if (boxShape.GetAssembly().GetMainPart().Identifier.ID == boxShape.Identifier.ID)
                {
                    var coordinateSystem = boxShape is IBeam ? AdjustCSToGlobal(boxShape).AsCoordinateSystem3D() : boxShape.GetCoordinateSystem().AsCoordinateSystem3D();
                    if (coordinateSystem != null)
                    {
                        resultMatrix[0, 0] = coordinateSystem.AxisX.X;
                        resultMatrix[0, 1] = coordinateSystem.AxisY.X;
                        resultMatrix[0, 2] = coordinateSystem.AxisZ.X;
                        resultMatrix[0, 3] = coordinateSystem.Origin.X;

                        resultMatrix[1, 0] = coordinateSystem.AxisX.Y;
                        resultMatrix[1, 1] = coordinateSystem.AxisY.Y;
                        resultMatrix[1, 2] = coordinateSystem.AxisZ.Y;
                        resultMatrix[1, 3] = coordinateSystem.Origin.Y;

                        resultMatrix[2, 0] = coordinateSystem.AxisX.Z;
                        resultMatrix[2, 1] = coordinateSystem.AxisY.Z;
                        resultMatrix[2, 2] = coordinateSystem.AxisZ.Z;
                        resultMatrix[2, 3] = coordinateSystem.Origin.Z;

                        resultMatrix[3, 0] = 0.0;
                        resultMatrix[3, 1] = 0.0;
                        resultMatrix[3, 2] = 0.0;
                        resultMatrix[3, 3] = 1.0;
                    }
                }
                else
                {
                    // The branch choice here keys off the CAM profile type, so plates use the
                    // bounding-box-centred frame. The main part branch below keys off whether the
                    // main part is a beam.
                    CoordinateSystem3D partCs = part.GetPartProfileItem().ProfileType == ProfileType.Plate ? AdjustCSToGlobal(boxShape).AsCoordinateSystem3D() : boxShape.GetCoordinateSystem().AsCoordinateSystem3D();
                    IPart mainPart = (IPart)ExportCAM3D.Api.CreateInstanceFrom(boxShape.GetAssembly().GetMainPart().Obj);
                    CoordinateSystem3D mainPartCs;
                    if (mainPart is IBeam)
                        mainPartCs = AdjustCSToGlobal(mainPart).AsCoordinateSystem3D();
                    else
                    {
                        // Reasserts the view plane before reading the main part's coordinate
                        // system. The AdjustCSToGlobal call just above can leave the part's local
                        // plane active.
                        ExportCAM3D.SetToViewWorkPlane();
                        mainPartCs = mainPart.GetCoordinateSystem().AsCoordinateSystem3D();
                    }
                    Matrix WCSToPartCoordinatesSystem = ToMatrix(mainPartCs);
                    Matrix PartToWCS = ToMatrix(partCs);
                    // ToMatrix(mainPartCs) maps main-part-local points to global, so its inverse
                    // maps global to main-local. Multiplying by the part's local-to-global matrix
                    // gives part-local to main-local. For example, a main part at origin
                    // (1000,0,0) and a part at (1500,200,0), with all axes aligned, give a
                    // translation of (500,200,0).
                    WCSToPartCoordinatesSystem.Inverse(out Matrix partCoordinatesSystemToWCS);
                    resultMatrix = partCoordinatesSystemToWCS * PartToWCS;
                }
            }

            return resultMatrix;
        }

        /// <summary>
        /// Packs a coordinate system into a 4x4 local-to-global transform, with the axes as columns
        /// 0 to 2, the origin as column 3 and bottom row 0 0 0 1. A null input returns the matrix
        /// as constructed.
        /// </summary>
        private Matrix ToMatrix(CoordinateSystem3D coordinateSystem)
        {
            Matrix result = new Matrix(4, 4);
            if (coordinateSystem != null)
            {
                result[0, 0] = coordinateSystem.AxisX.X;
                result[0, 1] = coordinateSystem.AxisY.X;
                result[0, 2] = coordinateSystem.AxisZ.X;
                result[0, 3] = coordinateSystem.Origin.X;

                result[1, 0] = coordinateSystem.AxisX.Y;
                result[1, 1] = coordinateSystem.AxisY.Y;
                result[1, 2] = coordinateSystem.AxisZ.Y;
                result[1, 3] = coordinateSystem.Origin.Y;

                result[2, 0] = coordinateSystem.AxisX.Z;
                result[2, 1] = coordinateSystem.AxisY.Z;
                result[2, 2] = coordinateSystem.AxisZ.Z;
                result[2, 3] = coordinateSystem.Origin.Z;

                result[3, 0] = 0.0;
                result[3, 1] = 0.0;
                result[3, 2] = 0.0;
                result[3, 3] = 1.0;
            }
            return result;
        }

        /// <summary>
        /// Sets the global plane first so the coordinate system is read in global coordinates. It
        /// then makes that system the current work plane, so later solid and point queries are
        /// local to the part. Nothing changes when GlobalPlane is null, and a part without a
        /// coordinate system throws.
        /// </summary>
        private void SetPartLocalCoordinateSystem(IPart part)
        {
            if (ExportCAM3D.GlobalPlane != null)
            {
                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(ExportCAM3D.GlobalPlane);
                var cs = part.GetCoordinateSystem();
                if (cs == null)
                    throw new ExportCAM3DException("coordinating issue, no coordination system found !");

                var tp = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), cs);
                ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);
                part.Select();
            }
        }

        /// <summary>
        /// Returns the part's axes with an origin moved to the middle of the bounding box's
        /// minimum-X face, all in part-local coordinates. The corner (minX, maxY, maxZ) averaged
        /// with the minimum point gives X = minX and the mid Y and mid Z. For example, min
        /// (0,-50,-100) and max (3000,50,100) give origin (0,0,0).
        /// </summary>
        private ICoordinateSystem AdjustCS(IPart part)
        {
            SetPartLocalCoordinateSystem(part);
            ICoordinateSystem cs = part.GetCoordinateSystem();

            IPoint minPoint = part.GetSolid().MinimumPoint;
            IPoint maxPoint = part.GetSolid().MaximumPoint;

            IPoint corner = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            corner.X = minPoint.X;
            corner.Y = maxPoint.Y;
            corner.Z = maxPoint.Z;

            IPoint origin = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            origin.X = 0.5 * (minPoint.X + corner.X);
            origin.Y = 0.5 * (minPoint.Y + corner.Y);
            origin.Z = 0.5 * (minPoint.Z + corner.Z);

            ICoordinateSystem adjusted = (ICoordinateSystem)ExportCAM3D.Api.CreateNewInstance(typeof(ICoordinateSystem));
            adjusted.AxisX = cs.AxisX;
            adjusted.AxisY = cs.AxisY;
            adjusted.Origin = origin;

            return adjusted;
        }

        /// <summary>
        /// Gives a frame whose axes are the part's axes read in the view plane, captured before the
        /// plane is switched. Its origin is the bounding-box point computed as in AdjustCS,
        /// converted back to global with the local plane's to-global matrix. Poly beams get their
        /// unmodified coordinate system. For other parts the local plane stays current on return
        /// when GlobalPlane is set.
        /// </summary>
        private ICoordinateSystem AdjustCSToGlobal(IPart part)
        {
            ExportCAM3D.SetToViewWorkPlane();

            ICoordinateSystem cs;
            IVector xAxis, yAxis;
            IPoint minPoint, maxPoint;

            cs = part.GetCoordinateSystem();
            xAxis = cs.AxisX;
            yAxis = cs.AxisY;
            if (part is IPolyBeam)
                return cs;

            // The minimum and maximum solid points must be read in the part's local plane so that
            // minX really is the start face along the part axis.
            SetPartLocalCoordinateSystem(part);
            minPoint = part.GetSolid().MinimumPoint;
            maxPoint = part.GetSolid().MaximumPoint;
            ITransformationPlane transformationPlane = ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            IMatrix matrix = (IMatrix)ExportCAM3D.Api.CreateInstanceFrom(transformationPlane.TransformationMatrixToGlobal.Obj);

            IPoint corner = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            corner.X = minPoint.X;
            corner.Y = maxPoint.Y;
            corner.Z = maxPoint.Z;

            IPoint center = (IPoint)ExportCAM3D.Api.CreateNewInstance(typeof(IPoint));
            center.X = 0.5 * (minPoint.X + corner.X);
            center.Y = 0.5 * (minPoint.Y + corner.Y);
            center.Z = 0.5 * (minPoint.Z + corner.Z);
            IPoint origin = matrix.Transform(center);

            ICoordinateSystem toGlobal = (ICoordinateSystem)ExportCAM3D.Api.CreateNewInstance(typeof(ICoordinateSystem));
            toGlobal.AxisX = xAxis;
            toGlobal.AxisY = yAxis;
            toGlobal.Origin = origin;

            return toGlobal;
        }

        /// <summary>
        /// Plates get a work plane built from the bounding-box-centred frame of AdjustCSToGlobal,
        /// and other profiles use the part's own coordinate system. Either way the plane stays set
        /// until the caller resets it.
        /// </summary>
        private void SetToPartCoordinatesSystem(IPart part, CamPart cam3DPart)
        {
            if (cam3DPart.GetPartProfileItem().ProfileType == ProfileType.Plate)
            {
                var cs = AdjustCSToGlobal(part);
                if (cs != null)
                {
                    var tp = (ITransformationPlane)ExportCAM3D.Api.CreateNewInstance(typeof(ITransformationPlane), cs);
                    ExportCAM3D.Api.CurrentModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tp);
                    part.Select();
                }
            }
            else
                SetPartLocalCoordinateSystem(part);
        }

        /// <summary>
        /// Returns a pair of geometries. For unfolded plates the first is the unfolded solid and
        /// the second the folded one. For cambered parts the first is the undeformed solid and the
        /// second the deformed one. Otherwise only the first is filled, and the second has no
        /// Geometry or type. It throws when the part has no model object.
        /// </summary>
        private (ValvoNia.Cad.Cam3D.PartData.PartGeometry, ValvoNia.Cad.Cam3D.PartData.PartGeometry) GetPartGeometry(Part p, bool isPlanCreated, bool isDeformed)
        {
            IPart ipart = p.IPart;
            string errMessage = string.Empty;
            BRep brep = null, deformBrep = null;
            hasError = false;
            var geometry = new ValvoNia.Cad.Cam3D.PartData.PartGeometry();
            geometry.Source = GeometrySource.Tekla;
            var deformGeometry = new ValvoNia.Cad.Cam3D.PartData.PartGeometry();
            deformGeometry.Source = GeometrySource.Tekla;
            if (ipart != null)
            {
                ISolid solid = null;
                ISolid solid2 = null;
                // The same forming state object is reused. Only its Folding flag is changed
                // between the two solid queries.
                if (isPlanCreated)
                {
                    IFormingStates state = (IFormingStates)ExportCAM3D.Api.CreateNewInstance(typeof(IFormingStates));
                    state.Folding = TFormingStates.FoldingType.UNFOLDED;
                    geometry.DeformationType = GeometryDeformationType.DeformFlatPlate;
                    solid = ipart.GetSolid(state);
                    brep = GetPartBrep(solid);
                    geometry.Geometry = (CadGeometry)brep;

                    state.Folding = TFormingStates.FoldingType.FOLDED;
                    deformGeometry.DeformationType = GeometryDeformationType.DeformModel;
                    solid2 = ipart.GetSolid(state);
                    deformBrep = GetPartBrep(solid2);
                    deformGeometry.Geometry = (CadGeometry)deformBrep;
                }
                //cintre
                else if (isDeformed)
                {
                    geometry.DeformationType = GeometryDeformationType.NotDeformed;
                    IFormingStates state = (IFormingStates)ExportCAM3D.Api.CreateNewInstance(typeof(IFormingStates));
                    // A non-curved cambered part can return its undeformed solid directly from the
                    // forming state.
                    if (!p.PartDeformations.IsCurvedBeam)
                    {
                        state.Deforming = TFormingStates.DeformingType.UNDEFORMED;
                        geometry.DeformationType = GeometryDeformationType.DeformFlatPlate;
                        solid = ipart.GetSolid(state);
                        brep = GetPartBrep(solid);
                        geometry.Geometry = (CadGeometry)brep;
                    }
                    else
                    {
                        // For curved beams a temporary straight beam is inserted between the same
                        // start and end points, copying the profile, material, class, finish and
                        // position. Its undeformed solid then stands in for the flat geometry.
                        IVector dummyVector = (IVector)ExportCAM3D.Api.CreateNewInstance(typeof(IVector));
                        dummyVector.X = 0.0;
                        dummyVector.Y = 0.0;
                        dummyVector.Z = 0.0;

                        var operation = (IOperation)ExportCAM3D.Api.CreateNewInstance(typeof(IOperation));
                        IBeam dummyBeam = (IBeam)ExportCAM3D.Api.CreateInstanceFrom(ipart.Obj);
                        IPoint startPoint = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(dummyBeam.StartPoint.Obj);
                        IPoint endPoint = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(dummyBeam.EndPoint.Obj);
                        IBeam ipart1 = (IBeam)ExportCAM3D.Api.CreateNewInstance(typeof(IBeam), startPoint, endPoint);
                        ipart1.Profile = dummyBeam.Profile;
                        ipart1.Material = dummyBeam.Material;
                        ipart1.Class = dummyBeam.Class;
                        ipart1.Name = dummyBeam.Name + "_temp";
                        ipart1.Finish = dummyBeam.Finish;
                        ipart1.Position = dummyBeam.Position;
                        ipart1.Insert();

                        try
                        {
                            state.Deforming = TFormingStates.DeformingType.UNDEFORMED;
                            geometry.DeformationType = GeometryDeformationType.DeformFlatPlate;
                            solid = ipart1.GetSolid(state);
                            brep = GetPartBrep(solid);
                            geometry.Geometry = (CadGeometry)brep;
                        }
                        finally
                        {
                            // The temporary beam is deleted and the change committed in finally,
                            // so it is removed from the model even when solid extraction throws.
                            ipart1.Delete();
                            ExportCAM3D.Api.CurrentModel.CommitChanges();
                        }
                    }

                    // Both cambered branches then take the deformed solid from the real part as
                    // the second geometry.
                    state.Deforming = TFormingStates.DeformingType.DEFORMED;
                    deformGeometry.DeformationType = GeometryDeformationType.DeformModel;
                    solid2 = ipart.GetSolid(state);
                    deformBrep = GetPartBrep(solid2);
                    deformGeometry.Geometry = (CadGeometry)deformBrep;
                }
                else
                {
                    geometry.DeformationType = GeometryDeformationType.NotDeformed;
                    solid = ipart.GetSolid();
                    brep = GetPartBrep(solid);
                    geometry.Geometry = (CadGeometry)brep;
                }
            }
            else
            {
                throw new ExportCAM3DException("L'objet d'une pièce est null dans la Parts Geometry");
            }

            // Only the first geometry's BRep errors are read. They are appended to the part's row
            // and set hasError only when the part's ID is a key in IpartsGuids.
            var listErrors = brep?.GetErrors();
            if (brep != null && listErrors != null && listErrors.Count > 0)
            {
                errMessage = string.Join(Environment.NewLine, listErrors);
                if (ExportCAM3D.IpartsGuids.ContainsKey(ipart.Identifier.ID))
                {
                    ExportCAM3D.IpartsGuids[ipart.Identifier.ID].PartRow.Error += errMessage;
                    hasError = true;
                }
            }

            if (geometry.Geometry != null)
                geometry.Geometry.Type = GeometryType.PolygonBRep;
            if (deformGeometry.Geometry != null)
                deformGeometry.Geometry.Type = GeometryType.PolygonBRep;
            return (geometry, deformGeometry);
        }

        /// <summary>
        /// Converts a solid into a polygon BRep in three passes. First, every face's loops are
        /// walked, filling brep.Vertices and collecting per-loop edge rings, and the first external
        /// vertex and the normal of each face are recorded. Second, the solid's own edges are
        /// indexed against those vertices. Third, each face is assembled from oriented loops and a
        /// planar surface. The order matters because edge lookup needs the vertices and loop
        /// orientation needs brep.Edges. A null solid throws.
        /// </summary>
        private BRep GetPartBrep(ISolid solid)
        {
            if (solid == null) { throw new ExportCAM3DException("solid is null"); }

            BRep brep = new BRep();
            brep.Model3DType = Model3DType.Polygon;

            List<IPoint> loopVertices = new List<IPoint>();
            List<IVector> normals = new List<IVector>();
            bool isExternalLoop = false;
            IFace currentFace;
            List<Edge> loopBrep;
            var faceEnumerator = solid.GetFaceEnumerator();
            Dictionary<ILoop, List<Edge>> loops = new Dictionary<ILoop, List<Edge>>();
            Dictionary<IFace, List<ILoop>> faceLoops = new Dictionary<IFace, List<ILoop>>();
            while (faceEnumerator.MoveNext())
            {
                currentFace = (IFace)ExportCAM3D.Api.CreateInstanceFrom(faceEnumerator.Current);

                faceLoops[currentFace] = new List<ILoop>();

                normals.Add(currentFace.Normal);
                var loopEnumerator = currentFace.GetLoopEnumerator();
                // The first loop from each face's enumerator is taken as its external loop, and
                // any further loops are treated as holes.
                loopEnumerator.MoveNext();
                var externalLoop = (ILoop)ExportCAM3D.Api.CreateInstanceFrom(loopEnumerator.Current);
                isExternalLoop = true;
                faceLoops[currentFace].Add(externalLoop);

                var externalVertexEnumerator = externalLoop.GetVertexEnumerator();
                loopBrep = new List<Edge>();
                GetLoopData(brep, externalVertexEnumerator, loopVertices, loopBrep, isExternalLoop);
                loops[externalLoop] = loopBrep;

                while (loopEnumerator.MoveNext())
                {
                    var loop = (ILoop)ExportCAM3D.Api.CreateInstanceFrom(loopEnumerator.Current);
                    isExternalLoop = false;
                    faceLoops[currentFace].Add(loop);

                    var vertexEnumerator = loop.GetVertexEnumerator();
                    loopBrep = new List<Edge>();
                    GetLoopData(brep, vertexEnumerator, loopVertices, loopBrep, isExternalLoop);
                    loops[loop] = loopBrep;
                }
            }

            // Must run after the face loop, because it resolves edge endpoints against
            // brep.Vertices by exact coordinates.
            ProcessSolidEdges(solid, brep);

            // faceIndex counts faces in the order faceLoops yields them. It selects the matching
            // entries of loopVertices and normals, which hold one entry per face added in the face
            // loop above.
            int faceIndex = 0;
            foreach (IFace face in faceLoops.Keys)
            {
                Loop externalBRepLoop = null;
                List<Loop> loopsBRep = new List<Loop>();
                try
                {
                    CreateLoops(brep, face, ref externalBRepLoop, ref loopsBRep, loops, faceLoops);
                    var brepFace = CreateFace(brep, externalBRepLoop, loopsBRep, loopVertices, normals, faceIndex);
                    brep.Faces.Add(brepFace);
                    faceIndex++;
                }
                catch (Exception e)
                {
                    // Any failure while building a face is rethrown as a general Exception whose
                    // message embeds the original exception text.
                    throw new Exception("a erreur occurs in the function : " + e);
                }
            }

            return brep;
        }

        /// <summary>
        /// Adds the loop's first vertex to the per-face list only for external loops, giving that
        /// list one entry per face. It then turns every vertex of the loop into a BRep index. When
        /// the enumerator is exhausted it closes the ring of indices into edges. An empty loop adds
        /// nothing.
        /// </summary>
        private void GetLoopData(BRep brep, IVertexEnumerator vertexEnumerator, List<IPoint> vertices, List<Edge> edges, bool isExternalLoop)
        {
            bool canBeContinued = vertexEnumerator.MoveNext();

            if (isExternalLoop)
            {
                IPoint initialVertex = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(vertexEnumerator.Current);
                vertices.Add(initialVertex);
            }

            var innerLoopVertices = new List<int>();
            while (canBeContinued)
            {
                var e = new Edge();
                ProcessVertices(brep, vertexEnumerator, innerLoopVertices);
                canBeContinued = vertexEnumerator.MoveNext();
                if (!canBeContinued)
                {
                    ProcessEdges(brep, edges, e, innerLoopVertices);
                }
            }
        }

        /// <summary>
        /// Vertices are merged by exact coordinate equality, with no tolerance. A repeated point
        /// reuses its earlier index. For example, if (0,0,0) is already stored at index 3, the loop
        /// gets 3 again and no vertex is added.
        /// </summary>
        private void ProcessVertices(BRep brep, IVertexEnumerator vertexEnumerator, List<int> loopVertices)
        {
            IPoint currentVertex = (IPoint)ExportCAM3D.Api.CreateInstanceFrom(vertexEnumerator.Current);
            if (ExportCAM3D.Application.Trace)
            {
                Console.WriteLine("Current vertex: X=" + currentVertex.X.ToString() + ", Y=" + currentVertex.Y.ToString() + ", Z=" + currentVertex.Z.ToString());
                Log.WriteLog(LogEventType.DEBUG, "Current vertex: X=" + currentVertex.X.ToString() + ", Y=" + currentVertex.Y.ToString() + ", Z=" + currentVertex.Z.ToString(), "Networks", "");
            }
            Point3D brepVertex = new Point3D(currentVertex.X, currentVertex.Y, currentVertex.Z);
            if (!brep.Vertices.Any(v => v.X == brepVertex.X && v.Y == brepVertex.Y && v.Z == brepVertex.Z))
            {
                brep.Vertices.Add(brepVertex);
            }
            int vertexIndex = brep.Vertices.FindIndex(v => v.X == currentVertex.X && v.Y == currentVertex.Y && v.Z == currentVertex.Z);
            loopVertices.Add(vertexIndex);
        }

        /// <summary>
        /// Builds a closed ring of edges from consecutive indices and wraps the last one back to
        /// the first. For example, [4,7,9] gives 4-7, 7-9 and 9-4. A single index gives one edge
        /// from that vertex to itself.
        /// </summary>
        private void ProcessEdges(BRep brep, List<Edge> edges, Edge newEdge, List<int> loopVertices)
        {
            //Creating edges between vertices on the same Loop
            for (int i = 0; i < loopVertices.Count; i++)
            {
                if (i < loopVertices.Count - 1)
                {
                    newEdge = new Edge(brep, loopVertices[i], loopVertices[i + 1]);
                }
                else
                {
                    newEdge = new Edge(brep, loopVertices[i], loopVertices[0]);
                }
                edges.Add(newEdge);
            }
        }

        /// <summary>
        /// Turns the stored edge rings of a face into BRep loops, where index 0 of faceLoops is the
        /// external loop and later entries are holes. Each edge is matched against brep.Edges in
        /// either direction to get its index. The orientation flag is true unless brep.Edges holds
        /// an edge with the same direction. The edge order is then reversed before the Loop is
        /// made.
        /// </summary>
        private void CreateLoops(BRep brep, IFace face, ref Loop externalLoop, ref List<Loop> internalLoops, Dictionary<ILoop, List<Edge>> loops, Dictionary<IFace, List<ILoop>> faceLoops)
        {
            bool isLoopOrientationNormal;
            if (loops.TryGetValue(faceLoops[face][0], out List<Edge> externalLoopEdges))
            {
                List<OrientedEdge> orientedEdges = new List<OrientedEdge>(externalLoopEdges.Count);
                foreach (Edge edge in externalLoopEdges)
                {
                    // For example, a loop edge 2-5 gets the flag false when the solid edge list
                    // holds 2-5, and true when it holds only 5-2.
                    isLoopOrientationNormal = !brep.Edges.Exists(item => item.P0 == edge.P0 && item.P1 == edge.P1);
                    int edgeRepo = brep.Edges.FindIndex(item => (item.P0 == edge.P0 && item.P1 == edge.P1) || (item.P0 == edge.P1 && item.P1 == edge.P0));
                    orientedEdges.Add(new OrientedEdge(brep, edgeRepo, isLoopOrientationNormal));
                }
                orientedEdges.Reverse();
                externalLoop = new Loop(brep, orientedEdges, true);
            }

            if (faceLoops[face].Count > 1)
            {
                for (int i = 1; i < faceLoops[face].Count; i++)
                {
                    if (loops.TryGetValue(faceLoops[face][i], out List<Edge> internalLoopEdges))
                    {
                        List<OrientedEdge> orientedEdges = new List<OrientedEdge>(internalLoopEdges.Count);
                        foreach (Edge edge in internalLoopEdges)
                        {
                            isLoopOrientationNormal = !brep.Edges.Exists(item => item.P0 == edge.P0 && item.P1 == edge.P1);
                            int edgeRepo = brep.Edges.FindIndex(item => (item.P0 == edge.P0 && item.P1 == edge.P1) || (item.P0 == edge.P1 && item.P1 == edge.P0));
                            orientedEdges.Add(new OrientedEdge(brep, edgeRepo, isLoopOrientationNormal));
                        }
                        orientedEdges.Reverse();
                        internalLoops.Add(new Loop(brep, orientedEdges, true));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a face on a plane through the face's first external vertex, using the face
        /// normal. When the face has holes the normal is negated and externalNormal is passed as
        /// false.
        /// </summary>
        private Face CreateFace(BRep brep, Loop externalLoop, List<Loop> internalLoops, List<IPoint> vertices, List<IVector> normals, int faceIndex)
        {
            bool externalNormal = true;
            PlanarSurface surface = null;
            if (internalLoops.Count <= 0)
            {
                surface = new PlanarSurface()
                {
                    Point = new Point3D(vertices[faceIndex].X, vertices[faceIndex].Y, vertices[faceIndex].Z),
                    Normal = new Vector3D(normals[faceIndex].X, normals[faceIndex].Y, normals[faceIndex].Z)
                };
            }
            else
            {
                surface = new PlanarSurface()
                {
                    Point = new Point3D(vertices[faceIndex].X, vertices[faceIndex].Y, vertices[faceIndex].Z),
                    Normal = new Vector3D(-normals[faceIndex].X, -normals[faceIndex].Y, -normals[faceIndex].Z)
                };
                externalNormal = false;
            }
            return new Face(brep, surface, externalLoop, externalNormal, internalLoops);
        }

        /// <summary>
        /// Indexes the solid's edges against brep.Vertices by exact coordinates. An edge is skipped
        /// when either endpoint has no matching vertex.
        /// </summary>
        private void ProcessSolidEdges(ISolid solid, BRep brep)
        {
            IEdge currentEdge;
            var solidEdges = solid.GetEdgeEnumerator();
            while (solidEdges.MoveNext())
            {
                currentEdge = (IEdge)ExportCAM3D.Api.CreateInstanceFrom(solidEdges.Current);
                var startPoint = currentEdge.StartPoint;
                IPoint endPoint = currentEdge.EndPoint;
                int indexA = brep.Vertices.FindIndex(v => v.X == startPoint.X && v.Y == startPoint.Y && v.Z == startPoint.Z);
                int indexB = brep.Vertices.FindIndex(v => v.X == endPoint.X && v.Y == endPoint.Y && v.Z == endPoint.Z);
                if (indexA != -1 && indexB != -1)
                    brep.Edges.Add(new Edge(brep, indexA, indexB));
            }
        }
        #endregion
    }
}
