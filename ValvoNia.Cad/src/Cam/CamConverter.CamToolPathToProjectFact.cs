/*
 * Converts CAM input into toolings on a part: point-based tool paths become PartToolPath drill or
 * milling toolings, and CamPath lists become PartLeadcut cutting toolings. Each public-facing
 * entry checks its arguments, reads the part profile, and passes the flat input list to a builder
 * that splits it into groups. A group ends at an element whose End flag is set, or at the last
 * element. Each group is turned into Path3D curves against the profile and then into one tooling.
 * Attributes such as plane, compensation and status are taken from the group's closing element.
 * The finished toolings are then added to the part in list order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam
{ 
    public static partial class CamConverter
    {
        /// <summary>
        /// Conversion des perçages
        /// </summary>
        /// <param name="pPart">Pièce cible</param>
        /// <param name="pToolPath">Chemin d'accès</param>
        private static void CamToolPathToProjectFact(Part pPart, List<CamToolPath> pToolPath)
        {
            // Both arguments are checked before any work, so a null input fails at once instead of
            // inside the grouping loop.
            if (pPart == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion CAM en Projet Cam3DFact n'a pas pu être exectuée, la pièce passée en paramètre est nulle !");

            if (pToolPath == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion CAM en Projet Cam3DFact n'a pas pu être exectuée, la liste des chemins d'accès passée en paramètre est nulle !");

            // Without a profile no curves can be built, so the method returns quietly and the part
            // is left unchanged.
            Profile vProfile = pPart.GetProfile();
            if (vProfile != null)
            {
                // Every tooling in the returned list has a path with at least one curve; groups
                // that give no curves are dropped in the builder.
                List<PartToolPath> vTmps = GetPartToolDrills(pToolPath, vProfile);
                if (vTmps != null && vTmps.Count > 0)
                {
                    foreach (PartToolPath vTmp in vTmps)
                    {
                        // Toolings are added in the order their groups appear in pToolPath, each
                        // with the same -1 argument.
                        pPart.AddTooling(vTmp, -1);
                    }
                }
            }
        }

        /// <summary>
        /// Conversion des usinages
        /// </summary>
        /// <param name="pToolPath">List de zAxisPath</param>
        /// <param name="pProfile">Profil de la pièce</param>
        /// <returns>Liste de tooling Perçages</returns>
        private static List<PartToolPath> GetPartToolDrills(List<CamToolPath> pToolPath, Profile pProfile)
        {
            // The profile is not null-checked here; the caller only reaches this point with a
            // non-null profile.
            if (pToolPath == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion path en tooling perçage n'a pas pu être exectuée, la liste de perçages passée en paramètre est nulle !");

            // Result list; it stays empty if no group produces curves, and is never null.
            List<PartToolPath> vPartToolPaths = new List<PartToolPath>();

            // Buffer of rounded points for the current group, renewed after each group closes.
            List<CamToolPath> vCamToolPathToCurve = new List<CamToolPath>();

            // Declared outside the loop so that, when a group closes, vTmp still holds the closing
            // point whose attributes fill the tooling.
            CamToolPath vTmp = null;
            CamToolPath vRounded = null;

            #region Regroupement des points en courbes

            // Grouping example: points A, B(End), C, D give two groups, [A,B] closed by B's End
            // flag and [C,D] closed because D is last.
            for (int i = 0; i < pToolPath.Count; i++)
            {
                vTmp = pToolPath[i];

                // A new CamToolPath is built for the curve step instead of adding the input
                // object, so the caller's points are not rounded in place.
                vRounded = new CamToolPath();
                vRounded.X = ValvoNia.Base.Tools.Math.Round(vTmp.X, 4, false);
                vRounded.Y = ValvoNia.Base.Tools.Math.Round(vTmp.Y, 4, false);
                vRounded.Z = ValvoNia.Base.Tools.Math.Round(vTmp.Z, 4, false);
                vRounded.Radius = ValvoNia.Base.Tools.Math.Round(vTmp.Radius, 4, false);
                vRounded.StartAngle = ValvoNia.Base.Tools.Math.Round(vTmp.StartAngle, 4, false);
                vRounded.EndAngle = ValvoNia.Base.Tools.Math.Round(vTmp.EndAngle, 4, false);
                // Only geometry, Status, niv and End are copied into the rounded point; the other
                // tooling attributes are read later from the original vTmp.
                vRounded.Status = vTmp.Status;
                vRounded.niv = vTmp.niv;
                vRounded.End = vTmp.End;

                vCamToolPathToCurve.Add(vRounded);

                // The last-index test closes a trailing group even when its final point has no End
                // flag.
                if (vTmp.End || i == pToolPath.Count - 1)
                {
                    Path3D vPath = null;

                    // Récupération des courbes pour le tooling.
                    List<List<ICurve3D>> vPartPath = GetCriInterractionProfile(vCamToolPathToCurve.ToList<ICamContour>(), pProfile, null, true, false);

                    // Only the first curve list of the result is used; any further lists are
                    // ignored.
                    if (vPartPath != null && vPartPath.Count > 0)
                    {
                        vPath = new Path3D(vPartPath[0], false);
                        vPath.ObjectData = null;
                    }

                    // A group whose path has no curves produces no tooling, but the buffer is
                    // still reset below.
                    if (vPath != null && vPath.Curves.Count > 0)
                    {
                        PartToolPath t = new PartToolPath();
                        // All attributes come from the closing point of the group, not the first
                        // one.
                        t.Sequence = vTmp.Sequence;
                        t.Depth = vTmp.Depth;
                        t.Step = vTmp.Step;
                        t.Speed = vTmp.Speed;
                        t.Group = vTmp.Group;

                        // Compensation values other than None, Left and Right leave t.Compensation
                        // at its default.
                        switch (vTmp.Compensation)
                        {
                            case ToolPathCompensation.None:
                                t.Compensation = PartToolPathCompensationType.None;
                                break;
                            case ToolPathCompensation.Left:
                                t.Compensation = PartToolPathCompensationType.Left;
                                break;
                            case ToolPathCompensation.Right:
                                t.Compensation = PartToolPathCompensationType.Right;
                                break;
                        }

                        t.Safe = vTmp.Safe;
                        t.Path = vPath;
                        t.Diameter = vTmp.Diameter;
                        t.Code = vTmp.Code;
                        t.Auxiliary = vTmp.Auxiliary;

                        // Only Milling is mapped; any other process leaves t.Process at its
                        // default.
                        if (vTmp.Process == ToolPathProcess.Milling)
                            t.Process = Cam3D.PartToolPathProcess.Milling;

                        // FrontWeb is the default plane; each later test can override it, and if
                        // several matched, the last one would win.
                        t.Plane = PartPlane.FrontWeb;

                        if (vTmp.niv == Niveau.AME_ARRIERE)
                            t.Plane = PartPlane.BackWeb;

                        if (vTmp.niv == Niveau.AILE_SUP)
                            t.Plane = PartPlane.TopFlange;

                        if (vTmp.niv == Niveau.AILE_INF)
                            t.Plane = PartPlane.BottomFlange;

                        // Status is read as an integer: 0 gives Normal, 1 gives DoNotMachine, and
                        // any other value leaves the default status.
                        int vStatus = Convert.ToInt32(vTmp.Status);
                        if (vStatus == 0)
                            t.Status = ToolingStatus.Normal;
                        else if (vStatus == 1)
                            t.Status = ToolingStatus.DoNotMachine;

                        vPartToolPaths.Add(t);
                    }
                    // The buffer is renewed whether or not a tooling was made, so each group's
                    // points are used only once.
                    vCamToolPathToCurve = new List<CamToolPath>();
                }
            }

            #endregion

            // The returned list holds one tooling per group that produced curves, in input order.
            return vPartToolPaths;
        }

        /// <summary>
        /// Conversion des usinages
        /// </summary>
        /// <param name="pPart">Pièce cible</param>
        /// <param name="pPaths">Chemin d'accès</param>
        private static void CamPathToProjectFact(Part pPart, List<CamPath> pPaths)
        {
            // Same checks as the drill conversion: null arguments throw at once, and a missing
            // profile adds nothing.
            if (pPart == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion CAM en Projet Cam3DFact n'a pas pu être exectuée, la pièce passée en paramètre est nulle !");

            if (pPaths == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion CAM en Projet Cam3DFact n'a pas pu être exectuée, la liste des chemins d'accès passée en paramètre est nulle !");

            Profile vProfile = pPart.GetProfile();
            if (vProfile != null)
            {
                // Each returned leadcut has a non-empty path; the builder drops groups that give
                // no curves.
                List<PartLeadcut> vTmps = GetToolLeadcuts(pPaths, vProfile);
                if (vTmps != null && vTmps.Count > 0)
                {
                    foreach (PartLeadcut vTmp in vTmps)
                    {
                        // Leadcuts are added in group order with the same -1 argument.
                        pPart.AddTooling(vTmp, -1);
                    }
                }
            }
        }
        /// <summary>
        /// Conversion des usinages
        /// </summary>
        /// <param name="pPaths">List de leads</param>
        /// <param name="pProfile">Profil de la pièce</param>
        /// <returns>Liste de tooling découpes</returns>
        private static List<PartLeadcut> GetToolLeadcuts(List<CamPath> pPaths, Profile pProfile)
        {
            // Leadcut builder: groups CamPath elements exactly as the drill builder groups points,
            // but passes them unrounded to GetPartPath.
            if (pPaths == null)
                throw new ArgumentNullException(@"Cam.CamToolpath, la Conversion List Leads en tooling Leadcut n'a pas pu être exectuée, la liste des découpes passée en paramètres est nulle !");

            List<PartLeadcut> vPartLeadcut = new List<PartLeadcut>();

            List<CamPath> vCamPathToCurve = new List<CamPath>();

            CamPath vTmp = null;
            // Holds the first element of the current group; it is set when null and cleared when
            // the group closes.
            CamPath vNextTmp = null;

            for (int i = 0; i < pPaths.Count; i++)
            {
                vTmp = pPaths[i];

                // Because vNextTmp is cleared at each group end, this captures the first element
                // of every new group.
                if (vNextTmp == null)
                    vNextTmp = pPaths[i];

                vCamPathToCurve.Add(vTmp);

                // A group ends at an element with End set, or at the last element.
                if (vTmp.End || i == pPaths.Count - 1)
                {
                    Path3D vPath = null;

                    // Récupération des courbes pour le tooling.
                    vPath = GetPartPath(vCamPathToCurve, pProfile, false);

                    // The path, its Curves collection and its curve count are all checked before a
                    // leadcut is built.
                    if (vPath != null && vPath.Curves != null && vPath.Curves.Count > 0)
                    {
                        PartLeadcut t = new PartLeadcut();
                        t.Path = vPath;

                        // Plasma and Oxycutting map directly; any other process becomes Undefined,
                        // so Process is always set.
                        if (vTmp.Process == PathProcess.Plasma)
                            t.Process = PartLeadcutProcess.Plasma;
                        else if (vTmp.Process == PathProcess.Oxycutting)
                            t.Process = PartLeadcutProcess.Oxycutting;
                        else
                            t.Process = PartLeadcutProcess.Undefined;

                        // Plane selection is the same as for drills: FrontWeb unless niv names the
                        // back web or a flange.
                        t.Plane = PartPlane.FrontWeb;

                        if (vTmp.niv == Niveau.AME_ARRIERE)
                            t.Plane = PartPlane.BackWeb;

                        if (vTmp.niv == Niveau.AILE_SUP)
                            t.Plane = PartPlane.TopFlange;

                        if (vTmp.niv == Niveau.AILE_INF)
                            t.Plane = PartPlane.BottomFlange;

                        // The Chamfer flags are tested in order Right, Left, None, so when both
                        // Right and Left bits are set, Right wins; with no match, None is used.
                        if ((vTmp.Chamfer & PathChamfer.CompensationRight) == PathChamfer.CompensationRight)
                            t.Compensation = PartLeadcutCompensationType.Right;
                        else if ((vTmp.Chamfer & PathChamfer.CompensationLeft) == PathChamfer.CompensationLeft)
                            t.Compensation = PartLeadcutCompensationType.Left;
                        else if ((vTmp.Chamfer & PathChamfer.CompensationNone) == PathChamfer.CompensationNone)
                            t.Compensation = PartLeadcutCompensationType.None;
                        else
                            t.Compensation = PartLeadcutCompensationType.None;

                        t.Group = vTmp.Group;
                        t.Sequence = vTmp.Sequence;

                        // Unlike the other attributes, which come from the closing element,
                        // ReverseArcs comes from the first element of the group.
                        if (vNextTmp != null)
                        {
                            // Option d'écriture sens contraire des arcs, reprise du premier élément du groupe
                            bool vReverse = vNextTmp.ReverseArcs;

                            t.ReverseArcs = vReverse;
                        }

                        // Lead-cut types other than the three listed leave t.Origin at its
                        // default.
                        switch (vTmp.LeadcutType)
                        {
                            case LeadcutType.Undefined:
                                t.Origin = ToolingOrigin.Imported;
                                break;
                            case LeadcutType.Analyzed:
                                t.Origin = ToolingOrigin.Analyzed;
                                break;
                            case LeadcutType.Manual:
                                t.Origin = ToolingOrigin.Drawing;
                                break;
                        }

                        // Status uses the same 0 and 1 mapping as for drills; other values keep
                        // the default.
                        int vStatus = Convert.ToInt32(vTmp.Status);

                        if (vStatus == 0)
                            t.Status = ToolingStatus.Normal;
                        else if (vStatus == 1)
                            t.Status = ToolingStatus.DoNotMachine;

                        // Lead-in and lead-out settings are copied unchanged from the closing
                        // element.
                        t.AutomaticLeadIn = vTmp.LeadInAuto;

                        t.LeadOutType = vTmp.LeadOutType;
                        t.LeadOutDimension = vTmp.LeadOutDim;

                        t.LeadInType = vTmp.LeadInType;
                        t.LeadInDimension = vTmp.LeadInDim;

                        vPartLeadcut.Add(t);
                        vCamPathToCurve = new List<CamPath>();
                    }
                    // Clearing vNextTmp makes the next iteration record the first element of the
                    // following group.
                    vNextTmp = null;
                }
            }
            // Leadcuts come back in the order their groups close in pPaths.
            return vPartLeadcut;
        }
    }
}
