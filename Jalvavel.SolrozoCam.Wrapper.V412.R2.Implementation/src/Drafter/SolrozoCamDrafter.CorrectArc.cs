/*
 * Turns part holes into drafter cuts or punches, changes the rotation of saved offcuts and counts
 * the tools used in the open plan. Hole methods choose a cut or a punch from the hole's process
 * and, in DealingWithHole, from the tooling grants; drilled contours first go through CorrectArc.
 * Offcut rotation first calls TryOpenOffcut, then rotates and saves on the shared _drafter. The
 * tool list walks every profile and element of the open drafter into per-tool counters, then keeps
 * only the tools the resource editor can name for CutMachineId.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Wpm.Implement.Manager;
using ValvoNia.Cad.Cam3D;
using Actcut.ActcutModelManager;
using ValvoNia.Cad.Geometry;
using System;
using System.Runtime.ExceptionServices;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{

    /// <summary>
    /// This class acts as a wrapper for the SolrozoCam Drafter logic
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {

        /// <summary>
        /// Modifies the given path in place and returns the same instance; a path that is not a
        /// circle within 1e-06 comes back unchanged.
        /// </summary>
        private Path3D CorrectArc(Path3D path)
        {
            Point3D startPoint = default;
            Point3D endPoint = default;
            if (path.IsCircle(1e-06))
            {
                Point3D midPoint = path.MidPoint;
                endPoint = path.PointAt(0.5);
                startPoint = path.StartPoint;
                // The full circle is replaced by two arcs that meet at the start point and at the
                // point at parameter 0.5. Both arcs are built from the path's MidPoint with 0.1 as
                // the last argument.
                path.Curves.Clear();
                path.Curves.Add(new Arc3D(midPoint, startPoint, endPoint, 0.1));
                path.Curves.Add(new Arc3D(midPoint, endPoint, startPoint, 0.1));
            }
            return path;
        }

        /// <summary>
        /// Hidden holes produce nothing; a stamped hole becomes a single punch, and any other hole
        /// is cut along its raw contour with a fixed tool string and zero depth.
        /// </summary>
        private void ManageHole(IContext context, PartHole hole)
        {
            if (hole.Status != ToolingStatus.Hidden)
            {
                Path3D contour = hole.GetContour(false);
                if (hole.Process != PartHoleProcess.Stamp)
                {
                    DefineDrafter(context, contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, global::ca.zn(16798));
                }
                else
                {
                    // The punch is placed at the contour's MidPoint X and Y, with the hole's own
                    // tool code, angle and depth.
                    _drafter.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
                }
            }
        }


        /// <summary>
        /// Unlike ManageHole, this picks the operation from the hole's process and passes the hole
        /// depth on non-drilling cuts.
        /// </summary>
        private void DealingWithHole(IContext context, PartHole hole, SolrozoCamDrafterToolingGrants Grants)
        {
            if (hole.Status != ToolingStatus.Hidden)
            {
                PartHoleProcess Process = hole.Process;
                if (Process == PartHoleProcess.Drilling)
                {
                    // Drilled holes are skipped entirely when drilling is not granted.
                    if (Grants.DrillingEnabled)
                    {
                        string Tool = hole.ToolCode;
                        Path3D ToolPath = CorrectArc(hole.GetContour(false));
                        // A calibrated hole keeps its contour but swaps its tool code for a fixed
                        // tool string, and only when true-hole machining is granted.
                        if (Grants.TrueHoleEnabled && hole.Quality == PartHoleQuality.Calibrate)
                        {
                            Tool = global::ca.zn(20003);
                        }
                        DefineDrafter(context, ToolPath.Curves, Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.Cut, Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, Tool);
                    }
                }
                else if (Process == PartHoleProcess.Nibbling)
                {
                    Path3D contour = hole.GetContour(false);
                    _drafter.AddPunch(hole.ToolCode, contour.MidPoint.X, contour.MidPoint.Y, hole.Angle, hole.Depth);
                }
                else
                {
                    // Any process other than drilling or nibbling is cut with the hole's tool code
                    // and depth.
                    Path3D ligne = hole.GetContour(false);
                    DefineDrafter(context, ligne.Curves, Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.Tooling.Cut, Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.SubTooling.PartHoleNormal, 0d, null, hole.ToolCode, hole.Depth);
                }
            }
        }

        /// <summary>
        /// Returns false when there is no drafter, when the offcut cannot be opened even after a
        /// reset, or when rotating or saving throws.
        /// </summary>
        private bool changeOffcutRotation(IContext context, int Id, double alphaAngle)
        {
            if (_drafter == null || !TryOpenOffcut(Id, false))
            {
                return false;
            }
            try
            {
                _drafter.RotatePart(alphaAngle);
                _drafter.SaveOffcut();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary> 
        /// This method shall be used if the current offcut cannot be saved 
        /// </summary> 
        [HandleProcessCorruptedStateExceptions()]
        internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
        {
            // Recursion is bounded: the retry passes true, so a second failure returns false
            // rather than retrying again.
            try
            {
                //As soon as any exception occurs we shall dispose and reinit the drafter so it is reset and ready to take the next operation. 
                if (initDrafter)
                {
                    Dispose();
                }
                // Init runs only when _drafter is not a DrafterModule, for example after Dispose
                // in the reset path.
                if (!(this._drafter is DrafterModule))
                    Init();
                //Here we directly open the select Offcut 
                _drafter.OpenOffcut(solrozoOffcutId);
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "Cannot save Partial Offcut ID in the database.", "", false);
                if (!initDrafter)
                {
                    return TryOpenOffcut(solrozoOffcutId, true);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keys are tool identifiers; each counter keeps the element type of the first element seen
        /// with that tool.
        /// </summary>
        private Dictionary<string, ToolCounter> getOffcutToolingList(IContext context)
        {
            int elementType = 0;
            string key;
            // start is a cursor that NextProfile advances; the walk ends when a profile id of zero
            // or less comes back.
            var profile = this._drafter.FirstProfile(out int start);
            Dictionary<string, ToolCounter> toolingList = new Dictionary<string, ToolCounter>();

            while (profile > 0)
            {
                for (var element = this._drafter.FirstElement(profile, ref elementType); element > 0; element = _drafter.NextElement(profile, ref element))
                {
                    key = this._drafter.GetElementTool(element);
                    if (string.IsNullOrEmpty(key)) continue;
                    bool ajoutCompteurAuCamp = false;
                    // With a chamfer on the drafter, the coping-saw reference is counted under the
                    // new reference and flagged for the extra count.
                    if (key == Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.ToolManagements.CopingSawReference)
                    {
                        if (_drafter.HasChamfer())
                        {
                            key = Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants.ToolManagements.CopingSawNewReference;
                            ajoutCompteurAuCamp = true;
                        }
                    }
                    // A repeated tool is counted only when the element types agree, or one of them
                    // is 0 or 8. For example, an existing type 3 with a new type 5 is skipped,
                    // while 3 with 0 (product 0) or 8 with 5 is counted.
                    if (toolingList.TryGetValue(key, out ToolCounter elementCounter))
                    {
                        //Dans le cas ou on aurait le même code outil sur un objet différent -> pour faire en sorte d'avoir toujours un objet par outil
                        if (elementCounter.ElementType != elementType && elementType * elementCounter.ElementType != 0 && elementCounter.ElementType != 8 && elementType != 8)
                        {
                            continue;
                        }
                        ToolCounter.AddCount(elementCounter, ajoutCompteurAuCamp);
                    }
                    else
                    {
                        toolingList.Add(key, new ToolCounter(elementType, ajoutCompteurAuCamp));
                    }
                }
                // The next profile is fetched after every element of the current one has been
                // read.
                profile = _drafter.NextProfile(ref start);
            }
            return toolingList;
        }

        /// <summary> 
        /// This function lists the tools used in a plan. 
        /// </summary> 
        /// <param name="context"> The drafter context. </param> 
        /// <returns> List of different tools used. </returns> 
        private List<RemoteTool> getToolingListSolrozoCam(IContext context)
        {
            // Counts come from the offcut currently open in _drafter, so it must be opened before
            // this is called.
            Dictionary<string, ToolCounter> toolingList = getOffcutToolingList(context);
            SolrozoCamDrafterRscEditor almacamRscEditor = new SolrozoCamDrafterRscEditor(context, CutMachineId);
            List<RemoteTool> shelf = new List<RemoteTool>();
            foreach (KeyValuePair<string, ToolCounter> tooling in toolingList)
            {
                string libelle = almacamRscEditor.GetToolByIdentString(tooling.Key);
                // Tools without a label for this machine are left out, so the result can hold
                // fewer entries than toolingList.
                if (libelle != null)
                {
                    RemoteTool curTool = new RemoteTool()
                    {
                        Code = tooling.Key,
                        Libelle = libelle,
                        Qty = tooling.Value.Counter
                    };
                    // Qty carries the counter built during the profile walk, including any extra
                    // coping-saw counts.
                    shelf.Add(curTool);
                }
            }
            return shelf;
        }
    }
}
