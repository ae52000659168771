    /*
     * Partial drafter class that turns part holes into drafter tooling, opens and rotates offcuts,
     * and summarizes the tools used. For holes, punching and drilling place one tool at the
     * contour midpoint through pDrafterModule.AddPunch, and the other processes draw the contour
     * through DrawCurve. A milled circular contour is first rebuilt as two half arcs.
     * TryOpenOffcut opens an offcut and rebuilds the module once if that fails, and
     * DefaultItemRotate relies on it before rotating and saving. The tool summary walks every
     * profile and element of the open drafter, counts tool codes in a dictionary, then maps each
     * code to a resource-editor label as a RemoteTool.
     */
    using Solrozo.BaseUI;
    using Actcut.ActcutModelManager;
    using System.Collections.Generic;
    using Solrozo.NetKernel;
    using System.Windows.Forms;
    using ValvoNia.Cad.Cam3D;
    using System;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using static Jalvavel.Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants;
    using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
    using Jalvavel.Solrozo.Base.Model;
    using Wpm.Implement.Manager;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.SolrozoCam.Wrapper.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Actcut.NestingManager;

    namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
    {
        // SolrozoCamDrafter
        public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
        {
            // Sens de percage attribué en fonction du sens d'ecoulement du contour
            private static Path3D ClockWiseNormal(Path3D path)
            {
                // Paths that are not circles within 1e-06 come back unchanged, and circles are
                // rebuilt in place on the same instance.
                if (path.IsCircle(1e-06))
                {
                    Point3D center = path.MidPoint, startPoint, endPoint;

                    // Point de départ et point opposé du cercle
                    startPoint = path.StartPoint;
                    // The point at parameter 0.5 is taken as the opposite point, so the two arcs
                    // below each cover half the circle.
                    endPoint = path.PointAt(0.5);

                    // On remplace les lignes du contour avec deux arcs
                    path.Curves.Clear();
                    // The first arc runs from start to opposite and the second from opposite back
                    // to start, so the rebuilt contour closes on its original start point.
                    path.Curves.Add(new Arc3D(center, startPoint, endPoint, 0.1));
                    path.Curves.Add(new Arc3D(center, endPoint, startPoint, 0.1));
                }

                // The caller's path object is returned, so the contour passed in has been
                // modified.
                return path;
            }

            // Ajout outils perçages
            private void SoftwarePunch(IContext context, PartHole part)
            {
                // Deleted holes produce no tooling at all.
                if (part.Status != ToolingStatus.Deleted)
                {
                    Path3D path = part.GetContour(false);
                    // Punching uses only the contour midpoint with the angle and depth; any other
                    // process draws the full contour with no tool code.
                    if (part.Process == PartHoleProcess.Punching)
                        pDrafterModule.AddPunch(part.ToolCode, path.MidPoint.X, path.MidPoint.Y, part.Angle, part.Depth);
                    else
                        DrawCurve(context, path.Curves, Tooling.PartHole, SubTooling.PartHoleNormal);
                }
            }

            // Ajout outils malaxation
            private void SoftwareDrill(IContext context, PartHole part, SolrozoCamDrafterToolingGrants tool)
            {
                if (part.Status != ToolingStatus.Deleted)
                {
                    // Drilling places a punch at the midpoint, processes other than drilling and
                    // milling draw the contour with tool code and depth, and milling is drawn only
                    // when the grant enables drilling, otherwise nothing is added.
                    if (part.Process == PartHoleProcess.Drilling)
                    {
                        var path = part.GetContour(false);
                        pDrafterModule.AddPunch(part.ToolCode, path.MidPoint.X, path.MidPoint.Y, part.Angle, part.Depth);
                    }
                    else if (part.Process != PartHoleProcess.Milling)
                        DrawCurve(context, part.GetContour(false).Curves, Tooling.PartHole, SubTooling.PartHoleNormal, comment: part.ToolCode, toolDepth: part.Depth);
                    else if (tool.DrillingEnabled)
                    {
                        string toolCode = part.ToolCode;
                        Path3D contour = ClockWiseNormal(part.GetContour(false));
                        // When the true-hole grant is on and the hole is Calibrate, the tool code
                        // becomes CodiceCioccaIdrogenesi; this branch passes no depth.
                        if (tool.TrueHoleEnabled && part.Quality == PartHoleQuality.Calibrate)
                            toolCode = CodiceCioccaIdrogenesi;
                        DrawCurve(context, contour.Curves, Tooling.PartHole, SubTooling.PartHoleNormal, comment: toolCode);
                    }
                }
            }

            /// <summary>
            /// Ouverture un Offcut
            /// </summary>
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
            {
                // The HandleProcessCorruptedStateExceptions attribute lets this catch receive
                // corrupted-state exceptions on .NET Framework, so native failures in the module
                // are logged and retried too.
                try
                {
                    // Disposing first makes the null check below call Init and build a fresh
                    // module.
                    if (initDrafter)
                        Dispose();

                    if (pDrafterModule == null)
                        Init();

                    pDrafterModule.OpenOffcut(solrozoOffcutId);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "TryOpenOffcut");
                    // A failed first attempt is logged and retried once with reinitialization, and
                    // a failed retry returns false, so there are at most two attempts.
                    if (initDrafter)
                        return false;
                    else
                        return TryOpenOffcut(solrozoOffcutId, true);
                }
                return true;
            }

            // Rotation par defaut du projet
            private bool DefaultItemRotate(IContext context, int offcutId, double angle)
            {
                // A null module returns false here without Init, and opening goes through the
                // retry logic of TryOpenOffcut.
                if (pDrafterModule == null || !TryOpenOffcut(offcutId))
                    return false;

                try
                {
                    // An exception from either rotating or saving yields false.
                    pDrafterModule.RotatePart(angle);
                    pDrafterModule.SaveOffcut();
                }
                catch
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Wrapper pour la recupération des elements dans un cutter
            /// et generation d'un dictionnaire pour etre exploitable
            /// par l'appli tierce
            /// </summary>
            /// <returns>clé = ident de l'outils, valeur = ToolCounter </returns>
            private Dictionary<string, ToolCounter> GetToolsUsedSummaryTempDictionary(IContext context)
            {
                int elementType = 0;
                // FirstProfile returns the first profile id and a cursor in idx, and NextProfile
                // advances that cursor; an id of zero or less ends the loop.
                int firstCutterId = pDrafterModule.FirstProfile(out int idx);

                string toolCode;

                Dictionary<string, ToolCounter> results = new Dictionary<string, ToolCounter>();

                for (int profileId = firstCutterId; profileId > 0; profileId = pDrafterModule.NextProfile(ref idx))
                {
                    // The element type is filled by reference for each element, and this loop also
                    // stops at an id of zero or less.
                    int elementId = pDrafterModule.FirstElement(profileId, ref elementType);
                    while (elementId > 0)
                    {
                        // Elements with a type outside DrafterElementType, or with no tool code,
                        // are not counted.
                        if (Enum.IsDefined(typeof(DrafterElementType), elementType))
                        {
                            toolCode = pDrafterModule.GetElementTool(elementId);
                            if (string.IsNullOrEmpty(toolCode) == false)
                            {
                                bool deca = false;
                                // A coping saw on a drafter with a chamfer is counted under the
                                // new reference with the deca flag set.
                                if (toolCode == SolrozoCamDrafterConstants.ToolManagements.CopingSawReference && pDrafterModule.HasChamfer())
                                {
                                    toolCode = SolrozoCamDrafterConstants.ToolManagements.CopingSawNewReference;
                                    deca = true;
                                }

                                if (results.TryGetValue(toolCode, out var val))
                                {
                                    // An existing entry keeps the type of its first element and is
                                    // counted again only for the same type, a zero type on either
                                    // side (product 0), or Slot on either side; for example, entry
                                    // type 0 with element type 3 gives product 0 and is counted,
                                    // while two different non-zero, non-Slot types are skipped.
                                    if (val.ElementType == elementType || val.ElementType * elementType == 0 || val.ElementType == (int)DrafterElementType.Slot || elementType == (int)DrafterElementType.Slot)
                                        ToolCounter.AddCount(val, deca);
                                }
                                else
                                    results.Add(toolCode, new ToolCounter(elementType, deca));
                            }
                        }
                        elementId = pDrafterModule.NextElement(profileId, ref elementType);
                    }
                }
                return results;
            }

            private List<RemoteTool> CreateRemoteToolFromCuttingElementUsedSummaryArray(IContext context)
            {
                // The summary reflects whatever offcut the drafter module currently has open.
                Dictionary<string, ToolCounter> _CuttingElementUsedDictionary = GetToolsUsedSummaryTempDictionary(context);
                SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, CutMachineId);
                List<RemoteTool> results = new List<RemoteTool>();

                foreach (KeyValuePair<string, ToolCounter> item in _CuttingElementUsedDictionary)
                {
                    // Codes for which the editor finds no tool (null) are left out of the result,
                    // and the returned value becomes the label.
                    var rscTool = editor.GetToolByIdentString(item.Key);

                    if (rscTool != null)
                    {
                        var toolUsed = new RemoteTool()
                        {
                            Code = item.Key,
                            Libelle = rscTool,
                            Qty = item.Value.Counter
                        };

                        results.Add(toolUsed);
                    }
                }
                return results;
            }
        }
    }
