using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    /// <summary>
    /// The 4.1.1 drafter's steps that no 4.1.1 piece holds, written from their callers and the sibling versions' drafters
    /// (4.1.3's, 042, does the same steps under other names).
    /// </summary>
    public partial class SolrozoCamDrafter
    {
        /// <summary>
        /// Before the contours are drawn: each circular tool contour that lies on a circular bed hole takes the hole's tool
        /// code (the starting points are used by the contour drawing itself).
        /// </summary>
        private void DrawPartCam(IContext context, List<PartContour> contours, List<PartHole> holes, List<StartingPoint> startingPoints)
            => AssignToolCodeToCircularContours(contours, holes);

        /// <summary>
        /// Draws each contour with the chamfers that belong to it and its starting point: outer contours on the mark side,
        /// inner ones against it; inner scribing contours as nesting scribes. False for a null or empty list.
        /// </summary>
        private bool DrawPartChamfer(IContext context, List<PartContour> contours, List<PartChamfer> chamfers, List<StartingPoint> startingPoints)
        {
            if (contours == null || contours.Count == 0)
                return false;
            foreach (PartContour contour in contours)
            {
                List<PartChamfer> ownChamfers = chamfers != null && chamfers.Count > 0 ? chamfers.FindAll(c => c.ContourId == contour.Id) : null;
                var subTooling = contour.Process == PartContourProcess.SCRIBING_CUTTING
                    ? SolrozoCamDrafterConstants.SubTooling.SemiCutting
                    : SolrozoCamDrafterConstants.SubTooling.Cut;
                StartingPointSolrozo startPoint = null;
                SolrozoCamDrafterConstants.MachiningSide? side = null;
                if (startingPoints != null && startingPoints.Count > 0)
                {
                    startPoint = SetExternalGeometryData(contour, startingPoints, contour.Type);
                    if (startPoint != null)
                        side = contour.Type != PartContourType.Inline
                            ? SolrozoCamDrafterConstants.MachiningSide.MARK_SIDE
                            : SolrozoCamDrafterConstants.MachiningSide.AGAINST_MARK_SIDE;
                }
                if (contour.Type == PartContourType.Inline && contour.Process == PartContourProcess.SCRIBING)
                {
                    AddSingleProfile(context, contour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Nesting,
                        0, null, "Nest Scribing", 0, startPoint, JoiningStyle.Auto, side);
                    continue;
                }
                AddSingleProfile(context, contour.Contour.Curves, SolrozoCamDrafterConstants.Tooling.Cut, subTooling,
                    0, ownChamfers, contour.ToolCode ?? "31001", 0, startPoint, JoiningStyle.Auto, side);
            }
            return true;
        }

        /// <summary>
        /// The contour pass that runs after the toolings when no customized method is set. No 4.1.1 piece and no sibling
        /// version holds such a pass (the contours are drawn by DrawPartChamfer), so what it draws is not shown anywhere.
        /// </summary>
        private void DrawPartContours(IContext context, List<PartContour> contours)
            => throw new NotSupportedException("The 4.1.1 drafter's second contour pass: no piece or sibling version shows its work.");

        /// <summary>Only front-face markings with a text are drawn, each line of a multi-line text on its own, as font text.</summary>
        private void DrawPartMarkings(IContext context, List<PartMarking> markings)
        {
            if (markings == null)
                return;
            foreach (PartMarking marking in markings.Where(m => m.Plane == PartPlane.FrontPars))
            {
                if (marking.Text != null && marking.Text.Contains("\n"))
                {
                    marking.Text = marking.Text.Replace("\n", Environment.NewLine);
                    foreach (var line in marking.GetSplitedMultiLineMarking(5).ToList())
                        m_DrafterObj.AddFontText(line.Text, (int)line.Process, line.Height, line.Point.X, line.Point.Y, line.Angle);
                    continue;
                }
                m_DrafterObj.AddFontText(marking.Text, (int)marking.Process, marking.Height, marking.Point.X, marking.Point.Y, marking.Angle);
            }
        }

        /// <summary>
        /// The customized method: the engine's auto-tooling formula runs on the part, as 4.1.1's DorviLia drafter runs it
        /// (the machine and the part's entity looked up as it does, the entity type through the same hidden-string id).
        /// </summary>
        private void CustomizedStoreTool(IContext context, int solrozoPartID)
        {
            var cutMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(context, solrozoPartID);
            var partEntity = context.EntityManager.GetEntity(solrozoPartID, global::bx.yx(23016));
            Actcut.ActcutModelManager.ActcutManagerFormula.ExecuteAutoToolingFormula(context, m_DrafterObj, partEntity, cutMachine.MachineEntity);
        }

        /// <summary>
        /// Opens the part, saves its geometry, runs the caller's preparation, prepares the bevels, reads the part's size and
        /// answers its tools; false when there is no drafter or the part cannot be opened.
        /// </summary>
        private bool PrepareChanfer(IContext context, int solrozoPartID, Action<int> sauvegardeReference, out List<RemoteTool> partTools)
        {
            partTools = null;
            if (m_DrafterObj == null || !TryOpenMachinablePart(solrozoPartID))
                return false;
            m_DrafterObj.SaveGeometry();
            sauvegardeReference(solrozoPartID);
            m_DrafterObj.PrepBevel();
            try
            {
                var partInfo = m_DrafterObj.GetPartInfo();
                Width = partInfo.Width;
                Length = partInfo.Length;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "PartInfo SolrozoCam");
            }
            partTools = GetToolsOfMove(context);
            return true;
        }
    }

    /// <summary>The engine tool ident the 4.1.1 drafter counts chamfer elements under: the one 4.1.2 R2 names CopingSawReference.</summary>
    internal static class ParametersConstants
    {
        internal const string KERF_CHANFREIN_CODE = SolrozoCamDrafterConstants.ToolManagements.CopingSawReference;
    }
}
