/*
 * Runs an automatic scribing and marking computation on an assembly as a cancellable application
 * process. OnRun copies the run arguments into fields, removes earlier automatic scribings and
 * welding markings from qualifying parts, and then calls eight stage methods of this class in a
 * fixed order, checking Cancel after each one. The result gets one placeholder scribing and one
 * placeholder marking per part, then one scribing per path in PartPaths and one marking per point
 * in MarkedPoints. Any exception, cancellation included, is logged, aborts the process and leaves
 * a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Scribing;
using Jalvavel.Graphics;
using Jalvavel.Processes;

namespace ValvoNia.Services.Cad.Scribing
{
    /// <summary>
    /// Computes automatic scribing and marking of the parts of an assembly
    /// </summary>
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        private Assembly assembly;
        private Part mainPart;
        private double maximumDistance;
        private double edgeGap;
        private double flangeGap;
        /// <summary>
        /// Profile scribing options come only from the run arguments; the constructor does not set
        /// them.
        /// </summary>
        private ProfileScribingOptions ScribingOptions;
        private Dictionary<int, PartGraphics> partGraphics;
        private Dictionary<int, Matrix> PartMatrices;
        private Dictionary<int, Part> Parts;
        private Dictionary<int, Solid> solids;
        private Dictionary<int, List<Face3D>> PartFaces;
        /// <summary>
        /// Keyed by part id and then by a plane index. Item1 is the PartPlane and Item2 a flag, and
        /// both are copied into every scribing and marking that OnRun adds to the result for that
        /// index.
        /// </summary>
        private Dictionary<int, Dictionary<int, Tuple<PartPlane, bool>>> PartPlaneFlags;
        private bool addScribingOnSecondaries;
        private ProjectPreviewObject previewObject;
        private Dictionary<int, Dictionary<int, List<Tuple<int, int, List<ICurve3D>>>>> curveSets;
        private Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<int, List<ICurve3D>>>>>> CurveGroups;
        private Dictionary<int, Dictionary<int, Dictionary<int, List<ICurve3D>>>> CurveResults;
        /// <summary>
        /// Indexed as [part id][plane index][scribing index]. OnRun reads it in that order and uses
        /// the plane index to look up PartPlaneFlags.
        /// </summary>
        private Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<int, Path3D>>>>> PartPaths;
        /// <summary>
        /// Indexed as [part id][plane index][other part id]. Each entry is a point with a value
        /// that OnRun passes as the last argument of AddMarking.
        /// </summary>
        private Dictionary<int, Dictionary<int, Dictionary<int, List<Tuple<Point3D, double>>>>> MarkedPoints;
        private Dictionary<int, List<Tuple<int, int, int, int>>> itemIndexes;
        private Dictionary<int, List<List<Face3D>>> FaceGroups;
        private bool IsEnabled;
        private bool SkipMainProfile;
        private double MarkingOffset;
        private bool IsReverse;
        private MarkingLocation markingLocation;
        private MarkingSide Side;
        private WebPartLocation webPartLocation;
        private List<int> excludedPartIds;
        private bool HasCurveData;
        private bool ApplyDeformation;
        /// <summary>
        /// OnRun sets this only when positioning marks are requested and scribing on secondaries is
        /// also enabled.
        /// </summary>
        private bool IsEnabled2;
        private PositioningMarkMode positioningMarkMode;
        private Dictionary<int, List<Tuple<Point3D, Vector3D, bool>>> pointNormals;
        private double positioningMarkLength;
        private bool noWeldingCheck;
        private bool scribingActive;

        public override string Name => ValvoNia.Services.Cad.Intl.Intl.ComputeScribingProcess;

        public override string Text => ValvoNia.Cn.Enum.Intl.AutomaticMarking;

        /// <summary>
        /// Sets every cache to null and gives the settings default values, for example
        /// maximumDistance 2, edgeGap 1, flangeGap 15 and MarkingOffset 100. OnRun overwrites each
        /// of these defaults from its arguments, while webPartLocation and positioningMarkMode keep
        /// their enum defaults until a run.
        /// </summary>
        public ComputeScribingProcess()
            : base()
        {
            assembly = null;
            Parts = null;
            mainPart = null;
            previewObject = null;

            partGraphics = null;
            PartMatrices = null;
            solids = null;
            PartFaces = null;
            PartPlaneFlags = null;

            curveSets = null;
            CurveGroups = null;
            CurveResults = null;
            PartPaths = null;
            MarkedPoints = null;
            itemIndexes = null;
            FaceGroups = null;

            addScribingOnSecondaries = true;
            maximumDistance = 2;
            edgeGap = 1;
            flangeGap = 15;
            IsEnabled = false;
            SkipMainProfile = false;
            MarkingOffset = 100;
            IsReverse = true;
            markingLocation = MarkingLocation.Both;
            Side = MarkingSide.Both;
            excludedPartIds = null;

            HasCurveData = false;
            ApplyDeformation = true;
            IsEnabled2 = false;
            positioningMarkLength = 10;
            noWeldingCheck = true;
            scribingActive = true;
        }

        public override void Dispose()
        {
            // Only references are cleared. Scalar settings stay as they are, because the next
            // OnRun reassigns them anyway.
            base.Dispose();

            assembly = null;
            Parts = null;
            mainPart = null;
            previewObject = null;

            partGraphics = null;
            PartMatrices = null;
            solids = null;
            PartFaces = null;
            PartPlaneFlags = null;

            curveSets = null;
            CurveGroups = null;
            CurveResults = null;
            PartPaths = null;
            MarkedPoints = null;
            itemIndexes = null;
            FaceGroups = null;

            excludedPartIds = null;
        }

        /// <param name="param"></param>
        protected override void OnRun(RunParam<ComputeScribingProcessRunArgs, ScribingResult> param)
        {
            // The argument checks and all stages run inside the try block, so a failure anywhere
            // ends in the single catch below.
            OnLog(LogEventType.Info, Name + ValvoNia.Services.Cad.Intl.Intl.StartProcess, "");
            OnStarted(Traduction.TradWord(ValvoNia.Services.Cad.Intl.Intl.ComputeScribingProcess2));

            ScribingResult result = null;
            try
            {
                // This throw is caught locally, so a missing assembly is logged and the process
                // aborted rather than the exception reaching the caller.
                if (param.Args.Assembly is null)
                {
                    throw new ArgumentNullException(ValvoNia.Services.Cad.Intl.Intl.Assembly);
                }

                this.assembly = param.Args.Assembly;
                this.addScribingOnSecondaries = param.Args.AddScribingOnSecondaries;
                this.edgeGap = param.Args.EdgeGap;
                // Several fields take arguments with different names: HasCurveData from
                // IsWeldingProcess, MarkingOffset from MaximumMarkingDistance, excludedPartIds
                // from ItemOrders, IsReverse from OrientMarking, ApplyDeformation from Unfolded
                // and SkipMainProfile from MarkingMainPartOnly.
                this.HasCurveData = param.Args.IsWeldingProcess;
                this.MarkingOffset = param.Args.MaximumMarkingDistance;
                this.excludedPartIds = param.Args.ItemOrders;
                this.previewObject = param.Args.Graphics;
                this.ScribingOptions = param.Args.ProfileOptions;
                this.ApplyDeformation = param.Args.Unfolded;
                this.IsReverse = param.Args.OrientMarking;
                this.markingLocation = param.Args.MarkingLocation;
                this.flangeGap = param.Args.FlangeGap;
                this.webPartLocation = param.Args.WebPartLocation;
                this.maximumDistance = param.Args.MaximumDistance;
                this.SkipMainProfile = param.Args.MarkingMainPartOnly;
                this.IsEnabled = param.Args.AddMarking;
                this.Side = param.Args.MarkingSide;
                this.IsEnabled2 = param.Args.AddPositioningMark && this.addScribingOnSecondaries;
                this.scribingActive = param.Args.Trim;
                this.noWeldingCheck = param.Args.NoWeldingCheck;
                this.positioningMarkLength = param.Args.PositioningMarkLength;
                this.positioningMarkMode = param.Args.PositioningMarkMode;

                List<Part> parts = this.assembly.GetParts();
                // Work is done only for several parts, or for a single part whose quantity in this
                // assembly is above 1. For example, one part with quantity 1 skips everything, and
                // the run ends with a null result but without OnAborted being called.
                if (parts != null && (parts.Count > 1 || (parts.Count == 1 && parts[0].Assemblies.FindAssembly(this.assembly.Id).Quantity > 1)))
                {
                    this.mainPart = this.assembly.GetMainPart();
                    // With no main part and scribing on secondaries disabled, there is nothing to
                    // anchor the scribing. The method returns early with a null result and does
                    // not report an abort.
                    if (this.mainPart is null && (!this.addScribingOnSecondaries))
                    {
                        param.Result = result;
                        return;
                    }

                    // Remove previous automatic scribings and markings
                    foreach (Part part in parts.Where(p => p.GetToolings() != null && p.GetToolings().Count > 0 &&
                        p.GetToolings().Any(pt => pt.ToolingType == ValvoNia.Cad.Cam3D.ToolingType.Extremity) &&
                        p.GetToolings().Scribings.Any(scr => scr.Type == PartScribingType.Auto)))
                    {
                        // A part is cleaned only if it has an Extremity tooling and at least one
                        // Auto scribing. Its welding markings are removed together with the auto
                        // scribings, while other parts keep theirs.
                        part.GetToolings().RemoveScribings(PartScribingType.Auto);
                        part.GetToolings().RemoveMarkings(PartMarkingType.Welding);
                    }

                    // Throwing OperationCanceledException after each stage sends cancellation
                    // through the catch, so a cancelled run is logged and aborted and returns null
                    // instead of a partial result.
                    this.InitializeCaches();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.BuildScribingGeometry();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.ComputeScribedCurves();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.BuildScribeCurves();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.ScribeAllParts();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.CopyCurveGroups();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.ComputeScribeMarks();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    this.ComputeMarkings();
                    if (this.Cancel)
                    {
                        throw new OperationCanceledException();
                    }

                    // The result is built only after every stage has finished without
                    // cancellation.
                    result = new ScribingResult(param.Args.Assembly);

                    foreach (Part part in this.assembly.GetParts())
                    {
                        // Every part gets a placeholder scribing and marking with -1 indices and
                        // no geometry, including parts for which no path or point was computed.
                        result.AddScribing(part.Name, part.Id, -1, -1, -1, default, null, false, part.ToolingReference);
                        result.AddMarking(part.Name, part.Id, -1, string.Empty, -1, -1, default, null, 0);
                    }

                    // The nested loops follow the PartPaths key order, part id then plane index
                    // then scribing index, and the result receives entries in that order.
                    if (this.PartPaths != null && this.PartPaths.Count > 0)
                    {
                        foreach (int id in this.PartPaths.Keys)
                        {
                            foreach (int id2 in this.PartPaths[id].Keys)
                            {
                                foreach (int indScribings in this.PartPaths[id][id2].Keys)
                                {
                                    foreach (Tuple<int, Path3D> tuple in this.PartPaths[id][id2][indScribings])
                                    {
                                        // Entries whose path is null are skipped and add nothing
                                        // to the result.
                                        if (tuple.Item2 != null && tuple.Item2 != null)
                                        {
                                            // The plane and the flag are looked up in
                                            // PartPlaneFlags with the same part id and plane
                                            // index. A key missing there throws
                                            // KeyNotFoundException, which the catch turns into an
                                            // aborted run.
                                            result.AddScribing(this.Parts[id].Name, this.Parts[id].Id, id, indScribings, id2, this.PartPlaneFlags[id][id2].Item1, tuple.Item2, this.PartPlaneFlags[id][id2].Item2, this.Parts[id].ToolingReference);
                                            if (this.Cancel)
                                            {
                                                throw new OperationCanceledException();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Marking entries are added after all scribing entries, in MarkedPoints key
                    // order.
                    if (this.MarkedPoints != null && this.MarkedPoints.Count > 0)
                    {
                        foreach (int id in this.MarkedPoints.Keys)
                        {
                            foreach (int indMarkings in this.MarkedPoints[id].Keys)
                            {
                                foreach (int id2 in this.MarkedPoints[id][indMarkings].Keys)
                                {
                                    foreach (Tuple<Point3D, double> tuple in this.MarkedPoints[id][indMarkings][id2])
                                    {
                                        if (tuple.Item1 != null)
                                        {
                                            // The third key is the id of the other part, and its
                                            // name is read from Parts. The plane index comes from
                                            // the second key, so both keys must exist in Parts and
                                            // PartPlaneFlags.
                                            result.AddMarking(this.Parts[id].Name, this.Parts[id].Id, id, this.Parts[id2].Name, id2, indMarkings, this.PartPlaneFlags[id][indMarkings].Item1, tuple.Item1, tuple.Item2);
                                            if (this.Cancel)
                                            {
                                                throw new OperationCanceledException();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Cancellation and real errors are handled the same way here: both are logged with
                // the process name and both abort the process.
                this.OnLog(ex, ValvoNia.Services.Cad.Intl.Intl.Process + Name + ValvoNia.Services.Cad.Intl.Intl.FailedExecut);
                this.OnAborted(ex);
                result = null;
            }

            // This is null after any failure, after cancellation, after an early exit, or when too
            // few parts were found.
            param.Result = result;
        }
    }
}
