/*
 * Turns part holes into punch hits or drawn profiles on an open offcut, opens offcuts with one
 * retry, rotates them, and tallies which tool codes the offcut's profiles use. AddHole and
 * AddHoleGeometry route each visible hole by its process, and drilled circles are first split into
 * two arcs by ReverseIfCircle. RotatePartTest works on the offcut only after TryOpenOffcut
 * succeeds. GetToolCodesAndUses builds on GetToolsDictionnary's per-tool counts and keeps only the
 * codes the resource editor can name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Actcut.ResourceManager;
using System.Windows.Forms;
using Actcut.ActcutModelManager;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        #region Private Method

        /// <summary>
        /// Non-circles come back unchanged. A circle's curves are replaced in place by two arcs
        /// around MidPoint, one from the start to the point at parameter 0.5 and one back, so the
        /// caller's path object itself is changed.
        /// </summary>
        private static Path3D ReverseIfCircle(Path3D path)
        {
            if (path.IsCircle() == false)
                return path;

            Point3D middle = path.MidPoint;
            var startPt = path.StartPoint;
            var middlePt = path.PointAt(0.5);
            path.Curves.Clear();
            path.Curves.Add(new Arc3D(middle, startPt, middlePt, 0.1));
            path.Curves.Add(new Arc3D(middle, middlePt, startPt, 0.1));

            return path;
        }


        /// <summary>
        /// Hidden holes add nothing. Stamped holes become a single punch at the contour's mid
        /// point, and all others a profile drawn with the fixed tool name HoleTool.
        /// </summary>
        private void AddHoleGeometry(IContext context, PartHole hole)
        {
            if (hole.Status == ToolingStatus.Hidden)
                return;

            var path = hole.GetContour(false);
            if (hole.Process == PartHoleProcess.Stamp)
                wm.AddPunch(hole.ToolCode, path.MidPoint.X, path.MidPoint.Y, hole.Angle, hole.Depth);
            else
                NewProfile(context, path.Curves, Tooling.PartHole, SubTooling.LINE, 0, null, "HoleTool");
        }

        private void AddHole(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants onf)
        {
            if (hole.Status == ToolingStatus.Hidden)
                return;

            var type = hole.Process;
            switch (type)
            {
                case PartHoleProcess.Punching:
                    var counterSunkContour = hole.GetContour(false);
                    wm.AddPunch(hole.ToolCode, counterSunkContour.MidPoint.X, counterSunkContour.MidPoint.Y, hole.Angle, hole.Depth);
                    break;

                case PartHoleProcess.Drilling:
                    // Drilled holes are dropped entirely when drilling is not granted.
                    if (!onf.DrillingEnabled)
                        break;

                    var path = ReverseIfCircle(hole.GetContour(false));
                    var intStr = hole.ToolCode;
                    // When true holes are granted, calibrated holes are drawn with tool code E
                    // instead of their own; GetToolsDictionnary may later count E under B.
                    if (onf.TrueHoleEnabled && hole.Quality == PartHoleQuality.Calibrate)
                        intStr = "E";

                    NewProfile(context, path.Curves, Tooling.PartHole, SubTooling.LINE, 0, null, intStr);
                    break;

                default:
                    var contour = hole.GetContour(false);
                    // Only this branch passes the hole depth to NewProfile.
                    NewProfile(context, contour.Curves, Tooling.PartHole, SubTooling.LINE, 0, null, hole.ToolCode, hole.Depth);
                    break;
            }
        }

        private bool RotatePartTest(IContext context, int solrozoOffcutId, double angle)
        {

            // If the offcut cannot be opened, nothing is rotated.
            if (wm == null || !TryOpenOffcut(solrozoOffcutId))
                return false;

            try
            {
                wm.RotatePart(angle);
                wm.SaveOffcut();
                return true;
            }
            catch
            {
                // Any failure while rotating or saving is reported as false rather than thrown.
                return false;
            }

        }

        /// <summary>
        /// On .NET Framework this attribute lets the catch below also receive corrupted-state
        /// exceptions such as access violations.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
        {
            try
            {
                if (initDrafter == false) { Dispose(); }
                if (wm == null) { Init(); }

                wm.OpenOffcut(solrozoOffcutId);

            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "TryOpenOffcut", "", false);
                if (initDrafter) { return false; }
                // Retries once with initDrafter set, which skips Dispose. A failure on that retry
                // returns false, so the recursion goes at most one level deep.
                return TryOpenOffcut(solrozoOffcutId, true);
            }
            return true;
        }


        private Dictionary<string, ToolCounter> GetToolsDictionnary(IContext context)
        {
            int elementType = 0;
            int firstProfileId = wm.FirstProfile(out int profilesCount);

            var dict = new Dictionary<string, ToolCounter>();
            // Walks the profiles with the count passed by reference. Only each profile's first
            // element is inspected, and elementType carries over from the previous call as its
            // input.
            for (;
                 firstProfileId > 0;
                 firstProfileId = wm.NextProfile(ref profilesCount))
            {
                int elementId = wm.FirstElement(firstProfileId, ref elementType);
                if (elementId <= 0)
                    continue;

                string toolName = wm.GetElementTool(elementId);

                if (string.IsNullOrEmpty(toolName))
                    continue;

                bool isLogo = false;
                if (toolName == "E")
                {
                    // Tool E is renamed B and flagged as a logo when HasChamfer reports true.
                    if (wm.HasChamfer())
                    {
                        toolName = "B";
                        isLogo = true;
                    }
                }

                if (dict.TryGetValue(toolName, out ToolCounter count))
                {
                    // A repeated tool is counted only if its element types match, either type is
                    // 0, or either type is 8. For example, stored type 2 and new type 3 skip the
                    // element, while a new type of 0 or 8 adds to the count.
                    if (count.ElementType != elementType &&
                        elementType * count.ElementType != 0 && count.ElementType != 8 && elementType != 8)
                        continue;

                    ToolCounter.AddCount(count, isLogo);
                    continue;
                }
                dict.Add(toolName, new ToolCounter(elementType, isLogo));
            }

            return dict;
        }

        private List<RemoteTool> GetToolCodesAndUses(IContext context)
        {
            Dictionary<string, ToolCounter> dictionnary = GetToolsDictionnary(context);
            var remoteToolManager = new SolrozoCamDrafterRscEditor(context, wl);
            var remoteTool = new List<RemoteTool>();
            foreach (var tool in dictionnary)
            {
                var libelle = remoteToolManager.GetToolByIdentString(tool.Key);
                // Tools the editor cannot resolve are left out of the result; Qty is the counter
                // built up in GetToolsDictionnary.
                if (libelle != null)
                {
                    RemoteTool remoteTmp = new RemoteTool
                    {
                        Code = tool.Key,
                        Libelle = libelle,
                        Qty = tool.Value.Counter
                    };
                    remoteTool.Add(remoteTmp);
                }
            }
            return remoteTool;
        }
                
        #endregion
    }
}
