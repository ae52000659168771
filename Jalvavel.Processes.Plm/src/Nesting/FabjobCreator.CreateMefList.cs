/*
 * Turns each entry of the argument's list into a production job in shared in-memory tables, then
 * persists everything in one save at the end. For each entry it picks or creates the job row and
 * follows one of two paths. Entries without bars have their parts grouped by nesting type into
 * nestings with stock rows. Entries with bars are walked in order, opening a nesting whenever the
 * nesting number changes and adding stock, bar, bundle, scrap and part rows under it. Most
 * failures go through HandleException, so later bars and entries still get processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Material;
using NormeLin.Base.Nesting;
using NormeLin.Base.Painting;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Part;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.PartAction.Actions;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        /// <summary>
        /// Builds production jobs from _param.Args.MefList: one job row per entry, its nestings, stock
        /// rows, bar rows, bundles and part rows, then saves all of it in the finally block. A
        /// cancel returns early but still runs the finally block, which then skips the save and
        /// only posts the closing progress messages.
        /// </summary>
        public void CreateMefList()
        {
            // A zero or negative _param.Args.UserId falls back to the current user, so the creator and
            // modifier fields are always filled with a positive id when one is known.
            int userId = _param.Args.UserId;
            if (userId <= 0)
            {
                userId = CurrentUser.ID;
            }
            // The total is the sum of GetEntitiesCount over all entries and is the denominator of
            // every progress message. When it is zero or less, the method returns before the try,
            // so neither the save nor the closing progress messages run.
            this._totalCount = _param.Args.MefList.Sum((MefEntity ent) => ent.GetEntitiesCount());
            if (this._totalCount <= 0)
            {
                return;
            }
            try
            {
                // Schema creation and the parameter check run before the loop. An exception from
                // either lands in the outer catch, which ends all processing, yet the finally
                // block still attempts the save.
                this.CreateDatabaseSchema();
                this.CheckMefParameters();
                foreach (MefEntity mefEntity in _param.Args.MefList)
                {
                    // A cancel returns from inside the try, so the finally block runs with Cancel
                    // set and skips the save.
                    if (base.Cancel)
                    {
                        return;
                    }
                    string mefName = mefEntity.Name;
                    // An entry without a name gets a generated one made of the prefix followed by
                    // a new number, so a prefix P and number 12 give P12. A given name is
                    // upper-cased, so names that differ only in case refer to the same job.
                    if (string.IsNullOrWhiteSpace(mefName))
                    {
                        string mefNamePrefix = Param.MefNamePrefix;
                        int newMefNumber = this.GetNewMefNumber();
                        mefName = mefNamePrefix + newMefNumber;
                    }
                    else
                    {
                        mefName = mefName.ToUpper();
                    }

                    Fabjob_Row existingRow = null;
                    // Outside import mode, a name already present in the database is reported and
                    // the whole entry is skipped. In import mode the job is looked up only among
                    // the rows already loaded in _FabjobTable.
                    if (!_param.Args.ImportInExistingMef)
                    {
                        existingRow = Fabjob_Factory.GetByNam(mefName, -1).GetFirst();
                        if (existingRow != null)
                        {
                            this.HandleException(new FabjobCreatorException(mefName, "Erreur lors de la récupération de la mef", true));
                            continue;
                        }
                    }
                    else
                    {
                        // Single quotes are doubled to keep the filter literal valid, so a name
                        // A'B becomes the filter MEF_NAM = 'A''B'.
                        Fabjob_Row[] matchingRows = this._FabjobTable.Select("MEF_NAM = '" + mefName.Replace("'", "''") + "'");
                        if (matchingRows.Length != 0)
                        {
                            existingRow = matchingRows[0];
                        }
                        else
                        {
                            existingRow = null;
                        }
                    }
                    // This is reset per entry, so the workstation warning posted after the entry
                    // counts only this entry's misses.
                    this._needMoreInfoDataError = 0;
                    Fabjob_Row row;
                    if (existingRow != null)
                    {
                        row = existingRow;
                    }
                    else
                    {
                        // When nothing matches, a fresh row bound to the job table's schema is
                        // created.
                        row = new Fabjob_Row(this._FabjobTable.GetTable());
                    }
                    if (row != null)
                    {
                        // In fresh-job mode every descriptive text is cut to its column's maximum
                        // length before being stored. The production check mode is written only
                        // when the ProductionManager module is present.
                        if (!_param.Args.ImportInExistingMef)
                        {
                            row.CPY_ID = CurrentCompany.ID;
                            row.MEF_DES = StringExtensions.Left(mefEntity.Description, this._FabjobTable.GetMaxLength("MEF_DES"));
                            if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                            {
                                row.MEF_CHK_PROD = (int)mefEntity.CheckProductionMode;
                            }
                            row.MEF_USI = 1;
                            row.MEF_CMT = StringExtensions.Left(mefEntity.Comment1, this._FabjobTable.GetMaxLength("MEF_CMT"));
                            row.USR_IDC = userId;
                            row.MEF_CMT3 = StringExtensions.Left(mefEntity.Comment3, this._FabjobTable.GetMaxLength("MEF_CMT3"));
                            row.USR_IDM = userId;
                            row.MEF_CMT2 = StringExtensions.Left(mefEntity.Comment2, this._FabjobTable.GetMaxLength("MEF_CMT2"));
                            row.MEF_NAM = StringExtensions.Left(mefName, this._FabjobTable.GetMaxLength("MEF_NAM"));
                            row.MEF_XID = mefEntity.ExternalID;
                            row.MEF_DAT_PROD = mefEntity.ProductionDate;
                            // The row is added to the table only while it has no positive MEF_ID,
                            // which keeps a row that already carries an id from being added a
                            // second time.
                            if (ObjectExtensions.ToInt32(row.MEF_ID, 0) <= 0)
                            {
                                this._FabjobTable.NewRow(row);
                            }
                        }
                        else
                        {
                            // In import mode an existing job keeps its name, description and
                            // comments. Only the creator, the modifier and, with the
                            // ProductionManager module, the production check mode are overwritten.
                            row.USR_IDC = userId;
                            row.USR_IDM = userId;
                            if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                            {
                                row.MEF_CHK_PROD = (int)mefEntity.CheckProductionMode;
                            }
                        }
                    }
                    Nesting_Row mainNesting = null;
                    // The provisional main nesting is created for a job without a positive id, or
                    // whenever import mode is off. When importing into a job that already has an
                    // id, mainNesting stays null.
                    if (ObjectExtensions.ToInt32(row.MEF_ID, 0) <= 0 || !_param.Args.ImportInExistingMef)
                    {
                        mainNesting = this.CreateNestingRow(row, DBNull.Value, userId, NestingType.Provisoire);
                    }
                    // Entries without bars take this part-based path. A non-empty bar list takes
                    // the bar path below instead.
                    if (mefEntity.Bars == null || mefEntity.Bars.Count == 0)
                    {
                        // Parts and stock bars are each grouped by nesting type. plateSheets holds
                        // the plate (Tole) stock, or stays null when the entry has none.
                        Dictionary<NestingType, List<ProjectEntity>> entitiesByType = this.GroupEntitiesByNestingType(mefEntity.Entities);
                        Dictionary<NestingType, List<StockBarEntity>> stockBarsDictionary = this.CreateStockBarDictionary(mefEntity.StockBars);
                        List<StockBarEntity> plateSheets;
                        stockBarsDictionary.TryGetValue(NestingType.Tole, out plateSheets);
                        // Counts plate offcuts across every nesting type of this entry, so offcut
                        // indexes keep rising from one group to the next.
                        int sheetIndex = 0;
                        foreach (KeyValuePair<NestingType, List<ProjectEntity>> entitiesEntry in entitiesByType)
                        {
                            Nesting_Row nesting = null;
                            // Parts of type None share the main nesting. So do all parts when
                            // sheets aren't prepared and the entry has no stock bars at all. Every
                            // other group gets its own nesting, numbered from the NESNEED company
                            // counter, which is advanced on each call.
                            if (entitiesEntry.Key == NestingType.None || (!mefEntity.PrepareSheets && stockBarsDictionary.Count == 0))
                            {
                                nesting = mainNesting;
                            }
                            else
                            {
                                int nestingCounter = Param_Factory.UpdateCompteurParam(CurrentCompany.ID, "NESNEED");
                                nesting = this.CreateNestingRow(row, nestingCounter, userId, entitiesEntry.Key);
                            }
                            // Part rows for the group's entities are created here with no bar and
                            // no profile.
                            this.CreateFabjobJob(row, null, userId, nesting, null, entitiesEntry.Value, null);
                            if (entitiesEntry.Key != NestingType.None)
                            {
                                // Only stock bars of the group's own nesting type are attached,
                                // and groups of type None never get stock rows.
                                if (stockBarsDictionary.ContainsKey(entitiesEntry.Key))
                                {
                                    foreach (StockBarEntity stockBarEntity in stockBarsDictionary[entitiesEntry.Key])
                                    {
                                        // Each stock bar is wrapped separately, so a failing one
                                        // is reported and the remaining stock bars still get rows.
                                        try
                                        {
                                            Neststk_Row neststkRow = this.CreateNeststkRow(nesting, stockBarEntity);
                                            // An offcut is recorded only when two things hold. The
                                            // stock bar must match one of the plate sheets on
                                            // profile, treatment and material names, and it must
                                            // carry at least one contour.
                                            if (plateSheets != null && plateSheets.Exists((StockBarEntity sheet) => sheet.ProfileName == stockBarEntity.ProfileName && sheet.TreatmentName == stockBarEntity.TreatmentName && sheet.MaterialName == stockBarEntity.MaterialName))
                                            {
                                                List<IPlateContour> contours = stockBarEntity.Contours;
                                                if (contours != null && contours.Count > 0)
                                                {
                                                    this.AddPlateOffcut(ObjectExtensions.ToInt32(nesting.NES_BON, 0), neststkRow, sheetIndex++, stockBarEntity);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            this.HandleException(ex);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (mefEntity.Bars.Count > 0)
                    {
                        // barNumber numbers the bars that lack their own number inside the current
                        // nesting. _numberOfBar is the running progress position for the entry.
                        int barNumber = 1;
                        this._numberOfBar = 1;
                        BarEntity previousBar = null;
                        Nesting_Row currentNesting = null;
                        List<StockBarEntity> nestingStockBars = null;
                        // With CreateMefEntities, a positive NestingId selects an already loaded
                        // nesting to reuse. A missing one throws to the outer catch, which stops
                        // all remaining entries. Part rows for all entities are then created once,
                        // and only while _Fabdet is still empty.
                        if (_param.Args.CreateMefEntities)
                        {
                            if (mefEntity.NestingId > 0)
                            {
                                string nestingFilter = "NES_ID = ";
                                int nestingId = mefEntity.NestingId;
                                nestingFilter += nestingId.ToString();
                                Nesting_Row[] nestings = this._tableNesting.Select(nestingFilter);
                                if (nestings == null || nestings.Length == 0)
                                {
                                    throw new Exception("Nesting absent");
                                }
                                currentNesting = nestings[0];
                            }
                            if (this._Fabdet.Count == 0)
                            {
                                this.CreateFabjobJob(row, null, userId, currentNesting, null, mefEntity.Entities, null);
                            }
                        }
                        // Bars are sorted by nesting number, then by bar number, only when at
                        // least one of them carries either number. List.Sort is not stable, so
                        // bars with equal pairs may swap.
                        if (mefEntity.Bars.Any((BarEntity be) => be.NestingNumber > 0 || be.BarNumber > 0))
                        {
                            mefEntity.Bars.Sort(delegate (BarEntity be1, BarEntity be2)
                            {
                                int comparison = be1.NestingNumber.CompareTo(be2.NestingNumber);
                                if (comparison == 0)
                                {
                                    comparison = be1.BarNumber.CompareTo(be2.BarNumber);
                                }
                                return comparison;
                            });
                        }
                        // By default every bar is placed under Barre. Grouping by nesting type
                        // happens only when there are at least two bars and none provides a
                        // cutting sheet, so a single bar always stays under Barre.
                        Dictionary<NestingType, List<BarEntity>> barsByType = new Dictionary<NestingType, List<BarEntity>>();
                        barsByType.Add(NestingType.Barre, mefEntity.Bars);
                        List<BarEntity> bars = mefEntity.Bars;
                        if (bars != null && bars.Count > 1)
                        {
                            if (mefEntity.Bars.All((BarEntity barEnt) => !barEnt.IsCuttingSheetProvided()))
                            {
                                barsByType = this.GroupBarsByNestingType(mefEntity);
                            }
                        }
                        Dictionary<NestingType, List<StockBarEntity>> stockBarsByType = this.CreateStockBarDictionary(mefEntity.StockBars);
                        // Maps a cut part's id to the component nestdet id produced by the split.
                        // It is declared outside the type loop, so mappings made for earlier
                        // nestings of this entry stay visible.
                        Dictionary<int, int> subAssemblyNedIds = new Dictionary<int, int>();
                        int plateIndex = 0;
                        foreach (KeyValuePair<NestingType, List<BarEntity>> barsEntry in barsByType)
                        {
                            NestingType nestingType = barsEntry.Key;
                            previousBar = null;
                            // Bars are processed by priority, then workstation id, then profile
                            // name. LINQ OrderBy is stable, so bars equal on all three keys keep
                            // the nesting and bar order set by the sort above.
                            foreach (BarEntity barEntity in barsEntry.Value.OrderBy((BarEntity f) => f.Priority).ThenBy((BarEntity f) => f.WorkstationId).ThenBy((BarEntity f) => f.ProfileName).ToList())
                            {
                                // Every failure inside a bar, including the exceptions thrown
                                // below, is reported by the catch at the end of the loop, and the
                                // next bar is processed.
                                try
                                {
                                    if (base.Cancel)
                                    {
                                        return;
                                    }
                                    // The profile comes first from the bar's resolved row, then
                                    // from its profile names. As a last resort it comes from the
                                    // part of the entry entity that shares the project id of the
                                    // bar's first entity. First throws when the bar has no
                                    // entities.
                                    Profile_Row profileRow = barEntity.ResolvedProfileRow;
                                    if (profileRow == null)
                                    {
                                        profileRow = this.GetProfileByNames(barEntity.ProfileNames, _param.Args.ResolveBarProfile);
                                    }
                                    if (profileRow == null)
                                    {
                                        ProjectEntity firstBarPartEntity = barEntity.Entities.First();
                                        ProjectEntity projectEntity = mefEntity.Entities.Find((ProjectEntity pe) => pe.ProjectId == firstBarPartEntity.ProjectId);
                                        if (projectEntity != null)
                                        {
                                            Part_Row partByCode = this.FindPart(projectEntity.ProjectId, projectEntity.PartName);
                                            if (partByCode != null)
                                            {
                                                profileRow = this.GetProfileById(partByCode.PRF_ID.ToInt32(0));
                                                if (profileRow == null)
                                                {
                                                    throw new FabjobCreatorException(firstBarPartEntity.ToString(), "Profil de pièce invalide", true);
                                                }
                                            }
                                            else
                                            {
                                                throw new FabjobCreatorException(firstBarPartEntity.ToString(), "Pièce absente", true);
                                            }
                                        }
                                        else
                                        {
                                            throw new FabjobCreatorException(firstBarPartEntity.ToString(), "Pièce absente", true);
                                        }
                                    }
                                    Material_Row material = this.GetMaterialRow(barEntity.MaterialName, true);
                                    Treatment_Row treatment = this.GetTreatmentRow(barEntity.TreatmentName);
                                    // A nesting is opened on the first bar of each type group and
                                    // whenever the nesting number differs from the previous bar's.
                                    // The check looks only at the previous bar, so numbers 1, 1,
                                    // 2, 1 in processing order open three nestings. The bar
                                    // counter restarts at 1 each time.
                                    if (previousBar == null || previousBar.NestingNumber != barEntity.NestingNumber)
                                    {
                                        int nestingNumber = barEntity.NestingNumber;
                                        barNumber = 1;
                                        // Without AutoSetNestingNumber, a nesting number already
                                        // used on this workstation is refused. With it, 0 is
                                        // passed so that CreateNestingRow(row, DBNull.Value, userId, NestingType.Provisoire) chooses the number.
                                        if (!_param.Args.AutoSetNestingNumber)
                                        {
                                            if (this._currentNestingTable.FindPrimaryKey(new object[]
                                            {
                                                barEntity.NestingNumber
                                            }) != null)
                                            {
                                                throw new FabjobCreatorException(string.Format("La barre {0} utilise un nesting déjà utilisé sur le poste.", barEntity.NestingNumber), "Nesting invalide", true);
                                            }
                                        }
                                        else
                                        {
                                            nestingNumber = 0;
                                        }
                                        // Stock bars are reset here, so a bar in the new nesting
                                        // is never matched against the previous nesting's stock
                                        // list.
                                        nestingStockBars = null;
                                        // In import mode, a nesting already selected is kept for
                                        // all following nesting changes. Otherwise each change
                                        // creates a fresh nesting row.
                                        if (currentNesting == null || !_param.Args.ImportInExistingMef)
                                        {
                                            currentNesting = this.CreateNestingRow(row, nestingNumber, userId, nestingType);
                                        }
                                        // The sub-assembly split runs only with pre-assembly on
                                        // and when some entity carries sub-assembly parts. Because
                                        // it sits inside the nesting-change branch, it runs again
                                        // each time a new nesting opens.
                                        if (Param.bPreAssemblage)
                                        {
                                            if (mefEntity.Entities.Any((ProjectEntity m) => m.SubAssemblyParts != null && m.SubAssemblyParts.Count > 0))
                                            {
                                                // Part rows for all entities are created under the
                                                // current nesting and saved before the factory calls
                                                // below, which load rows by id.
                                                List<Nestdet_Row> savedNestdets = this.CreateFabjobJob(row, null, userId, currentNesting, null, mefEntity.Entities, null).ToList();
                                                HashSet<int> nestingIds = new HashSet<int>();
                                                List<int> nedIds = new List<int>();
                                                List<int> lmfIds = new List<int>();
                                                this._Db.Save(null);
                                                Project_Table projects = Project_Factory.GetOnlyNameIdAndCpyId();
                                                // The assembly id is that of the first assembly of
                                                // the company's project named ProjectNameSubBar.
                                                // First throws when no such project or assembly
                                                // exists, and the bar's catch reports it.
                                                int subAssemblyId = KeyAss_Factory.GetByComId(projects.Where((Project_Row p) => p.COM_NAM.ToString() == Param.ProjectNameSubBar && p.CPY_ID.ToInt32(0) == CurrentCompany.ID).First().COM_ID.ToInt32(0)).First().ASS_ID.ToInt32(0);
                                                foreach (ProjectEntity subAssemblyProject in mefEntity.Entities.Where((ProjectEntity m) => m.SubAssemblyParts != null && m.SubAssemblyParts.Count > 0))
                                                {
                                                    // Each sub-assembly entity is matched to its saved
                                                    // nestdet by position (FAB_POS) and sequence
                                                    // (FAB_SAO), and to its fabdet by part position and
                                                    // sequence. First throws when no row matches.
                                                    int nedId = savedNestdets.First((Nestdet_Row n) => n["FAB_POS"].ToInt32(0) == subAssemblyProject.Position && n["FAB_SAO"].ToInt32(0) == subAssemblyProject.SequenceNumber).NED_ID.ToInt32(0);
                                                    subAssemblyProject.NedId = nedId;
                                                    subAssemblyProject.LmfId = this._Fabdet.First((Fabdet_Row f) => f["BAR_POS"].ToInt32(0) == subAssemblyProject.PartPosition && f["BAR_SEQ"].ToInt32(0) == subAssemblyProject.PartSequenceNumber).LMF_ID.ToInt32(0);
                                                    foreach (ProjectEntitySubAssemblyPart subAssemblyPart in subAssemblyProject.SubAssemblyParts)
                                                    {
                                                        foreach (ProjectEntityCutLength cutLength in subAssemblyPart.CutLengths)
                                                        {
                                                            PartAction.Actions.SplitPartAction.SplitOptions splitOptions = new PartAction.Actions.SplitPartAction.SplitOptions(cutLength.CutLenght, cutLength.CutWidth, false);
                                                            // Each cut splits the current nestdet, and nedId
                                                            // then moves to the last component, so the next cut
                                                            // splits the remainder. For example, a first split
                                                            // into components a and b maps LeftPartId to a and
                                                            // RightPartId to b, and the next cut then splits b
                                                            // into c and d.
                                                            SplitNestdetProcessResultItem splitResult = new SplitNestdetProcess(nedId, subAssemblyPart.Quantity, splitOptions, subAssemblyId, false, null).Run().Items.First();
                                                            nedId = splitResult.SubAssemblyNedIdComponents.Last();
                                                            nedIds.Add(splitResult.SubAssemblyNedId);
                                                            nedIds.AddRange(splitResult.SubAssemblyNedIdComponents);
                                                            lmfIds.AddRange(splitResult.SubAssemblyLmfIdComponents);
                                                            subAssemblyNedIds[cutLength.LeftPartId] = splitResult.SubAssemblyNedIdComponents.First();
                                                            subAssemblyNedIds[cutLength.RightPartId] = splitResult.SubAssemblyNedIdComponents.Last();
                                                            // Every component nestdet is moved into the current
                                                            // nesting and saved. Its former nesting id is kept
                                                            // for the cleanup below.
                                                            foreach (int componentNedId in splitResult.SubAssemblyNedIdComponents)
                                                            {
                                                                Nestdet_Table componentNestdets = Nestdet_Factory.GetById(componentNedId);
                                                                nestingIds.Add(componentNestdets.First().NES_ID.ToInt32(0));
                                                                componentNestdets.First().NES_ID = currentNesting.NES_ID;
                                                                componentNestdets.FactorySave();
                                                            }
                                                        }
                                                    }
                                                }
                                                // In each former nesting, the nestdets whose
                                                // RAT_NED_ID is zero are removed and the table is
                                                // saved.
                                                foreach (int subNestingId in nestingIds)
                                                {
                                                    Nestdet_Table nestingNestdets = Nestdet_Factory.GetByNesId(subNestingId, true, true);
                                                    // ToList takes a snapshot, so rows can be removed
                                                    // from the table while looping.
                                                    foreach (Nestdet_Row item in nestingNestdets.Where((Nestdet_Row n) => n.RAT_NED_ID.ToInt32(0) == 0).ToList())
                                                    {
                                                        nestingNestdets.Remove(item);
                                                    }
                                                    nestingNestdets.FactorySave();
                                                }
                                                // The new nestdet and fabdet rows are copied into
                                                // the in-memory tables, so later steps and the final
                                                // save see them.
                                                foreach (int addedNedId in nedIds)
                                                {
                                                    Nestdet_Table addedNestdets = Nestdet_Factory.GetById(addedNedId);
                                                    this._NestdetTable.AddRowFromTable(addedNestdets, false, null);
                                                }
                                                foreach (int lmfId in lmfIds)
                                                {
                                                    Fabdet_Table addedFabdets = Fabdet_Factory.GetById(lmfId);
                                                    this._Fabdet.AddRowFromTable(addedFabdets, false, null);
                                                }
                                                // Each bar entity marked IsSubAssembly must map
                                                // through its project id to a split component, or
                                                // the bar fails. The entity is then rewritten to
                                                // point at the sub-bar project and at the
                                                // component's drawing, assembly and part, with the
                                                // other name fields emptied.
                                                if (subAssemblyNedIds.Count > 0)
                                                {
                                                    foreach (BarEntity bar in mefEntity.Bars)
                                                    {
                                                        foreach (ProjectEntity subAssemblyEntity in bar.Entities.Where((ProjectEntity p) => p.IsSubAssembly))
                                                        {
                                                            int projectId = subAssemblyEntity.ProjectId.ToInt32(-1);
                                                            if (!subAssemblyNedIds.ContainsKey(projectId))
                                                            {
                                                                throw new Exception(string.Format("Le sous ensemble {0} n'est pas initialisé", projectId));
                                                            }
                                                            Nestdet_Row subAssemblyNestdet = Nestdet_Factory.GetById(subAssemblyNedIds[projectId]).FirstOrDefault();
                                                            if (subAssemblyNestdet == null)
                                                            {
                                                                throw new Exception(string.Format("La pièce {0} n'est pas créée", projectId));
                                                            }
                                                            Part_Row subAssemblyPartRow = Part_Factory.GetById(subAssemblyNestdet.PCE_ID.ToInt32(0), false, false, false, null).FirstOrDefault();
                                                            subAssemblyEntity.ProjectName = Param.ProjectNameSubBar;
                                                            subAssemblyEntity.DrawingId = subAssemblyNestdet.DWG_ID.ToInt32(0);
                                                            subAssemblyEntity.DrawingName = string.Empty;
                                                            subAssemblyEntity.AssemblyId = subAssemblyNestdet.ASS_ID.ToInt32(0);
                                                            subAssemblyEntity.AssemblyName = string.Empty;
                                                            subAssemblyEntity.PartName = subAssemblyPartRow.PCE_NAM.ToString();
                                                            subAssemblyEntity.JobName = string.Empty;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // For non-plate nestings, profiles of category _6, R or _5
                                        // set NES_TYP to 2. The stock lookup below reads NES_TYP
                                        // again, so this change decides which stock list the
                                        // nesting gets.
                                        if (currentNesting.NES_TYP.ToEnumType<NestingType>() != NestingType.Tole)
                                        {
                                            Profile_Category profileCategory = profileRow.PRF_CAT.ToEnumType<Profile_Category>();
                                            if (profileCategory == Profile_Category._6 || profileCategory == Profile_Category.R || profileCategory == Profile_Category._5)
                                            {
                                                currentNesting.NES_TYP = 2;
                                            }
                                        }
                                        previousBar = barEntity;
                                        // Each stock bar matching the nesting's type gets a stock
                                        // row, and in plate nestings a stock bar with contours
                                        // also gets an offcut. plateIndex is shared by all
                                        // nestings of the entry, and each stock bar's failure is
                                        // reported on its own.
                                        if (stockBarsByType.Count > 0)
                                        {
                                            NestingType currentNestingType = currentNesting.NES_TYP.ToEnumType<NestingType>();
                                            if (stockBarsByType.ContainsKey(currentNestingType))
                                            {
                                                nestingStockBars = stockBarsByType[currentNestingType];
                                                if (nestingStockBars.Count > 0)
                                                {
                                                    foreach (StockBarEntity stockBarEntity in nestingStockBars)
                                                    {
                                                        try
                                                        {
                                                            Neststk_Row stockRow = this.CreateNeststkRow(currentNesting, stockBarEntity);
                                                            if (currentNestingType == NestingType.Tole)
                                                            {
                                                                List<IPlateContour> contours = stockBarEntity.Contours;
                                                                if (contours != null && contours.Count > 0)
                                                                {
                                                                    this.AddPlateOffcut(currentNesting.NES_BON.ToInt32(0), stockRow, plateIndex++, stockBarEntity);
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            this.HandleException(ex);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A missing material or treatment becomes DBNull, so the stock
                                    // lookup and the new stock row use a database null.
                                    object materialId = (material == null) ? DBNull.Value : material.MAT_ID;
                                    object treatmentId = (treatment == null) ? DBNull.Value : treatment.TRT_ID;
                                    Neststk_Row neststkRow = null;
                                    // An existing stock row is looked up when the nesting got
                                    // stock bars, or when importing into an existing job with
                                    // stock rows loaded. Otherwise, or when nothing matches, a new
                                    // stock row is made for this nesting, profile, material and
                                    // treatment.
                                    if (nestingStockBars != null && nestingStockBars.Count > 0)
                                    {
                                        neststkRow = this.FindNeststkRow(barEntity, profileRow, materialId, treatmentId);
                                    }
                                    if (_param.Args.ImportInExistingMef && this._NeststkTable.Count > 0)
                                    {
                                        neststkRow = this.FindNeststkRow(barEntity, profileRow, materialId, treatmentId);
                                    }
                                    if (neststkRow == null)
                                    {
                                        neststkRow = this.NewNeststkRow(currentNesting.NES_ID, profileRow.PRF_ID, materialId, treatmentId, barEntity);
                                    }
                                    else
                                    {
                                        // Only an import into an existing job with IsPniDDXImport
                                        // adds the bar quantity to a found stock row, so an
                                        // NST_QTY of 3 plus a bar quantity of 2 gives 5. In every
                                        // other case the found row is reused unchanged.
                                        if (_param.Args.ImportInExistingMef)
                                        {
                                            if (_param.Args.IsPniDDXImport)
                                            {
                                                int quantity = ObjectExtensions.ToInt32(neststkRow.NST_QTY, 0);
                                                quantity += barEntity.Quantity;
                                                neststkRow.NST_QTY = quantity;
                                            }
                                        }
                                    }
                                    NestBar_Row nestbarRow = new NestBar_Row(this._nestBarTable.GetTable());
                                    nestbarRow.NES_ID = currentNesting.NES_ID;
                                    nestbarRow.NST_ID = neststkRow.NST_ID;
                                    // A bar's own number wins; otherwise numbering continues
                                    // inside the nesting. Bar numbers 0, 0 and 5 therefore become
                                    // 1, 2 and 5.
                                    nestbarRow.BAR_IDT = (barEntity.BarNumber > 0) ? barEntity.BarNumber : barNumber++;
                                    nestbarRow.BAR_QTY = barEntity.Quantity;
                                    if (!string.IsNullOrWhiteSpace(barEntity.WorkstationId))
                                    {
                                        nestbarRow.WS_ID = barEntity.WorkstationId;
                                    }
                                    // This value is overwritten below. Plate nestings always get
                                    // 2, and other nestings get 2 with OptimizeShape or 1 without
                                    // it.
                                    nestbarRow.BAR_NEED_RECALC = barEntity.NeedRecalc;
                                    nestbarRow.BAR_XID = barEntity.ExternalID;
                                    if (!string.IsNullOrWhiteSpace(barEntity.Remark))
                                    {
                                        nestbarRow.BAR_RMQ = StringExtensions.Left(barEntity.Remark, this._nestBarTable.GetMaxLength("BAR_RMQ"));
                                    }
                                    if (!string.IsNullOrWhiteSpace(barEntity.PlateGuid))
                                    {
                                        nestbarRow.BAR_GUID = StringExtensions.Left(barEntity.PlateGuid, this._nestBarTable.GetMaxLength("BAR_GUID"));
                                    }
                                    nestbarRow.BAR_CTL = barEntity.CutToLength;
                                    this._nestBarTable.NewRow(nestbarRow);
                                    if (currentNesting.NES_TYP.ToEnumType<NestingType>() == NestingType.Tole)
                                    {
                                        // Plate bars start at stage 0, and the result is
                                        // serialized into BAR_LOC only when Result is a
                                        // PlateResult.
                                        nestbarRow.BAR_STAGE = 0;
                                        if (barEntity.Result != null)
                                        {
                                            PlateResult plateResult = barEntity.Result as PlateResult;
                                            if (plateResult != null)
                                            {
                                                nestbarRow.BAR_LOC = PlateResult.Serialize(plateResult);
                                            }
                                        }
                                        nestbarRow.BAR_NEED_RECALC = 2;
                                    }
                                    else
                                    {
                                        // Each optional cutting setting is written only when the
                                        // entity supplies it; booleans are stored as 1 or 0.
                                        if (barEntity.Remnant.HasValue)
                                            nestbarRow.BAR_CHU = barEntity.Remnant.Value;
                                        if (barEntity.FirstCut.HasValue)
                                            nestbarRow.BAR_SC = barEntity.FirstCut.Value;
                                        if (barEntity.AddSawThickness.HasValue)
                                            nestbarRow.BAR_ASL = (barEntity.AddSawThickness.Value ? 1 : 0);
                                        if (barEntity.SawThickness.HasValue)
                                            nestbarRow.BAR_SL = barEntity.SawThickness.Value;
                                        if (barEntity.EndScrap.HasValue)
                                            nestbarRow.BAR_SP = barEntity.EndScrap.Value;
                                        if (barEntity.NotParallelGap.HasValue)
                                            nestbarRow.BAR_SRS = barEntity.NotParallelGap.Value;
                                        if (barEntity.RemnantPosition.HasValue)
                                            nestbarRow.BAR_TEC = (int)barEntity.RemnantPosition.Value;
                                        if (barEntity.OptimizeFlangeCut.HasValue)
                                            nestbarRow.BAR_R90 = (barEntity.OptimizeFlangeCut.Value ? 1 : 0);
                                        if (_param.Args.OptimizeShape)
                                        {
                                            nestbarRow.BAR_NEED_RECALC = 2;
                                        }
                                        else
                                        {
                                            nestbarRow.BAR_NEED_RECALC = 1;
                                        }
                                        nestbarRow.BAR_FORC_PRM = (int)barEntity.ForcedParameters;
                                        // The maximum scrap is derived from the profile and the
                                        // stock length. It is set only when the bar is not cut to
                                        // length, that is when BAR_CTL is anything other than 1.
                                        if (nestbarRow.BAR_CTL.ToInt32(0) != 1)
                                        {
                                            nestbarRow.BAR_RIB_MAX = profileRow.GetMaxScrapValue(neststkRow.NST_LEN.ToDouble(0.0));
                                        }
                                    }
                                    // A bundle row is made only when the bar has bundle data. It
                                    // is ordered by the bar's number with type 2, and a missing
                                    // painting or treatment leaves its id null. The bar then
                                    // points to the bundle through BDL_ID.
                                    if (barEntity.BarBundle != null && barEntity.BarBundle.HasBundle)
                                    {
                                        Treatment_Row bundleTreatment = this.GetTreatmentRow(barEntity.BarBundle.Treatment);
                                        Painting_Row painting = this.GetPaintingRow(barEntity.BarBundle.Painting);
                                        Bundle_Row bundleRow = new Bundle_Row(this._bundleTable.GetTable());
                                        bundleRow.NES_ID = currentNesting.NES_ID;
                                        bundleRow.BDL_DIM_MAN = 0;
                                        bundleRow.BDL_ORD = nestbarRow.BAR_IDT;
                                        bundleRow.BDL_HEI = barEntity.BarBundle.Height;
                                        bundleRow.BDL_WDT = barEntity.BarBundle.Width;
                                        bundleRow.PNT_ID = ((painting != null) ? painting.PNT_ID : null);
                                        bundleRow.TRT_ID = ((bundleTreatment != null) ? bundleTreatment.TRT_ID : null);
                                        bundleRow.BDL_TYP = 2;
                                        bundleRow.BDL_QTY_HEI = barEntity.BarBundle.QtyHeight;
                                        bundleRow.BDL_QTY_WDT = barEntity.BarBundle.QtyWidth;
                                        this._bundleTable.NewRow(bundleRow);
                                        nestbarRow.BDL_ID = bundleRow.BDL_ID;
                                    }
                                    // Scrap offcuts are added only in plate nestings. Each scrap
                                    // is handled separately, so one failure doesn't drop the
                                    // others.
                                    if (barEntity.BarsScap.Count > 0 && currentNesting.NES_TYP.ToEnumType<NestingType>() == NestingType.Tole)
                                    {
                                        foreach (BarScrap barScrap in barEntity.BarsScap)
                                        {
                                            try
                                            {
                                                this.AddBarScrapOffcut(barScrap, nestbarRow, currentNesting, neststkRow);
                                            }
                                            catch (Exception ex)
                                            {
                                                this.HandleException(ex);
                                            }
                                        }
                                    }
                                    // Progress is reported as the bar's position out of the total.
                                    // Part rows for the bar's entities are then created with the
                                    // bar and its profile.
                                    this.OnProgressChanged(this._numberOfBar++, this._totalCount, string.Format("Bon {0}, barre {1}", currentNesting.NES_BON, nestbarRow.BAR_IDT));
                                    Nestdet_Row[] nestdets = this.CreateFabjobJob(row, barEntity.Entities, userId, currentNesting, nestbarRow, null, profileRow);
                                    // The returned nestdets feed the workstation update when the
                                    // bar names a workstation. UpdateBarData and the
                                    // WorkPlanBatchCreated event then run once for each bar that
                                    // reaches this point.
                                    if (!string.IsNullOrWhiteSpace(barEntity.Workstation))
                                    {
                                        this.updateNestbar(barEntity.Workstation, nestbarRow, nestdets);
                                    }
                                    this.UpdateBarData(barEntity, nestbarRow);
                                    if (this.WorkPlanBatchCreated != null)
                                    {
                                        this.WorkPlanBatchCreated(this, mefEntity, barEntity);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    this.HandleException(ex);
                                }
                            }
                        }
                        // Nesting gaps are attached to the last nesting opened for this entry.
                        this.createNestingGap(currentNesting, mefEntity.NestingGaps);
                    }
                    // Posts the count of workstations not found for this entry as an extra
                    // progress step.
                    if (this._needMoreInfoDataError > 0)
                    {
                        this.OnProgressChanged(this._numberOfBar++, this._totalCount, Traduction.TradWord("Certains postes de travail n'ont pas pu être trouvés: ") + Environment.NewLine + this._needMoreInfoDataError);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception escaping the loop ends processing of all remaining entries, but the
                // finally block still saves what was built unless cancelled.
                this.HandleException(ex);
            }
            finally
            {
                // The save runs only without a cancel, and only when _allSidePartList is null or
                // SaveWithException is set. A failure in AdjustNestingAndStock is reported but
                // doesn't block the save.
                if (!base.Cancel && (this._allSidePartList == null || _param.Args.SaveWithException))
                {
                    try
                    {
                        this.AdjustNestingAndStock();
                    }
                    catch (Exception ex)
                    {
                        this.HandleException(ex);
                    }
                    if (this._allSidePartList == null || _param.Args.SaveWithException)
                    {
                        // The current user id is swapped to userId for the save and ValidPnKey.
                        // The inner finally restores it even when the save throws.
                        int id = CurrentUser.ID;
                        try
                        {
                            if (userId > 0 && userId != CurrentUser.ID)
                            {
                                CurrentUser.ID = userId.ToInt32(id);
                            }
                            this._Db.Save(null);
                            this.ValidPnKey();
                        }
                        finally
                        {
                            CurrentUser.ID = id;
                        }
                    }
                }
                // These closing messages are posted for every run that reached the try, including
                // cancelled and failed ones.
                this.OnProgressChanged(-1, Environment.NewLine, null);
                this.OnProgressChanged(100, Traduction.TradWord("Mise à jour des Mef terminée."), null);
            }
        }
    }
}
