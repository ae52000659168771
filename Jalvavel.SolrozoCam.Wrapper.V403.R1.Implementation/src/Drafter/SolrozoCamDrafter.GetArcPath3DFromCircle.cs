/*
 * Converts part holes into drafter punches or profiles, rotates and saves offcuts, and lists the
 * tools used by the drafter's current profiles. Holes marked Hidden are skipped; punched or
 * stamped holes become one punch at the contour's midpoint, and other processes become profiles. A
 * drilled circle is first split into two arcs, and it is drawn only when the tooling grants allow
 * drilling. RotateOffcut relies on TryOpenOffcut, which creates the drafter when it is missing and
 * retries once with a fresh drafter. GetTools builds on the per-tool counts from GetSharedProfile.
 */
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
	/// <summary>
	/// A path that is not a circle within a tolerance of 1e-06 is returned unchanged. Otherwise the
	/// same path object is changed in place: its curves are replaced by two arcs, from the start
	/// point to the point at parameter 0.5 and back again, each built with MidPoint as its first
	/// argument.
	/// </summary>
	private static Path3D GetArcPath3DFromCircle(Path3D circle3D) {
		if (!circle3D.IsCircle(1e-06)) return circle3D;
		Point3D o = circle3D.MidPoint;
        // The three points are read before Curves is cleared, because after clearing the path no
        // longer holds the circle they come from.
        Point3D p1 = circle3D.StartPoint;
        Point3D p2 = circle3D.PointAt(0.5);
        circle3D.Curves.Clear();
        circle3D.Curves.Add(new Arc3D(o, p1, p2, 0.1));
        circle3D.Curves.Add(new Arc3D(o, p2, p1, 0.1));
        return circle3D;
	}

    /// <summary>
    /// Punching becomes a single punch placed at the contour midpoint, using the hole's angle and
    /// depth. Every other process becomes a profile built from the contour curves, with a depth of
    /// 0.
    /// </summary>
    private void DrawPath(IContext context, PartHole hole) {
        if (hole.Status == ToolingStatus.Hidden) {
            return;
        }
        Path3D ctr = hole.GetContour(false);
        switch (hole.Process) {
            case PartHoleProcess.Punching:
                _drafter.AddPunch(hole.ToolCode
                    , ctr.MidPoint.X
                    , ctr.MidPoint.Y
                    , hole.Angle
                    , hole.Depth);
                return;
            default:
                createProfile(context
                    , ctr.Curves
                    , Tooling.PartHole
                    , SubTooling.PartHoleNormal
                    , 0
                    , null
                    , hole.ToolCode
                    , 0
                    , null
                    , CutSide.Auto
                    , null);
                return;
        }
    }

    /// <summary>
    /// A Stamp hole is punched. Any process other than Stamp or Drilling becomes a profile that
    /// passes hole.Depth. A drilled hole is skipped without notice when DrillingEnabled is false.
    /// Otherwise its contour is split into arcs and drawn with a depth of 0.
    /// </summary>
    private void DrawPath(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants toolingGrants) {
        if (hole.Status == ToolingStatus.Hidden) {
            return;
        }
        PartHoleProcess process  = hole.Process;
        if (process == PartHoleProcess.Stamp) {
            Path3D ctr = hole.GetContour(false);
            _drafter.AddPunch(hole.ToolCode
                , ctr.MidPoint.X
                , ctr.MidPoint.Y
                , hole.Angle
                , hole.Depth);
            return;
        }
        if (process != PartHoleProcess.Drilling)
        {
            createProfile(context
                    , hole.GetContour(false).Curves
                    , Tooling.PartHole
                    , SubTooling.PartHoleNormal
                    , 0
                    , null
                    , hole.ToolCode
                    , hole.Depth
                    , null
                    , CutSide.Auto
                    , null);
            return;
        }
        if (!toolingGrants.DrillingEnabled)
        {
            return;
        }
        string label = hole.ToolCode;
        Path3D arcs = GetArcPath3DFromCircle(hole.GetContour(false));
        // The "ChHole" label replaces the tool code only when both TrueHoleEnabled is set and the
        // hole's quality is Calibrate.
        if (toolingGrants.TrueHoleEnabled && (hole.Quality == PartHoleQuality.Calibrate))
        {
            label = "ChHole";
        }
        createProfile(context
            , arcs.Curves
            , Tooling.PartHole
            , SubTooling.PartHoleNormal
            , 0
            , null
            , label
            , 0
            , null
            , CutSide.Auto
            , null);
    }

    private bool RotateOffcut(IContext context, int offcutId, double angle)
    {
        bool rtnValue = false;
        // A null drafter returns false here without being initialized, even though TryOpenOffcut
        // could create one.
        if((_drafter == null) || (!TryOpenOffcut(offcutId)))
        {
            return false;
        }
        try
        {
            _drafter.RotatePart(angle);
            _drafter.SaveOffcut();
            rtnValue = true;
        }
        catch
        {
            rtnValue = false;
        }
        return rtnValue;
    }

    /// <summary>
    /// The attribute lets the catch block also receive corrupted-state exceptions on .NET
    /// Framework. There are at most two attempts: after the first failure the drafter is disposed
    /// and initialized again, and a second failure returns false.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false) {
	    try {
            if (initDrafter) {
                Dispose();
            }
            if (_drafter == null) {
                Init();
            }
            _drafter.OpenOffcut(solrozoOffcutId);
        } catch(System.Exception ex) {
            ValvoNia.Base.Log.WriteLog(ex, "Error while Opening offcut", "", false);
            if (initDrafter) return false;
            return TryOpenOffcut(solrozoOffcutId, true);
        }
        return true;
    }

    /// <summary>
    /// Walks every profile using the sid cursor and every element within each profile, then counts
    /// elements per tool name. Elements with no tool are ignored. When the drafter reports a
    /// chamfer, the coping saw reference is counted under its new reference and flagged as a
    /// corner.
    /// </summary>
    private Dictionary<string, ToolCounter> GetSharedProfile(IContext context)
    {
        int firstProfile = _drafter.FirstProfile(out int sid);
        Dictionary<string, ToolCounter> rList = new Dictionary<string, ToolCounter>(); // Retourne une liste des outils utilisés et du nombre d'utilisation
        string? tool;
        for (; firstProfile > 0; firstProfile = _drafter.NextProfile(ref sid))
        {
            int itemType = 0;
            int eId = _drafter.FirstElement(firstProfile, ref itemType);
            for (; eId > 0; eId = _drafter.NextElement(firstProfile, ref itemType))
            {
                tool = _drafter.GetElementTool(eId);
                if (string.IsNullOrEmpty(tool))
                {
                    continue;
                }
                if (tool != null)
                {
                    bool isCorner = false;
                    if (tool == SolrozoCamDrafterConstants.ToolManagements.CopingSawReference)
                    {
                        if (_drafter.HasChamfer()) {
                            tool = SolrozoCamDrafterConstants.ToolManagements.CopingSawNewReference;
                            isCorner = true;
                        }
                    }
                    if (rList.TryGetValue(tool, out ToolCounter? outil))
                    {
                        if (outil.ElementType != itemType)
                        {
                            // The element type is taken from a tool's first element. A later
                            // element of a different type is counted only if one of the two types
                            // is 0 or 8. For example, a first type of 3 followed by a type of 5 is
                            // skipped, while a first type of 3 followed by a type of 8 is counted.
                            if ((outil.ElementType * itemType != 0) && outil.ElementType != 8 && itemType != 8)
                            {
                                continue;
                            }
                        }
                        ToolCounter.AddCount(outil, isCorner);
                    }
                    else
                    {
                        rList.Add(tool, new ToolCounter(itemType, isCorner));
                    }
                }
            }
        }
        return rList;
    }

    /// <summary>
    /// Tools whose name the resource editor cannot resolve (a null result) are left out. Code holds
    /// the counted key, which may be the renamed coping saw reference.
    /// </summary>
    private List<RemoteTool> GetTools(IContext context) {
        Dictionary<string, ToolCounter> toolCollectionItems = GetSharedProfile(context);
        SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, _cutMachineId);
        List<RemoteTool> remoteToolDef = [];
		foreach (KeyValuePair<string, ToolCounter> pair in toolCollectionItems)
		{
			string str = editor.GetToolByIdentString(pair.Key);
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
