namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;

using Actcut.ActcutModelManager;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;

using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using Wpm.Implement.Manager;
using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
{
	private static Path3D GetArcPath3DFromCircle(Path3D circle3D) {
		// Paths that are not a full circle within 1e-06 are returned unchanged; circles are
		// rebuilt in place, so the caller's path is modified.
		if (!circle3D.IsCircle(1e-06)) return circle3D;
		Point3D o = circle3D.MidPoint;
        Point3D p1 = circle3D.StartPoint;
        // The point halfway along the circle splits it into two arcs, start to middle and middle
        // back to start, each with tolerance 0.1.
        Point3D p2 = circle3D.PointAt(0.5);
        circle3D.Curves.Clear();
        circle3D.Curves.Add(new Arc3D(o, p1, p2, 0.1));
        circle3D.Curves.Add(new Arc3D(o, p2, p1, 0.1));
        return circle3D;
	}

    private void DrawPath(IContext context, PartHole hole) {
        // Holes whose center is not visible produce no output.
        if (hole.Status == ToolingStatus.CenterNotVisible) {
            return;
        }
        Path3D ctr = hole.GetContour(false);
        switch (hole.Process) {
            // Punch holes become a single hit at the contour midpoint, using the hole's angle and
            // depth.
            case PartHoleProcess.Punch:
                vz.AddPunch(hole.ToolCode
                    , ctr.MidPoint.X
                    , ctr.MidPoint.Y
                    , hole.Angle
                    , hole.Depth);
                return;
            default:
                DrawPath(context: context
                    , curves: ctr.Curves
                    , tooling: Tooling.Unspecified
                    , subTooling: SubTooling.Contour
                    , diameter: 0
                    , flags: null
                    , label: hole.ToolCode
                    , rDepth: 0
                    , definition: null
                    , dashStyle: DashStyle.Auto
                    , side: null);
                return;
        }
    }

    private void DrawPath(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants toolingGrants) {
        if (hole.Status == ToolingStatus.CenterNotVisible) {
            return;
        }
        PartHoleProcess process  = hole.Process;
        if (process == PartHoleProcess.PunchTool) {
            Path3D ctr = hole.GetContour(false);
            vz.AddPunch(hole.ToolCode
                , ctr.MidPoint.X
                , ctr.MidPoint.Y
                , hole.Angle
                , hole.Depth);
            return;
        }
        // Every process other than punch tool and drill is drawn as a contour carrying the hole
        // depth, unlike the drill path which passes zero.
        if (process != PartHoleProcess.Drill)
        {
            DrawPath(context: context
                    , curves: hole.GetContour(false).Curves
                    , tooling: Tooling.Unspecified
                    , subTooling: SubTooling.Contour
                    , diameter: 0
                    , flags: null
                    , label: hole.ToolCode
                    , rDepth: hole.Depth
                    , definition: null
                    , dashStyle: DashStyle.Auto
                    , side: null);
            return;
        }
        // Drilled holes are not drawn at all without the drilling grant.
        if (!toolingGrants.DrillingEnabled)
        {
            return;
        }
        string label = hole.ToolCode;
        Path3D arcs = GetArcPath3DFromCircle(hole.GetContour(false));
        // Non-centered drilled holes get the "ChHole" label only when true-hole tooling is
        // granted; otherwise the hole keeps its tool code.
        if (toolingGrants.TrueHoleEnabled && (hole.Quality == PartHoleQuality.NonCentered))
        {
            label = "ChHole";
        }
        DrawPath(context: context
            , curves: arcs.Curves
            , tooling: Tooling.Unspecified
            , subTooling: SubTooling.Contour
            , diameter: 0
            , flags: null
            , label: label
            , rDepth: 0
            , definition: null
            , dashStyle: DashStyle.Auto
            , side: null);
    }

    private bool RotateOffcut(IContext context, int offcutId, double angle)
    {
        bool rtnValue = false;
        // Opening may recreate the module, so a missing module fails here without attempting the
        // open.
        if((vz == null) || (!TryOpenOffcut(offcutId)))
        {
            return false;
        }
        try
        {
            // Rotation and save both happen on the currently opened offcut; any exception from
            // either reports failure.
            vz.RotatePart(angle);
            vz.SaveOffcut();
            rtnValue = true;
        }
        catch
        {
            rtnValue = false;
        }
        return rtnValue;
    }

    /// <summary>
    /// Lets corrupted-state exceptions raised by the native module reach the catch block so the
    /// retry can run.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false) {
	    try {
            if (initDrafter) {
                Dispose();
            }
            if (vz == null) {
                Init();
            }
            vz.OpenOffcut(solrozoOffcutId);
        } catch(System.Exception ex) {
            ValvoNia.Base.Log.WriteLog(ex, "Error while Opening offcut", "", false);
            if (initDrafter) return false;
            // Retries once with initDrafter set, which disposes and reinitialises the module
            // before reopening; the second failure returns false instead of recursing again.
            return TryOpenOffcut(solrozoOffcutId, true);
        }
        return true;
    }

    private Dictionary<string, RemoteToolCollectionItem> GetSharedProfile(IContext context)
    {
        int firstProfile = vz.FirstProfile(out int sid);
        Dictionary<string, RemoteToolCollectionItem> rList = new Dictionary<string, RemoteToolCollectionItem>(); // Retourne une liste des outils utilisés et du nombre d'utilisation
        string? tool;
        // Ids of zero or below end both the profile and element iterations.
        for (; firstProfile > 0; firstProfile = vz.NextProfile(ref sid))
        {
            int itemType = 0;
            int eId = vz.FirstElement(firstProfile, ref itemType);
            for (; eId > 0; eId = vz.NextElement(firstProfile, ref itemType))
            {
                tool = vz.GetElementTool(eId);
                if (string.IsNullOrEmpty(tool))
                {
                    continue;
                }
                // Already guaranteed non-null by the check above; inside this block the tool code
                // is a usable key.
                if (tool != null)
                {
                    bool isCorner = false;
                    // A no-tool element is counted under the chamfer code and flagged as a corner
                    // only when the module reports a chamfer; otherwise it stays under the no-tool
                    // code.
                    if (tool == DrafterModule.CFM_NOTOOL)
                    {
                        if (vz.HasChamfer()) {
                            tool = DrafterModule.CFM_CHAMFER;
                            isCorner = true;
                        }
                    }
                    if (rList.TryGetValue(tool, out RemoteToolCollectionItem? outil))
                    {
                        if (outil.ElementType != itemType)
                        {
                            // Merging is skipped only when both element types are nonzero, differ,
                            // and neither is 8; a zero or an 8 on either side still counts toward
                            // the existing entry.
                            if ((outil.ElementType * itemType != 0) && outil.ElementType != 8 && itemType != 8)
                            {
                                continue;
                            }
                        }
                        RemoteToolCollectionItem.AddCount(outil, isCorner);
                    }
                    else
                    {
                        rList.Add(tool, new RemoteToolCollectionItem(itemType, isCorner));
                    }
                }
            }
        }
        return rList;
    }

    private List<RemoteTool> GetTools(IContext context) {
        Dictionary<string, RemoteToolCollectionItem> toolCollectionItems = GetSharedProfile(context);
        SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, vy);
        List<RemoteTool> remoteToolDef = [];
		foreach (KeyValuePair<string, RemoteToolCollectionItem> pair in toolCollectionItems)
		{
			string str = editor.GetToolByIdentString(pair.Key);
            // Tools the resource editor cannot resolve are left out of the result.
            if (str != null)
            {
                RemoteTool item = new RemoteTool()
                {
                    Code = pair.Key,
                    Libelle = str,
                    Qty = pair.Value.Counter
                };
                remoteToolDef.Add(item);
            }
        }
        return remoteToolDef;
    }

}
