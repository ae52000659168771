/*
 * Computes welding symbols for an assembly and returns them grouped by part and plane. OnRun
 * copies the run arguments into instance fields and removes old welding scribings. It then calls
 * CollectPartData and ComputeSharedEdges once, and walks every weld. For each weld it takes a
 * reference segment and matches it against the part outlines returned by GetWeldingScribings, in
 * up to three passes over the parts. On a match it calls GenerateWeldingSymbol,
 * ComputeWeldingSolutions and SearchArrowheadPositionAndOrientation in that order, each only after
 * the previous one succeeded. Welds that get contours go into weldGroups, which feed the
 * WeldingSymbolResult; any exception, cancellation included, aborts the process rather than
 * reaching the caller.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    #region Process
    /// <summary>
    /// This process is used to compute the welding symbols of an assembly.
    /// </summary>
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs,
        ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region Process Implementation

        /// <summary>Computes the welding symbols of the assembly.</summary>
        /// <param name="param">Parameters.</param>
        protected override void OnRun(RunParam<ComputeWeldingSymbolProcessRunArgs, WeldingSymbolResult> param)
        {
            #region Variables

            // Local list taken from assembly.GetParts(). It only drives the entry check and the
            // scribing cleanup; the weld loop looks parts up in the this.parts field through
            // partIndexMap instead.
            List<Part> parts = null;
            #endregion

            #region Treatment
            OnLog(LogEventType.Debug, Name + " we enter the method", "");
            OnStarted(Traduction.TradWord("Calcul des symboles de soudure...")); // We inform the process is started.

            // Apply weldin symbol manager to each welding
            WeldingSymbolResult results = null;
            // Every failure inside this block ends in the catch below, including the
            // OperationCanceledException thrown at each Cancel check, so OnRun never throws to its
            // caller. param.Result then gets whatever results held at that moment, which is null
            // for any failure before the result object is created.
            try
            {
                if (param.Args.Assembly == null)
                {
                    // A missing assembly is raised only so that it reaches the catch: the process
                    // is reported as aborted and Result stays null.
                    throw new ArgumentNullException(nameof(param.Args.Assembly));
                }

                // The assembly and the settings below are stored on the instance, not passed as
                // arguments, so other members of the class can see them after this point; each new
                // run overwrites them.
                assembly = param.Args.Assembly;

                parts = assembly.GetParts();
                representationMode = param.Args.Mode;
                precisionLevel = param.Args.Details;
                projectPreview = param.Args.Graphics;
                symbolLocation = param.Args.Location;
                // FontWidth becomes the width and FontHeight the height of the symbol size, in
                // that order.
                symbolSize = new Size(param.Args.FontWidth, param.Args.FontHeight);
                symbolDistance = param.Args.MaxDistance;
                toolingEdgeGap = param.Args.EdgeGap;
                tolerance = param.Args.Precision;

                // Work starts only when there is something to weld together: more than one part,
                // or a single part whose link to this assembly has a Quantity above one. For
                // example, one part placed twice passes this test, while one part placed once
                // skips everything, so results stays null.
                if (parts != null && (parts.Count > 1 ||
                    (parts.Count == 1 && parts[0].Assemblies.
                        FindAssembly(assembly.Id).Quantity > 1)))
                {
                    // Without toolings there are no welds to read, and results also stays null.
                    if ((assembly.GetToolings() != null))
                    {
                        // All working dictionaries are rebuilt on each run, so nothing from an
                        // earlier run carries over. weldPaths maps weld id, then part id, then
                        // instance, to a list of outline tuples: outline index, plane, path, the
                        // flag that selects the extrusion case, and a flag set true when the path
                        // is swapped for an extrusion outline.
                        weldPaths = new Dictionary<int, Dictionary<int,
                            Dictionary<int, List<Tuple<int, PartPlane,
                            Path3D, bool, bool>>>>>();
                        // weldSegments holds, per weld, the part id, occurrence, outline index,
                        // plane, item index, curve index and matched segment, in the order they
                        // are written when a match is recorded below.
                        weldSegments = new Dictionary<int, Tuple<int, int, int, PartPlane,
                            int, int, Segment3D>>();
                        partCoordinateSystems = new Dictionary<int, CoordinateSystem3D>();
                        // The second to fourth items of each manager tuple are logged below as BOM
                        // number, part length and id point once GenerateWeldingSymbol has
                        // succeeded.
                        weldingSymbolManagers = new Dictionary<int, Tuple<WeldingSymbolManager, double, double, Point2D>>();
                        weldingSymbolPositions = new Dictionary<int, Tuple<Point3D, WeldingSymbolOrientation>>();
                        weldContours = new Dictionary<int, List<Path3D>>();
                        // weldGroups collects, per weld that went through every symbol step, the
                        // part id, occurrence, plane and contour paths from which the result
                        // entries are built.
                        weldGroups = new Dictionary<int, Tuple<int, int, PartPlane, List<Path3D>>>();
                        // Declared outside the weld loop and reassigned for every part and
                        // instance, so it always holds the latest part-local copy of the weld
                        // segment.
                        Segment3D transformedSeg = null;

                        // We found Welds
                        assemblyWelds = assembly.GetToolings().Welds;
                        // A null or empty weld list skips every step below, including creating the
                        // result, so Result stays null.
                        if (assemblyWelds != null && assemblyWelds.Count > 0)
                        {
                            // We remove existing WELDINGSYMBOL scribings on parts
                            foreach (Part part in parts.Where(p => p.GetToolings() != null &&
                                p.GetToolings().Scribings.Any(scr => scr.Type == PartScribingType.Welding)))
                            {
                                // Old welding scribings are dropped first so that a repeated run
                                // does not add new symbols on top of the previous ones; scribings
                                // of other types are left in place.
                                part.GetToolings().RemoveScribings(PartScribingType.Welding);
                            }

                            // These two steps run once before the weld loop. The loop reads the
                            // mappings they build, such as partIndexMap, parts and
                            // partMatrices.
                            CollectPartData();
                            // Cancel is polled between steps. Throwing here sends control to the
                            // catch, which aborts the process with Result still null.
                            if (Cancel)
                            {
                                throw new OperationCanceledException();
                            }

                            ComputeSharedEdges();
                            if (Cancel)
                            {
                                throw new OperationCanceledException();
                            }

                            // Each weld is treated on its own. A weld that fails any check along
                            // the way gets no symbol, but the loop goes on with the next weld.
                            foreach (AssemblyWeld aWeld in assemblyWelds)
                            {
                                OnLog(LogEventType.Debug, "treat weld #" + aWeld.Id.ToString(), "");
                                // Welds rejected by IsWeldValid are passed over silently, with no
                                // log entry.
                                if (IsWeldValid(aWeld.Id))
                                {
                                    OnLog(LogEventType.Debug, "computing TODO TODO", "");
                                    if (Cancel)
                                    {
                                        throw new OperationCanceledException();
                                    }

                                    // We recover the analog Segment3D of the Weld
                                    Segment3D weldSeg = GetLongestAbovePathSegment(aWeld.Id);
                                    // A null or degenerate reference segment leaves nothing to
                                    // compare the outlines against, so the weld is skipped.
                                    if (weldSeg != null)
                                    {
                                        if (!weldSeg.IsDegenerated())
                                        {
                                            if (Cancel)
                                            {
                                                throw new OperationCanceledException();
                                            }

                                            // We compute the Part to weld
                                            Dictionary<int, Dictionary<int, List<Tuple<int, PartPlane, Path3D, bool, bool>>>> partHash =
                                                GetWeldingScribings(aWeld.Id);
                                            // The hash is keyed by part id, then instance, like
                                            // the inner levels of weldPaths. A null or empty hash
                                            // means there is no part outline to attach a symbol
                                            // to.
                                            if (partHash != null && partHash.Count > 0)
                                            {
                                                OnLog(LogEventType.Debug, "Part to weld number.." + partHash.Count.ToString(), "");
                                                if (Cancel)
                                                {
                                                    throw new OperationCanceledException();
                                                }

                                                // Adds the part hash to computed ones
                                                if (!weldPaths.ContainsKey(aWeld.Id))
                                                {
                                                    // If the weld id is already present, the earlier
                                                    // hash is kept and this one is dropped. The search
                                                    // below always reads weldPaths[aWeld.Id], so it runs
                                                    // on the stored entry.
                                                    weldPaths.Add(aWeld.Id, partHash);
                                                }

                                                //searching the deepest part
                                                int deepestPartId = -1, deepestOccurrence = -1, deepestOutlineIndex = -1, indexCurve = -1, indexItem = -1;
                                                PartPlane deepestOutlinePlane = PartPlane.Perimeter;
                                                // This single flag serves the whole search. Inside
                                                // the curve loop it marks a matching curve. After
                                                // the symbol steps succeed it marks success, and
                                                // then it drives the breaks out of every enclosing
                                                // loop.
                                                bool isOutlineNotApplicable = false;

                                                // The first pass that yields a symbol ends this
                                                // loop, so each weld gets at most one symbol. For
                                                // example, with Default symbolLocation, a success on
                                                // a secondary part in pass 0 means pass 1 never
                                                // looks at the main part.
                                                for (int typeWelding = 0; typeWelding <= 2; typeWelding++)
                                                {
                                                    // Pass 1 always runs. Pass 0 runs only for Default
                                                    // symbolLocation and pass 2 only for LeftRight, so Above
                                                    // looks at the main part alone.
                                                    if ((typeWelding == 0 && symbolLocation == WeldingSymbolLocation.Default) || (typeWelding == 2 && symbolLocation == WeldingSymbolLocation.LeftRight) || typeWelding == 1)
                                                    {
                                                        // The key is the partId
                                                        foreach (int partId in weldPaths[aWeld.Id].Keys)
                                                        {
                                                            //the key is the insance
                                                            foreach (int inst in weldPaths[aWeld.Id][partId].Keys)
                                                            {
                                                                // Cancel is also polled for every part instance, so
                                                                // a long search can stop between instances.
                                                                if (Cancel)
                                                                {
                                                                    throw new OperationCanceledException();
                                                                }

                                                                // Pass 0 and pass 2 look only at parts that are not
                                                                // the main part of the assembly, pass 1 only at the
                                                                // main part. So with Default symbolLocation a secondary
                                                                // part is tried before the main part, and with
                                                                // LeftRight the secondary parts are tried again
                                                                // after it.
                                                                if ((typeWelding == 0 &&
                                                                    !this.parts[partIndexMap[partId][inst]].IsMainPart(assembly.Name)) ||
                                                                    (typeWelding == 1 &&
                                                                    this.parts[partIndexMap[partId][inst]].IsMainPart(assembly.Name)) ||
                                                                    (typeWelding == 2 &&
                                                                    !this.parts[partIndexMap[partId][inst]].IsMainPart(assembly.Name)))
                                                                {
                                                                    // Cloning leaves weldSeg in assembly coordinates for
                                                                    // the parts and instances that come later, whatever
                                                                    // TransformBy does to the segment it is called on.
                                                                    transformedSeg = (Segment3D)weldSeg.Clone();
                                                                    // A null matrix leaves the copy in assembly
                                                                    // coordinates and it is compared as is.
                                                                    if (partMatrices[partIndexMap[partId][inst]] != null)
                                                                    {
                                                                        // We need to transform the line in the reference of
                                                                        // the part as partHash are relative to parts
                                                                        Matrix matrix = null;
                                                                        // When the matrix has no inverse the copy is also
                                                                        // left untransformed, so the comparison runs in
                                                                        // assembly coordinates against part-relative
                                                                        // outlines.
                                                                        if (partMatrices[partIndexMap[partId][inst]].Inverse(out matrix))
                                                                        {
                                                                            transformedSeg.TransformBy(new Transformation3D(matrix));
                                                                        }
                                                                    }

                                                                    OnLog(LogEventType.Debug, "The axe part over the shape SP : " + transformedSeg.StartPoint.ToString() + " to " + transformedSeg.EndPoint.ToString(), "");
                                                                    // Reset for each instance and raised at the start of
                                                                    // each outline, so inside the loop it always equals
                                                                    // indexOutline.
                                                                    indexItem = -1;
                                                                    for (int indexOutline = 0; indexOutline < weldPaths[aWeld.Id][partId][inst].Count; indexOutline++)
                                                                    {
                                                                        // Item1 is the outline's own index, and that is what
                                                                        // becomes deepestOutlineIndex; indexOutline is only
                                                                        // its position in this list.
                                                                        Tuple<int, PartPlane, Path3D, bool, bool> outline = weldPaths[aWeld.Id][partId][inst][indexOutline];
                                                                        indexItem++;
                                                                        // With Above, only main-part outlines are examined.
                                                                        // LeftRight and Default accept every part that the
                                                                        // current pass lets through.
                                                                        if (symbolLocation == WeldingSymbolLocation.LeftRight ||
                                                                            symbolLocation == WeldingSymbolLocation.Default ||
                                                                            (symbolLocation == WeldingSymbolLocation.Above &&
                                                                                this.parts[partIndexMap[partId][inst]]
                                                                                    .IsMainPart(assembly.Name)))
                                                                        {
                                                                            // Outlines with no path or no curves are skipped, so
                                                                            // they can never be selected.
                                                                            if (outline.Item3 != null)
                                                                            {
                                                                                if (outline.Item3.Curves != null && outline.Item3.Curves.Count > 0)
                                                                                {
                                                                                    // Reset for each outline and raised before each
                                                                                    // curve is used, so it holds the position in Curves
                                                                                    // of the curve being tested.
                                                                                    indexCurve = -1;
                                                                                    foreach (ICurve3D curve in outline.Item3.Curves)
                                                                                    {
                                                                                        indexCurve++;
                                                                                        // Only the start and end points are used, so a
                                                                                        // curved edge is compared through its chord.
                                                                                        Segment3D segment = new Segment3D(curve.StartPoint, curve.EndPoint);
                                                                                        // A chord that the == operator reports as equal to
                                                                                        // the weld segment counts as a match at once, and
                                                                                        // the colinearity and endpoint tests are skipped.
                                                                                        if (segment == transformedSeg)
                                                                                        {
                                                                                            isOutlineNotApplicable = true;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // We get the 2 vectors and we check the colinearity
                                                                                            // with a tolerance of 0.001
                                                                                            Vector3D v = segment.Direction;
                                                                                            v.Normalize();
                                                                                            Vector3D v1 = transformedSeg.Direction;
                                                                                            v1.Normalize();
                                                                                            OnLog(LogEventType.Debug, "The axe of element over the shape SP : " + segment.StartPoint.ToString() + " to " + segment.EndPoint.ToString(), "");
                                                                                            // The directions are normalized before the check so
                                                                                            // the 0.001 tolerance does not depend on the segment
                                                                                            // lengths. Colinear curves count only if they also
                                                                                            // overlap, meaning one endpoint lies on the other
                                                                                            // segment within tolerance.
                                                                                            if (Vector3D.AreColinear(v, v1, 0.001))
                                                                                            {
                                                                                                OnLog(LogEventType.Debug, "The 2 are colinear", "");
                                                                                                // tolerance is the Precision argument. Example: a
                                                                                                // weld from (0,0,0) to (100,0,0) and a curve from
                                                                                                // (50,0,0) to (150,0,0) are colinear, and the curve
                                                                                                // start lies on the weld, so they match. A parallel
                                                                                                // curve from (0,5,0) to (100,5,0) passes AreColinear
                                                                                                // because only directions are compared, but none of
                                                                                                // its endpoints lies on the other segment, so it is
                                                                                                // rejected.
                                                                                                if (transformedSeg.StartPoint.IsOn(segment, tolerance) ||
                                                                                                    transformedSeg.EndPoint.IsOn(segment, tolerance) ||
                                                                                                    segment.StartPoint.IsOn(transformedSeg, tolerance) ||
                                                                                                    segment.EndPoint.IsOn(transformedSeg, tolerance))
                                                                                                {
                                                                                                    isOutlineNotApplicable = true;
                                                                                                }
                                                                                            }

                                                                                            // If the analog is on an edge we don't consider
                                                                                            // the outline for the weldSeg
                                                                                            if (!isOutlineNotApplicable)
                                                                                            {
                                                                                                // This matches a curve with the same endpoints
                                                                                                // within tolerance, in either direction, because an
                                                                                                // outline curve may run opposite to the weld.
                                                                                                if ((segment.StartPoint.Equals(
                                                                                                transformedSeg.StartPoint, tolerance) &&
                                                                                                segment.EndPoint.Equals(
                                                                                                transformedSeg.EndPoint, tolerance)) ||
                                                                                                (segment.StartPoint.Equals(
                                                                                                transformedSeg.EndPoint, tolerance) &&
                                                                                                segment.EndPoint.Equals(
                                                                                                transformedSeg.StartPoint, tolerance)))
                                                                                                {
                                                                                                    isOutlineNotApplicable = true;
                                                                                                }
                                                                                            }
                                                                                        }

                                                                                        // A matching curve on plane XP, YP, ZP or AR is
                                                                                        // taken directly. On any other plane it is taken
                                                                                        // only through the extrusion case below; otherwise
                                                                                        // the flag is cleared and the next curve is tried.
                                                                                        if (isOutlineNotApplicable)
                                                                                        {
                                                                                            if (outline.Item2 == PartPlane.XP ||
                                                                                                outline.Item2 == PartPlane.YP ||
                                                                                                outline.Item2 == PartPlane.ZP ||
                                                                                                outline.Item2 == PartPlane.AR)
                                                                                            {
                                                                                                // The match is recorded with the outline's own
                                                                                                // index, not its position in the list.
                                                                                                deepestPartId = partId;
                                                                                                deepestOccurrence = inst;
                                                                                                deepestOutlineIndex = outline.Item1;
                                                                                                deepestOutlinePlane = outline.Item2;
                                                                                                // This break leaves only the curve loop. The flag
                                                                                                // stays true, so the check after the loop uses this
                                                                                                // match and indexCurve still points at this curve.
                                                                                                break;
                                                                                            }

                                                                                            // Cleared so that a match on another plane does not
                                                                                            // count unless the extrusion case below succeeds.
                                                                                            isOutlineNotApplicable = false;
                                                                                            if (outline.Item4)
                                                                                            {
                                                                                                // Case of extrusion
                                                                                                if (intersectionSolids != null)
                                                                                                {
                                                                                                    // intersectionSolids is keyed by the part's list
                                                                                                    // index from partIndexMap, not by the part id.
                                                                                                    // Without an entry for this part the curve is simply
                                                                                                    // dropped.
                                                                                                    if (intersectionSolids.ContainsKey(partIndexMap[partId][inst]))
                                                                                                    {
                                                                                                        int extrusionId = -1;
                                                                                                        PartPlane planeExtrusion = PartPlane.Perimeter;
                                                                                                        Segment3D extrusionAxisSegment = new Segment3D();
                                                                                                        // The extrusion case is taken only if
                                                                                                        // ComputeHighlightSegment returns true and also
                                                                                                        // gives an extrusion id above -1, a plane other than
                                                                                                        // Perimeter and a non-null axis segment. If any of
                                                                                                        // these is missing, the curve is dropped and the
                                                                                                        // loop goes on to the next one.
                                                                                                        if (ComputeHighlightSegment(aWeld.Id,
                                                                                                            transformedSeg, partId, inst, outline.Item1, indexItem, indexCurve, out extrusionId,
                                                                                                            out planeExtrusion, out extrusionAxisSegment))
                                                                                                        {
                                                                                                            if (extrusionId > -1)
                                                                                                            {
                                                                                                                if (planeExtrusion != PartPlane.Perimeter)
                                                                                                                {
                                                                                                                    if (extrusionAxisSegment != null)
                                                                                                                    {
                                                                                                                        isOutlineNotApplicable = true;
                                                                                                                        // From here on, the extrusion axis takes the place
                                                                                                                        // of the weld's own segment. It is stored in
                                                                                                                        // weldSegments and used for the symbol.
                                                                                                                        transformedSeg = (Segment3D)extrusionAxisSegment.Clone();

                                                                                                                        // We update the outline
                                                                                                                        deepestOutlineIndex = extrusionId;
                                                                                                                        deepestPartId = partId;
                                                                                                                        deepestOccurrence = inst;
                                                                                                                        deepestOutlinePlane = planeExtrusion;
                                                                                                                        // This writes into weldPaths while it is being
                                                                                                                        // walked by index. That is fine here because only
                                                                                                                        // the value is replaced and the loop breaks straight
                                                                                                                        // after.
                                                                                                                        weldPaths[aWeld.Id][partId][inst][indexOutline] =
                                                                                                                            new Tuple<int, PartPlane, Path3D, bool, bool>(
                                                                                                                            outline.Item1, outline.Item2,
                                                                                                                            GetExtrusionOutline(partIndexMap[partId][inst], extrusionId),
                                                                                                                            outline.Item4, true);
                                                                                                                        // Leaves the curve loop with the flag set, as in the
                                                                                                                        // direct-plane case.
                                                                                                                        break;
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

                                                                        // Checked once per outline, after its curve loop,
                                                                        // and only goes ahead when a match was recorded for
                                                                        // this outline or carried over with the flag.
                                                                        if (isOutlineNotApplicable && deepestPartId > -1 && deepestOccurrence > -1)
                                                                        {
                                                                            if (deepestOutlinePlane != PartPlane.Perimeter && indexItem > -1 && indexCurve > -1)
                                                                            {
                                                                                // The flag is cleared here, so it becomes true again
                                                                                // only if every symbol step below succeeds. If any
                                                                                // step fails, the search goes on with the next
                                                                                // outline, instance, part or pass.
                                                                                isOutlineNotApplicable = false;

                                                                                OnLog(LogEventType.Debug, "deepest part=" + deepestPartId.ToString() +
                                                                                    " " + this.parts[partIndexMap[deepestPartId][deepestOccurrence]].Name +
                                                                                    " occurrence=" + deepestOccurrence.ToString() +
                                                                                    " " + partItems[partIndexMap[deepestPartId][deepestOccurrence]].Order.ToString() +
                                                                                    " index outline=" + deepestOutlineIndex.ToString() + " plane=" + deepestOutlinePlane.ToString() +
                                                                                    " index item=" + indexItem.ToString() + " index crv=" + indexCurve.ToString(), "");
                                                                                // weldSegments keeps only the latest attempt. The
                                                                                // entry from a failed attempt is overwritten by the
                                                                                // next match, and it stays in the dictionary even
                                                                                // when no symbol results.
                                                                                if (!weldSegments.ContainsKey(aWeld.Id))
                                                                                {
                                                                                    weldSegments.Add(aWeld.Id, new Tuple<int, int, int, PartPlane, int, int, Segment3D>(deepestPartId,
                                                                                        deepestOccurrence, deepestOutlineIndex, deepestOutlinePlane, indexItem, indexCurve, transformedSeg));
                                                                                }
                                                                                else
                                                                                {
                                                                                    weldSegments[aWeld.Id] = new Tuple<int, int, int, PartPlane, int, int, Segment3D>(deepestPartId,
                                                                                        deepestOccurrence, deepestOutlineIndex, deepestOutlinePlane, indexItem, indexCurve, transformedSeg);
                                                                                }

                                                                                // We compute the start and the end of the segment
                                                                                if (GenerateWeldingSymbol(aWeld.Id))
                                                                                {
                                                                                    // Reached only after GenerateWeldingSymbol returned
                                                                                    // true for the segment just stored. The log reads
                                                                                    // weldingSymbolManagers[aWeld.Id] straight away.
                                                                                    OnLog(LogEventType.Debug, "BOM number..." + weldingSymbolManagers[aWeld.Id].Item2.ToString() + " part length =" +
                                                                                        weldingSymbolManagers[aWeld.Id].Item3.ToString() + " id point =" + weldingSymbolManagers[aWeld.Id].Item4.ToString(), "");
                                                                                    if (Cancel)
                                                                                    {
                                                                                        throw new OperationCanceledException();
                                                                                    }

                                                                                    // Receives the weld's whole part hash, including any
                                                                                    // path that was just replaced by an extrusion
                                                                                    // outline.
                                                                                    if (ComputeWeldingSolutions(aWeld.Id, weldPaths[aWeld.Id]))
                                                                                    {
                                                                                        if (SearchArrowheadPositionAndOrientation(aWeld.Id))
                                                                                        {
                                                                                            // Success: setting the flag makes the outline,
                                                                                            // instance, part and pass loops break one after
                                                                                            // another, which ends the search for this weld.
                                                                                            isOutlineNotApplicable = true;
                                                                                            OnLog(LogEventType.Debug, "last step...", "");
                                                                                            if (Cancel)
                                                                                            {
                                                                                                throw new OperationCanceledException();
                                                                                            }

                                                                                            // weldContours is never filled in this method. A
                                                                                            // group is added only when the earlier steps left
                                                                                            // contours for this weld, so a weld that reached
                                                                                            // this point without contours adds nothing to the
                                                                                            // result.
                                                                                            if (weldContours.ContainsKey(aWeld.Id))
                                                                                            {
                                                                                                if (weldSegments.ContainsKey(aWeld.Id))
                                                                                                {
                                                                                                    // If a group already exists for this weld id, the
                                                                                                    // first one is kept.
                                                                                                    if (!weldGroups.ContainsKey(aWeld.Id))
                                                                                                    {
                                                                                                        weldGroups.Add(aWeld.Id,
                                                                                                            new Tuple<int, int, PartPlane, List<Path3D>>(weldSegments[aWeld.Id].Item1, weldSegments[aWeld.Id].Item2,
                                                                                                            weldSegments[aWeld.Id].Item4, weldContours[aWeld.Id]));
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        // The same test repeats after each enclosing loop,
                                                                        // so a single success unwinds the whole nested
                                                                        // search.
                                                                        if (isOutlineNotApplicable)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                }

                                                                if (isOutlineNotApplicable)
                                                                {
                                                                    break;
                                                                }
                                                            }

                                                            if (isOutlineNotApplicable)
                                                            {
                                                                break;
                                                            }
                                                        }
                                                    }

                                                    // After a pass with no success, including a pass
                                                    // skipped for this symbolLocation, the next pass
                                                    // runs. After a success the pass loop ends.
                                                    if (!isOutlineNotApplicable)
                                                    {
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Reached when the hash is either null or empty.
                                                OnLog(LogEventType.Debug, "Part to weld is null", "");
                                            }
                                        }
                                    }
                                }
                            }

                            // Every part gets a Perimeter entry with a null path, so parts without
                            // assemblyWelds still appear in the result.
                            results = new WeldingSymbolResult(param.Args.Assembly);
                            // GetParts is called again here, and the placeholder entries take
                            // their names from this list. The weld entries below take their names
                            // from this.parts through partIndexMap instead.
                            foreach (Part prt in assembly.GetParts())
                            {
                                results.AddSymbol(prt.Name, prt.Id, PartPlane.Perimeter, null);
                            }

                            // With no weldGroups, the result holds only the placeholder entries,
                            // one per part.
                            if (weldGroups != null && weldGroups.Count > 0)
                            {
                                // occ remembers the first instance seen for each part id. Symbols
                                // are added only for assemblyWelds on that same instance, so a part used
                                // several times does not get symbols from its other instances.
                                Dictionary<int, int> occ = new Dictionary<int, int>();
                                // Example: weld 5 is grouped on part 12 instance 0, and weld 7 on
                                // part 12 instance 1. If weld 5 comes first in the enumeration,
                                // occ[12] becomes 0, and weld 7's contours are left out of the
                                // result.
                                foreach (int weldId in weldGroups.Keys)
                                {
                                    if (!occ.ContainsKey(weldGroups[weldId].Item1))
                                    {
                                        occ.Add(weldGroups[weldId].Item1, weldGroups[weldId].Item2);
                                    }

                                    if (occ.ContainsKey(weldGroups[weldId].Item1))
                                    {
                                        if (occ[weldGroups[weldId].Item1] == weldGroups[weldId].Item2)
                                        {
                                            // Each contour path becomes its own symbol entry under
                                            // the part name, the part id and the plane recorded at
                                            // the match.
                                            foreach (Path3D path in weldGroups[weldId].Item4)
                                            {
                                                results.AddSymbol(this.parts[partIndexMap[weldGroups[weldId].Item1][weldGroups[weldId].Item2]].Name,
                                                    weldGroups[weldId].Item1, weldGroups[weldId].Item3, path);
                                                // A cancellation here reaches the catch after
                                                // results was created, so Result receives a partly
                                                // filled result instead of null.
                                                if (Cancel)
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
            }
            catch (Exception ex)
            {
                // Cancellation, the null-assembly error and every other failure are handled the
                // same way: logged, reported through OnAborted, and not rethrown.
                OnLog(ex, GetType() + "::" + Name + " we get out of the method");
                OnAborted(ex); // We inform the process is aborted.
            }

            // Result is null when the assembly check, the part-count test, the toolings or the
            // weld list stopped the run, or when an exception came before the result object was
            // created.
            param.Result = results;
            #endregion
        }
        #endregion
    }
    #endregion
}
