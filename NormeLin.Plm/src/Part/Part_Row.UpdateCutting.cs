/*
 * Rewrites a part's angled end breaks from a cutting table and writes the result back to the
 * part's manager. UpdateCutting edits a clone of the manager's Cam3D. Each table row either
 * retargets existing breaks whose side and angles match its source cut, or adds a new break when
 * its section has none and its source cut is square. Contours are rebuilt, the clone is written
 * back and the check field is cleared only when something changed.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.CamCutting;

namespace NormeLin.Plm.Part
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using PartBreak = ValvoNia.Cad.Cam3D.Toolings.PartBreak;
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Returns true only if at least one break was modified or added; a null or empty table
        /// returns false.
        /// </summary>
        public bool UpdateCutting(CamCutting_Table camCuttingTable)
        {
            var changed = false;
            // Works on a clone, so the manager's model stays unchanged unless the edits are
            // committed at the end.
            var cam3D = (Cam3D)this.GetManager(false).GetCam3D(Cam3DUpdateLevel.GeneralContoursInfo).Clone();
            // Set before any edit, so the mode stays set even when the method returns false.
            this.GetManager(false).Context.Mode = Cam3DUpdateMode.AddContoursToCurrentFace;
            var cam3DPart = cam3D.ProjectStructure.Parts.GetFirst();
            System.Collections.Generic.List<PartBreak> alreadyPartBreaks = new System.Collections.Generic.List<PartBreak>();
            // When the part has breaks, this is the part's own Breaks list, so the edits below act
            // on the clone's toolings; otherwise it stays an empty list.
            if (cam3DPart.GetToolings()?.Breaks?.Count > 0) alreadyPartBreaks = cam3DPart.GetToolings().Breaks;
            if (camCuttingTable != null && camCuttingTable.Count > 0)
            {
                foreach (var row in camCuttingTable)
                {
                    if (alreadyPartBreaks != null && alreadyPartBreaks.Count > 0)
                    {
                        for (int i = 0; i < alreadyPartBreaks.Count; i++)
                        {
                            // A break matches when its side is equal and both angles are within
                            // 0.0001 of the source cut. Rows run in table order, so a break
                            // retargeted by one row can match a later row whose source equals that
                            // destination.
                            if (row.CuttingDest != null)
                                if (alreadyPartBreaks[i] != null)
                                    if (alreadyPartBreaks[i].Side == row.CuttingSrc.Side &&
                                        System.Math.Abs(alreadyPartBreaks[i].WebAngle - row.CuttingSrc.WebAngle) <
                                        0.0001 &&
                                        System.Math.Abs(alreadyPartBreaks[i].FlangeAngle - row.CuttingSrc.FlangeAngle) <
                                        0.0001)
                                    {
                                        alreadyPartBreaks[i].WebAngle = row.CuttingDest.WebAngle;
                                        alreadyPartBreaks[i].FlangeAngle = row.CuttingDest.FlangeAngle;
                                        alreadyPartBreaks[i].Side = row.CuttingSrc.Side;
                                        // The type follows which destination angles exceed 0.0001
                                        // in magnitude: web 15 and flange 0 gives WebAngle, both
                                        // nonzero gives WebAndFlangeAngle, both zero gives Line.
                                        if (System.Math.Abs(alreadyPartBreaks[i].WebAngle) > 0.0001 &&
                                            System.Math.Abs(alreadyPartBreaks[i].FlangeAngle) > 0.0001)
                                            alreadyPartBreaks[i].Type = PartBreakType.WebAndFlangeAngle;
                                        else if (System.Math.Abs(alreadyPartBreaks[i].WebAngle) > 0.0001)
                                            alreadyPartBreaks[i].Type = PartBreakType.WebAngle;
                                        else if (System.Math.Abs(alreadyPartBreaks[i].FlangeAngle) > 0.0001)
                                            alreadyPartBreaks[i].Type = PartBreakType.FlangeAngle;
                                        else alreadyPartBreaks[i].Type = PartBreakType.Line;
                                        changed = true;
                                    }
                        }
                    }

                    // A new break is added only for a section that has no break yet, and only when
                    // the source cut has zero web and flange angles.
                    if (alreadyPartBreaks.Where(n => n.SectionId == row.SectionId).FirstOrDefault() == null &&
                        row.CuttingDest != null)
                    {
                        if (Math.Abs(row.CuttingSrc.FlangeAngle) < 0.0001 &&
                            Math.Abs(row.CuttingSrc.WebAngle) < 0.0001)
                        {
                            var temp = new PartBreak();

                            temp.WebAngle = row.CuttingDest.WebAngle;
                            temp.FlangeAngle = row.CuttingDest.FlangeAngle;
                            temp.Side = row.CuttingSrc.Side;
                            temp.SectionId = row.SectionId;
                            // Same type rule as for retargeted breaks, applied to the destination
                            // angles.
                            if (System.Math.Abs(temp.WebAngle) > 0.0001 &&
                                System.Math.Abs(temp.FlangeAngle) > 0.0001)
                                temp.Type = PartBreakType.WebAndFlangeAngle;
                            else if (System.Math.Abs(temp.WebAngle) > 0.0001)
                                temp.Type = PartBreakType.WebAngle;
                            else if (System.Math.Abs(temp.FlangeAngle) > 0.0001)
                                temp.Type = PartBreakType.FlangeAngle;
                            else temp.Type = PartBreakType.Line;
                            cam3DPart.AddTooling(temp, -1);
                            changed = true;
                        }
                    }
                }
            }

            if (changed)
            {
                // Contours are rebuilt from the edited breaks before the clone replaces the
                // manager's model. The manager is then refreshed at the same mode and level used
                // to fetch it.
                cam3DPart.CreateContours();
                GetManager(false).UpdateFromCam3D(cam3D);
                UpdateManager(Cam3DUpdateMode.AddContoursToCurrentFace, Cam3DUpdateLevel.GeneralContoursInfo);
                // When part checking is enabled, PCE_CHK is cleared after any change.
                if (Param.PartChecking) PCE_CHK = 0;
                return true;
            }

            // Nothing matched or was added, so the clone is discarded.
            return false;
        }
    }
}
