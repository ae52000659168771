using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValvoNia.Cad.Robot
{
    public partial class LeadcutAnalyzer
    {
        /// <summary>
        /// Lance l'analyse des lead-cut sur un part
        /// </summary>
        public void RunAnalysis(Leadcut undefinedCut = Leadcut.Scribing, bool refineOnly = false)
        {
            //Récupère le part
            if (Part == null)
            {
                throw new ArgumentNullException("partId");
            }

            if (this.Part.GetToolings() == null || this.Part.GetToolings().Leadcuts == null || this.Part.GetToolings().Leadcuts.Count <= 0)
                return;

            //Context de la macro
            this.options = LeadcutOptions.Deserialize(CurrentCompany.LeadcutOptions);
            if (this.options == null)
                return;

            this.oPtions = this.options.GetOptimizationConfiguration();
            if (this.oPtions == null)
                this.oPtions = new LeadcutOptimizationOptions();

            var currentLeadcuts = this.Part.GetToolings() != null ? this.Part.GetToolings().Leadcuts : null;

            //-------
            //Analyze des leadcuts
            Dictionary<int, List<PartLeadcut>> availableLeadcuts = new Dictionary<int, List<PartLeadcut>>();

            //Clone le part
            Cam3D.Cam3D cam3DClone = (Cam3D.Cam3D)this.Part.ItemCam3D.Clone();
            Part part = cam3DClone.ProjectStructure.Parts.GetFirst();

            //Clear les leadcuts
            this.Part.GetToolings().ClearToolings(Cam3D.ToolingType.Leadcut);

            this.chamfers = new List<PartChamfer>();

            if (undefinedCut == Leadcut.None && !refineOnly)
                return;

            //Parcours les leadcuts
            foreach (var leadcut in part.GetToolings().Leadcuts)
            {
                List<int> par = Enumerable.Repeat(-1, leadcut.Path.Curves.Count).ToList();
                var chamfers = leadcut.GetChamfers();
                if (chamfers != null && chamfers.Count > 0)
                {
                    foreach (var ch in chamfers)
                    {
                        if (ch.CurvesId != null && ch.CurvesId.Count > 0)
                        {
                            foreach (var index in ch.CurvesId)
                            {
                                par[index] = ch.Id;
                            }
                            this.Part.RemoveTooling(ch);
                            this.chamfers.Add(ch);
                        }
                    }
                    leadcut.Path.ObjectData = par;
                }
                CleanHeelChamferCurves(leadcut);

                if (!refineOnly)
                    AddChamfersToImportedLeadcut(leadcut);

                List<PartLeadcut> tmp = CalculateCompensationByRobertNotation(leadcut);
                if (tmp != null && tmp.Count > 0)
                {
                    foreach (var ldt in tmp)
                    {
                        if (part.GetProfile().Type != SectionType.C || (ldt.Plane != PartPlane.BackWeb))
                        {
                            if (!availableLeadcuts.ContainsKey(leadcut.Id))
                                availableLeadcuts.Add(leadcut.Id, new List<PartLeadcut>());

                            availableLeadcuts[leadcut.Id].Add(ldt);
                        }
                    }
                }

            }

            if (availableLeadcuts != null && availableLeadcuts.Count > 0)
            {
                if (undefinedCut == Leadcut.Scribing)
                {
                    if (!refineOnly)
                    {
                        foreach (var id in availableLeadcuts.Keys)
                        {
                            foreach (var ldt in availableLeadcuts[id])
                            {
                                if (ldt.Status == ToolingStatus.Normal)
                                {
                                    ldt.Id = -1;
                                    RemoveLeadcutChamfers(ldt, PartLeadcutType.ChamferTop);
                                    var tmpScribs = ldt.ConvertToScribing();
                                    if (tmpScribs != null && tmpScribs.Count > 0)
                                    {
                                        foreach (var scrib in tmpScribs)
                                            this.Part.AddTooling(scrib);
                                    }
                                }
                            }
                        }
                        return;
                    }
                }


                if (!refineOnly)
                {
                    if (this.IsSubbar)
                    {
                        //Effectue la réorganisation des leadcuts découpés plusieurs fois
                        int count = 0;
                        var keys = availableLeadcuts.Keys.ToList();
                        for (int nCurr = keys.Count - 1; nCurr >= 0; nCurr--)
                        {
                            int key = keys[nCurr];
                            if (availableLeadcuts[key] != null && availableLeadcuts[key].Count > 0)
                            {
                                for (int i = availableLeadcuts[key].Count - 1; i >= 0; i--)
                                {
                                    var ldt = availableLeadcuts[key][i];
                                    var tmpldtRestores = ContourCheck(ldt);
                                    if (tmpldtRestores != null && tmpldtRestores.Count > 0)
                                    {
                                        availableLeadcuts[key].RemoveAt(i);

                                        if (availableLeadcuts[key].Count == 0)
                                            availableLeadcuts.Remove(key);

                                        foreach (var tmpldtRestore in tmpldtRestores)
                                        {
                                            count++;
                                            tmpldtRestore.Id = 1000 + count;
                                            this.Part.AddTooling(tmpldtRestore);
                                            if (!availableLeadcuts.ContainsKey(tmpldtRestore.Id))
                                                availableLeadcuts.Add(tmpldtRestore.Id, new List<PartLeadcut>());
                                            availableLeadcuts[tmpldtRestore.Id].Add(tmpldtRestore);
                                        }
                                    }
                                }
                            }
                        }

                        //Effectue la merge des morceaux de leadcuts
                        keys = availableLeadcuts.Keys.ToList();
                        for (int nCurr = keys.Count - 1; nCurr >= 0; nCurr--)
                        {
                            int key = keys[nCurr];
                            if (availableLeadcuts[key] != null && availableLeadcuts[key].Count > 0)
                            {
                                for (int i = availableLeadcuts[key].Count - 1; i >= 0; i--)
                                {
                                    var ldt = availableLeadcuts[key][i];
                                    if (TrimOverlappingSegments(availableLeadcuts, ldt, key, i))
                                    {
                                        availableLeadcuts[key].RemoveAt(i);

                                        if (availableLeadcuts[key].Count == 0)
                                            availableLeadcuts.Remove(key);
                                    }
                                }
                            }
                        }

                        //Effectue la merge des right & left leadcuts
                        keys = availableLeadcuts.Keys.ToList();
                        for (int nCurr = keys.Count - 1; nCurr >= 0; nCurr--)
                        {
                            int key = keys[nCurr];
                            if (availableLeadcuts[key] != null && availableLeadcuts[key].Count > 0)
                            {
                                for (int i = availableLeadcuts[key].Count - 1; i >= 0; i--)
                                {
                                    var ldt = availableLeadcuts[key][i];
                                    if (AlreadyGenerated(availableLeadcuts, ldt, key, i))
                                    {
                                        availableLeadcuts[key].RemoveAt(i);

                                        if (availableLeadcuts[key].Count == 0)
                                            availableLeadcuts.Remove(key);
                                    }
                                }
                            }
                        }

                        //Créé les trous
                        count = 0;
                        keys = availableLeadcuts.Keys.ToList();
                        for (int nCurr = keys.Count - 1; nCurr >= 0; nCurr--)
                        {
                            int key = keys[nCurr];
                            if (availableLeadcuts[key] != null && availableLeadcuts[key].Count > 0)
                            {
                                for (int i = availableLeadcuts[key].Count - 1; i >= 0; i--)
                                {
                                    var ldt = availableLeadcuts[key][i];
                                    if (this.Kerf > 0 && this.Lung20_C > 0)
                                    {
                                        var tmpHoles = GetHoleContour(ldt);
                                        if (tmpHoles != null && tmpHoles.Count > 0)
                                        {
                                            availableLeadcuts[key].RemoveAt(i);
                                            if (availableLeadcuts[key].Count == 0)
                                                availableLeadcuts.Remove(key);

                                            foreach (var tmpHole in tmpHoles)
                                            {
                                                count++;
                                                tmpHole.Id = 2000 + count;
                                                this.Part.AddTooling(tmpHole);
                                                if (!availableLeadcuts.ContainsKey(tmpHole.Id))
                                                    availableLeadcuts.Add(tmpHole.Id, new List<PartLeadcut>());
                                                availableLeadcuts[tmpHole.Id].Add(tmpHole);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Ajoute les ldt dans la liste
                    List<PartLeadcut> leadcutList = new List<PartLeadcut>();
                    foreach (int key in availableLeadcuts.Keys)
                    {
                        foreach (var ldt in availableLeadcuts[key])
                        {
                            leadcutList.Add(ldt);
                        }
                    }


                    //Merge les ldt du même outil
                    var ldtLists = ATL(leadcutList);
                    if (ldtLists != null && ldtLists.Count > 0)
                    {
                        foreach (var ldt in ldtLists)
                        {
                            AdjustCuttingOptions(ldt);
                        }

                        //Merge les left/right leadcut qui sont déjà sous forme de left/right
                        var leftRightCut = OrderLeadcuts(ldtLists);
                        if (leftRightCut != null && leftRightCut.Count > 0)
                        {
                            var arrangedCuts = UpdateLeadcuts(leftRightCut, true);
                            if (arrangedCuts != null && arrangedCuts.Count > 0)
                            {
                                //Unmerge
                                UpdateLeadcutGroups(arrangedCuts);

                                //Vérifie les hole
                                ReorderGroupedLeadcuts(arrangedCuts);

                                //Outil par défault
                                if (arrangedCuts != null && arrangedCuts.Count > 0)
                                {
                                    var part1 = arrangedCuts[0].GetPart();
                                    var holes = part1 != null ? part1.GetToolings().Holes : null;
                                    if (holes != null && holes.Count > 0)
                                    {
                                        foreach (var hl in holes)
                                        {
                                            if (hl.Type == PartHoleType.LeadIn)
                                            {
                                                hl.Id = -1;
                                                this.Part.AddTooling(hl);
                                            }
                                        }
                                    }

                                    //-------
                                    //ID -1
                                    this.Part.GetToolings().ClearToolings(Cam3D.ToolingType.Leadcut);

                                    foreach (var ldt in arrangedCuts)
                                    {
                                        ldt.Id = -1;
                                        ldt.Origin = ToolingOrigin.Analyzed;
                                        this.Part.AddTooling(ldt);
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    //Merge les ldt du même outil
                    foreach (int partId in availableLeadcuts.Keys)
                    {
                        if (availableLeadcuts[partId] == null || availableLeadcuts[partId].Count == 0)
                            continue;

                        var ldtLists = UpdateLeadcuts(availableLeadcuts[partId], false);
                        if (ldtLists != null && ldtLists.Count > 0)
                        {
                            foreach (var ldt in ldtLists)
                            {
                                ldt.Origin = ToolingOrigin.Analyzed;
                                ldt.Id = -1;
                                this.Part.AddTooling(ldt);

                                var existingLdt = currentLeadcuts.Where((f) => f.Id == partId && f.Origin == ToolingOrigin.Drawing).FirstOrDefault();
                                if (existingLdt != null)
                                {
                                    //Vérifie les intersections
                                    if (ldt.Path != null && ldt.Path.Curves != null && ldt.Path.Curves.Count > 0)
                                    {
                                        if (ldt.Path.IsOpened)
                                        {
                                            if (ldt.Path.Curves[0].StartPoint.Equals(existingLdt.Path.Curves[existingLdt.Path.Curves.Count - 1].EndPoint, 0.0001))
                                            {
                                                if (ldt.Path.Curves == null || ldt.Path.Curves.Count <= 0)
                                                    continue;

                                                if (existingLdt.Path.Curves == null || existingLdt.Path.Curves.Count <= 0)
                                                    continue;

                                                if (existingLdt.Path.Curves[existingLdt.Path.Curves.Count - 1].CurveType != CurveType.Arc)
                                                    continue;

                                                if (!ldt.Path.Curves[0].StartPoint.Equals(existingLdt.Path.Curves[existingLdt.Path.Curves.Count - 1].StartPoint, 0.0001))
                                                    continue;
                                            }
                                            if (!ldt.Path.ContainArcsOnly())
                                            {
                                                if (ldt.Path.ContainArcs())
                                                {
                                                    //Inverse le path
                                                    ldt.Path.SwitchOrientation();
                                                    if (ldt.Compensation != PartLeadcutCompensationType.None)
                                                        ldt.Compensation = ldt.Compensation == PartLeadcutCompensationType.Right ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
                                                }
                                                else
                                                {
                                                    //Inverse le path
                                                    ldt.Path.SwitchOrientation();
                                                    if (ldt.Compensation != PartLeadcutCompensationType.None)
                                                        ldt.Compensation = ldt.Compensation == PartLeadcutCompensationType.Right ? PartLeadcutCompensationType.Left : PartLeadcutCompensationType.Right;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                //Créé le leadin des chamfers
                foreach (var ldt in this.Part.GetToolings().Leadcuts)
                {
                    if (ldt.Path == null)
                        continue;

                    if (ldt.Path.Curves == null || ldt.Path.Curves.Count <= 0)
                        continue;

                    if (ldt.Path.ObjectData == null)
                        continue;

                    if (!(ldt.Path.ObjectData is IList))
                        continue;

                    var inter = ldt.Path.ObjectData as IList;
                    if (inter == null || inter.Count <= 0)
                        continue;

                    int lastIndex = -1;
                    for (int nCurrent = 0; nCurrent <= inter.Count - 1; nCurrent++)
                    {
                        var value = inter[nCurrent];
                        if (value == null)
                        {
                            lastIndex = -1;
                            continue;
                        }

                        bool edge = false;
                        if (!(value is int))
                        {
                            edge = value.ToString().Contains("e_");
                            int i = -1;
                            value = value.ToString().Replace("e_", "");
                            value = value.ToString().Replace("h_", "");
                            if (int.TryParse(value.ToString(), out i))
                                value = i;
                        }

                        if (value is int)
                        {
                            var chamferId = (int)value;
                            if (chamferId > -1)
                            {

                                var sample = this.chamfers.Where(l => l.Id == chamferId).FirstOrDefault();
                                if (sample != null)
                                {
                                    if (lastIndex > 0 && lastIndex == chamferId)
                                    {
                                        //Ajoute au dernier item créé
                                        var lastChamfer = this.Part.GetToolings().Chamfers.Last();
                                        if (lastChamfer != null)
                                        {
                                            if (lastChamfer.CurvesId != null && lastChamfer.CurvesId.Count > 0)
                                            {

                                                if (lastChamfer.Edge == edge)
                                                {
                                                    lastChamfer.CurvesId.Add(nCurrent);
                                                    inter[nCurrent] = lastChamfer.Id;

                                                    if (edge)
                                                        inter[nCurrent] = "e_" + lastChamfer.Id;
                                                }
                                                else
                                                {
                                                    var sampleClone = (PartChamfer)sample.Clone();
                                                    sampleClone.LeadcutId = ldt.Id;
                                                    sampleClone.Edge = edge;
                                                    sampleClone.CurvesId = new List<int>();
                                                    sampleClone.CurvesId.Add(nCurrent);
                                                    this.Part.AddTooling(sampleClone);
                                                    lastIndex = chamferId;
                                                    inter[nCurrent] = sampleClone.Id;

                                                    if (edge)
                                                        inter[nCurrent] = "e_" + sampleClone.Id;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var sampleClone = (PartChamfer)sample.Clone();
                                        sampleClone.LeadcutId = ldt.Id;
                                        sampleClone.Edge = edge;
                                        sampleClone.CurvesId = new List<int>();
                                        sampleClone.CurvesId.Add(nCurrent);
                                        this.Part.AddTooling(sampleClone);
                                        lastIndex = chamferId;
                                        inter[nCurrent] = sampleClone.Id;
                                        if (edge)
                                            inter[nCurrent] = "e_" + sampleClone.Id;
                                    }
                                }
                            }
                        }
                    }
                    ldt.Path.ObjectData = inter;
                }
            }
        }
    }
}
