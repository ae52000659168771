    using Solrozo.BaseUI;
    using Solrozo.BaseUI.UIHelpers;
    using Actcut.ActcutModelManager;
    using System.Collections.Generic;
    using Solrozo.NetKernel;
    using Solrozo.NetKernel.H;
    using Solrozo.BaseUI.Forms;
    using System.Windows.Forms;
    using ValvoNia.Cad.Cam3D;
    using System;
    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Cam3D.Tools;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using static Jalvavel.Solrozo.Base.Interfaces.SolrozoCamDrafterToolingGrants;
    using static Jalvavel.SolrozoCam.Wrapper.Drafter.SolrozoCamDrafterConstants;
    using Jalvavel.Solrozo.Base.Model;
    using Wpm.Implement.Manager;
    using Solrozo.NetKernel.H.Entity;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.SolrozoCam.Wrapper.Drafter;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Actcut.ActcutRemoteControl;
    using Actcut.NestingManager;

    namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
    {
        // SolrozoCamDrafter
        public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
        {
            // Sens de percage attribué en fonction du sens d'ecoulement du contour
            private static Path3D ClockWiseNormal(Path3D path)
            {
                // Only a closed circle within 1e-06 is rebuilt; any other contour is returned
                // unchanged.
                if (path.IsCircle(1e-06))
                {
                    Point3D center = path.MidPoint, startPoint, endPoint;

                    // Point de départ et point opposé du cercle
                    startPoint = path.StartPoint;
                    // PointAt(0.5) takes the point halfway along the contour, the point opposite
                    // the start on a circle, so the two arcs each cover half of it.
                    endPoint = path.PointAt(0.5);

                    // On remplace les lignes du contour avec deux arcs
                    path.Curves.Clear();
                    // The second arc runs from the opposite point back to the start, so the two
                    // arcs together close the circle in one direction from the start point.
                    path.Curves.Add(new Arc3D(center, startPoint, endPoint, 0.1));
                    path.Curves.Add(new Arc3D(center, endPoint, startPoint, 0.1));
                }

                // The same path instance is changed in place and returned, so the caller's contour
                // object is modified too.
                return path;
            }

            // Ajout outils perçages
            private void SoftwarePunch(IContext context, PartHole part)
            {
                if (part.Status != ToolingStatus.Remove)
                {
                    Path3D path = part.GetContour(false);
                    // Punched holes get one punch at the contour midpoint; other processes are
                    // drawn as a machining contour.
                    if (part.Process == PartHoleProcess.Punching)
                        vz.AddPunch(part.ToolCode, path.MidPoint.X, path.MidPoint.Y, part.Angle, part.Depth);
                    else
                        Drawing(context, path.Curves, Tooling.Punch, SubTooling.Machining);
                }
            }

            // Ajout outils malaxation
            private void SoftwareDrill(IContext context, PartHole part, SolrozoCamDrafterToolingGrants tool)
            {
                if (part.Status != ToolingStatus.Remove)
                {
                    if (part.Process == PartHoleProcess.Drilling)
                    {
                        var path = part.GetContour(false);
                        vz.AddPunch(part.ToolCode, path.MidPoint.X, path.MidPoint.Y, part.Angle, part.Depth);
                    }
                    else if (part.Process != PartHoleProcess.Milling)
                        Drawing(context, part.GetContour(false).Curves, Tooling.Punch, SubTooling.Machining, toolCode: part.ToolCode, depth: part.Depth);
                    else if (tool.DrillingEnabled)
                    {
                        string toolCode = part.ToolCode;
                        // Milled holes are redrawn as two arcs before drawing, which gives the
                        // contour its direction.
                        Path3D contour = ClockWiseNormal(part.GetContour(false));
                        // For a circular hole with true-hole granted, the part's tool code is
                        // replaced by the BITTCC tool.
                        if (tool.TrueHoleEnabled && part.Quality == PartHoleQuality.Circle)
                            toolCode = KnownTools.BITTCC.GetDescription();
                        Drawing(context, contour.Curves, Tooling.Punch, SubTooling.Machining, toolCode: toolCode);
                    }
                }
            }

            /// <summary>
            /// Ouverture un Offcut
            /// </summary>
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            internal bool TryOpenOffcut(int solrozoOffcutId, bool initDrafter = false)
            {
                try
                {
                    // On the retry the current session is disposed first, so Init below builds a
                    // new one before the offcut is opened again.
                    if (initDrafter)
                        Dispose();

                    if (vz == null)
                        Init();

                    vz.OpenOffcut(solrozoOffcutId);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "TryOpenOffcut");
                    // The retry runs only once: the recursive call passes initDrafter true, so a
                    // second failure returns false instead of recursing again.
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
                // The rotation works only on an existing session; TryOpenOffcut is called without
                // a reset, so one failed open still gets its single retry.
                if (vz == null || !TryOpenOffcut(offcutId))
                    return false;

                try
                {
                    vz.RotatePart(angle);
                    // Any failure while rotating or saving returns false with no logging.
                    vz.SaveOffcut();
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
            /// <returns>clé = ident de l'outils, valeur = SolrozoCamToolsUsed </returns>
            private Dictionary<string, SolrozoCamToolsUsed> GetToolsUsedSummaryTempDictionary(IContext context)
            {
                int elementType = 0;
                int firstCutterId = vz.FirstProfile(out int idx);

                string toolCode;

                Dictionary<string, SolrozoCamToolsUsed> results = new Dictionary<string, SolrozoCamToolsUsed>();

                // Profile and element ids are read until the drafter returns an id of zero or
                // less, which ends each walk.
                for (int profileId = firstCutterId; profileId > 0; profileId = vz.NextProfile(ref idx))
                {
                    int elementId = vz.FirstElement(profileId, ref elementType);
                    while (elementId > 0)
                    {
                        // Element types that are not defined in DrafterElementType are skipped and
                        // are not counted.
                        if (Enum.IsDefined(typeof(Actcut.ActcutModelManager.DrafterElementType), elementType))
                        {
                            toolCode = vz.GetElementTool(elementId);
                            if (string.IsNullOrEmpty(toolCode) == false)
                            {
                                bool deca = false;
                                // A CUTTB element on a drafter that has a chamfer is counted under
                                // CHAMF, and deca marks the count as coming from that
                                // substitution.
                                if (toolCode == SYSTEMTOOLS.CUTTB.GetDescription() && vz.HasChamfer())
                                {
                                    toolCode = SYSTEMTOOLS.CHAMF.GetDescription();
                                    deca = true;
                                }

                                if (results.TryGetValue(toolCode, out var val))
                                {
                                    // A tool code already counted is counted again only when the
                                    // element types agree, either type is zero, or either is a
                                    // slot; any other mix of types under the same code adds
                                    // nothing.
                                    if (val.ElementType == elementType || val.ElementType * elementType == 0 || val.ElementType == (int)DrafterElementType.Slot || elementType == (int)DrafterElementType.Slot)
                                        SolrozoCamToolsUsed.AddCount(val, deca);
                                }
                                else
                                    results.Add(toolCode, new SolrozoCamToolsUsed(elementType, deca));
                            }
                        }
                        elementId = vz.NextElement(profileId, ref elementType);
                    }
                }
                return results;
            }

            private List<RemoteTool> CreateRemoteToolFromCuttingElementUsedSummaryArray(IContext context)
            {
                Dictionary<string, SolrozoCamToolsUsed> _CuttingElementUsedDictionary = GetToolsUsedSummaryTempDictionary(context);
                SolrozoCamDrafterRscEditor editor = new SolrozoCamDrafterRscEditor(context, vy);
                List<RemoteTool> results = new List<RemoteTool>();

                foreach (KeyValuePair<string, SolrozoCamToolsUsed> item in _CuttingElementUsedDictionary)
                {
                    var rscTool = editor.GetToolByIdentString(item.Key);

                    // Tools that the resource editor cannot find by their ident string are left
                    // out of the result, so the list can be shorter than the dictionary.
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
