/*
 * Turns a part's holes and punches into drafter entries, opens and rotates offcuts in the drafter
 * module, and tallies the tools used by the open offcut. ConvertHole and ConvertPunch send a
 * countersink to AddPunch as one point at the contour's MidPoint, and other holes through
 * DraftCurves. Drilled holes first pass through GetPath3DTranslate. OpenBridge relies on
 * TryOpenOffcut, which creates the module when it is null and retries once after a reset.
 * GetToolAlmacam builds on GetIndentCounters, which walks the profiles of the offcut already open
 * in the module.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad;
using Wpm.Implement.Manager;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using System.Windows.Forms;
using Microsoft.Win32;
using Actcut.ActcutModelManager;
using Actcut.ResourceModel;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        /// <summary>
        /// Rewrites a circular path in place as two arcs about MidPoint, passing 0.1 to each Arc3D.
        /// The arcs meet at the start point and at the point at parameter 0.5. Non-circular paths
        /// come back untouched, and the same instance is returned, so the caller's path is
        /// modified.
        /// </summary>
        private static Path3D GetPath3DTranslate(Path3D path)
        {
            if (path.IsCircle())
            {
                // The three points are captured before the curves are cleared. The second arc runs
                // from the half-way point back to the start, which closes the circle.
                var pointCenter = path.MidPoint;
                var pointStart = path.StartPoint;
                var pointEnd = path.PointAt(0.5);
                path.Curves.Clear();
                path.Curves.Add(new Arc3D(pointCenter, pointStart, pointEnd, 0.1));
                path.Curves.Add(new Arc3D(pointCenter, pointEnd, pointStart, 0.1));
            }
            return path;
        }

        private void ConvertPunch(IContext context, PartHole punch)
        {
            // Non-Normal punches are ignored. Non-countersink punches are drafted without a depth
            // argument, unlike the final branch of ConvertHole.
            if (punch.Status == ToolingStatus.Normal)
            {
                var path = punch.GetContour(false);
                if (punch.Process == PartHoleProcess.Countersink)
                    _drafterModule.AddPunch(punch.ToolCode, path.MidPoint.X, path.MidPoint.Y, punch.Angle, punch.Depth);
                else
                    DraftCurves(context, path.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, punch.ToolCode);
            }
        }

        private void ConvertHole(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants grants)
        {
            if (hole.Status == ToolingStatus.Normal)
            {
                var process = hole.Process;
                // Countersinks are checked first, so they are drafted even when drilling is not
                // granted.
                if (process == PartHoleProcess.Countersink)
                {
                    var path = hole.GetContour(false);
                    _drafterModule.AddPunch(hole.ToolCode, path.MidPoint.X, path.MidPoint.Y, hole.Angle, hole.Depth);

                    return;
                }

                if (process == PartHoleProcess.Drilling)
                {
                    // Without the drilling grant, drilled holes are silently skipped.
                    if (!grants.DrillingEnabled)
                        return;

                    var path3D = GetPath3DTranslate(hole.GetContour(false));
                    var toolCode = hole.ToolCode;
                    var quality = hole.Quality;
                    // A calibrated drilled hole uses the fixed tool code only when TrueHoleEnabled
                    // is also granted. Otherwise it keeps the hole's own ToolCode.
                    if (grants.TrueHoleEnabled && quality == PartHoleQuality.Calibrate)
                        toolCode = "NGSFH";
                    DraftCurves(context, path3D.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, toolCode);
                    return;
                }

                // Every other process ends here and passes hole.Depth to DraftCurves.
                var contour = hole.GetContour(false);
                DraftCurves(context, contour.Curves, SolrozoCamDrafterConstants.Tooling.PartHole, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, hole.ToolCode, hole.Depth);
            }
        }

        private bool OpenBridge(IContext context, int alamOffcutId, double rotation)
        {
            // Because of short-circuiting, a null module returns false before TryOpenOffcut could
            // create one.
            if (_drafterModule == null || !TryOpenOffcut(alamOffcutId))
                return false;

            try
            {
                _drafterModule.RotatePart(rotation);
            }
            catch
            {
                return false;
            }

            // SaveOffcut is reached only after RotatePart succeeded. Any exception from either
            // call becomes false.
            try
            {
                _drafterModule.SaveOffcut();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lets the catch below also receive corrupted-state exceptions on .NET Framework.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
        {
            try
            {
                // A reset disposes the module, so the null check below then calls Init before
                // opening.
                if (initDrafter)
                {
                    Dispose();
                }
                if (_drafterModule == null)
                    Init();

                _drafterModule.OpenOffcut(solrozoOffcutId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "TryOpenOffcut a échoué à l'ouverture de la fiche almacam d'id : {0}");
                if (initDrafter)
                    return false;
                // The first failure retries once with a reset. A second failure returns false, so
                // the recursion is at most two calls deep.
                return TryOpenOffcut(solrozoOffcutId, true);
            }
            return true;
        }

        private Dictionary<string, ToolCounter> GetIndentCounters(IContext context)
        {
            var filter = 0;

            var result = new Dictionary<string, ToolCounter>();
            // The loop continues while profile ids are positive, and iPos carries the iteration
            // position between calls.
            for (var iProfileID = _drafterModule.FirstProfile(out int iPos); iProfileID > 0; iProfileID = _drafterModule.NextProfile(ref iPos))
            {
                // filter is passed by ref and is not reset between profiles. Its value after this
                // call is stored, or compared, as the counter's element type.
                var elementId = _drafterModule.FirstElement(iProfileID, ref filter);
                if (elementId > 0)
                {
                    var count = false;
                    var ident = _drafterModule.GetElementTool(elementId);
                    if (!string.IsNullOrEmpty(ident))
                    {
                        // When this fixed code comes with a chamfer, the element is counted under
                        // the other fixed code, and true is passed as the count flag.
                        if (ident == "NGSFH" && _drafterModule.HasChamfer())
                        {
                            ident = "GSW805"; // faux positif pour l'outil lumbda de perforation
                            count = true;
                        }
                        if (result.TryGetValue(ident, out var identCounter))
                        {
                            // A repeated ident with a different type is skipped only when both
                            // types are non-zero and neither is 0x8. For example, stored 2 with
                            // filter 4 is skipped, while stored 0 with filter 4 is counted.
                            if (identCounter.ElementType != filter)
                                if (filter * identCounter.ElementType != 0 && identCounter.ElementType != 0x8 && filter != 0x8)
                                    continue;

                            ToolCounter.AddCount(identCounter, count);
                        }
                        else
                            result.Add(ident, new ToolCounter(filter, count));
                    }

                }
            }
            return result;
        }
        /// <summary>
        /// Calcul des outils SolrozoCam à partir du bridge ouvert
        /// </summary>
        /// <returns></returns>
        private List<RemoteTool> GetToolAlmacam(IContext context)
        {
            // Each counted ident becomes a RemoteTool whose quantity is its counter. Idents for
            // which the resource editor returns no label are dropped.
            var carte = GetIndentCounters(context);
            var editor = new SolrozoCamDrafterRscEditor(context, _cutMachineId);
            var remoteTools = new List<RemoteTool>();


            foreach (var ident in carte)
            {
                var libelle = editor.GetToolByIdentString(ident.Key);
                if (libelle == null)
                    continue;
                var remoteTool = new RemoteTool { Code = ident.Key, Libelle = libelle, Qty = ident.Value.Counter };
                remoteTools.Add(remoteTool);

            }

            return remoteTools;
        }
    }
}
