/*
 * Builds the snapshot a mobile client needs to record feedback offline for one employee, company
 * and workstation. It loads the company and the workstation, then walks up the workstation's
 * parents to find the employee's feedback and operation rights. It reads the manual feedback rows
 * once, batch-loads every lookup those rows refer to, and turns each row into a part, bar or
 * bundle entry under the workstation. It then adds projects, operation types, phases, jobs,
 * storages and locations, where a business exception blanks only that one section. The result
 * always holds exactly one company with exactly one workstation.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.OperationType;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.EmpWs;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System;
using Data = NormeLin;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using NormeLin.Base.Profile;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using NormeLin.Plm.NestBar;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        /// <summary>
        /// Runs top to bottom on the shared sqlConnection. A SpFeedbackMobileBusinessException from
        /// a project, operation type, phase, job, storage, location or composition lookup only sets
        /// that property to null. Any other exception leaves the method and no snapshot is
        /// returned.
        /// </summary>
        public OfflineDatas GetOfflineData(int empId, int cpyId, int wsId)
        {
            List<CompanyOffline> companies = new List<CompanyOffline>();

            // GetFirst is dereferenced at once, so an unknown cpyId does not give an empty
            // company.
            Data.Base.Company.Company_Row company_ = Data.Base.Company.Company_Factory.GetById(cpyId, sqlConnection).GetFirst();

            CompanyOffline company = new CompanyOffline
            {
                Id = company_.CPY_ID.ToInt32(),

                // Employee Id
                EmployeeId = empId,

                Name = company_.CPY_NAM.ToString(),

                // List of operations
                HasOperation = OperationType_Factory.GetHasOperationsActives(sqlConnection),

                // Configuration
                ConfigurationFbk = GetCompanyConfiguration(cpyId),
            };

            // Workstation
            WorkstationOffline workstation = new WorkstationOffline();

            // Workstation using Workstation identifier
            var ws = Ws_Factory.GetById(wsId, sqlConnection);

            // Fetched before the null checks below, and the loop below reuses it only to take its
            // first row.
            EmpWs_Table empWs_Table = EmpWs_Factory.GetByEmpIdWsId(empId, wsId, sqlConnection);

            // If the workstation or the assignment table is missing, the workstation stays
            // default-constructed but is still returned in the company's single-element list.
            if (ws != null)
            {
                if (empWs_Table != null)
                {
                    // Null when the employee has no direct assignment on this workstation, which
                    // starts the walk up the parent chain below.
                    var empWs = empWs_Table.FirstOrDefault();
                    var wsB = Ws_Factory.GetById(wsId, sqlConnection).FirstOrDefault();
                    // Each pass looks up the assignment on the current parent, then moves wsB to
                    // that parent, until an assignment is found or a workstation has no parent.
                    // Example: wsId 12 has no row and its parent is 7; the loop queries (empId, 7)
                    // and stops there if a row exists, so the rights come from workstation 7.
                    while (empWs == null && wsB.WS_PID != DBNull.Value)
                    {
                        empWs = EmpWs_Factory.GetByEmpIdWsId(empId, wsB.WS_PID.ToInt32(), sqlConnection).FirstOrDefault();
                        wsB = Ws_Factory.GetById(wsB.WS_PID.ToInt32(), sqlConnection).FirstOrDefault();
                    }

                    var workstationR = ws.First();
                    // The descriptive fields always come from the requested workstation, even when
                    // the rights below were inherited from an ancestor.
                    FillWorkstation(empId, workstation, workstationR);

                    // If neither the workstation nor any ancestor has an assignment, empWs is
                    // still null here and the rights keep their default values.
                    if (empWs != null)
                    {
                        // Assigned after FillWorkstation, so these two values are the ones the
                        // workstation keeps.
                        workstation.FbkRight = empWs.EMW_FBK.ToBoolean();

                        workstation.OpeRight = empWs.EMW_OPE.ToBoolean();
                    }
                }
            }
            // The three flags are copied to the workstation only when feedback rows exist, so with
            // no rows the workstation's processing flags are never assigned here.
            var hasPartsProcessing = false;

            var hasBarsProcessing = false;

            var hasBundlesProcessing = false;

            // Supplies the company settings that shape the feedback query and decide below whether
            // phases and jobs are loaded.
            CompanyParam cp = GetCompanyParameters(cpyId);

            // Fetches the manual feedback rows of every production entity type for this company,
            // workstation and employee, filtered by the company parameters. Every row becomes at
            // most one part, bar or bundle entry in the loop below.
            NormeLin.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Table feedbackManualTable = Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId,
                    wsId,
                    empId,
                    ProductionEntityType.All,
                    false,
                    null,
                    false,
                    sqlConnection,
                    -1,
                    cp.GestionGuid,
                    cp.bPreAssemblage,
                    cp.PreparationDegreeManagement,
                    cp.DefaultPreparationDegree,
                    cp.ProdPriorityMode,
                    cp.bPhase,
                    false);

            if (feedbackManualTable != null)
            {
                // Checks for at least one row, so an empty table skips all batch lookups and the
                // loop.
                if (feedbackManualTable.GetFirst() != null)
                {
                    // Each column's ids are gathered once from all rows so every lookup below is
                    // one query over a set instead of one query per row. Duplicates collapse in
                    // the HashSet constructors.
                    List<int> partProfileIds = feedbackManualTable.Select(fbk => fbk.PART_PRF_ID.ToInt32()).ToList();

                    List<int> barProfileIds = feedbackManualTable.Select(fbk => fbk.NESTING_PRF_ID.ToInt32()).ToList();

                    List<int> partPceIds = feedbackManualTable.Select(fbk => fbk.PART_PCE_ID.ToInt32()).ToList();

                    List<int> pceIdsForAssemblage = feedbackManualTable.Select(fbk => fbk.PART_ASS_ID.ToInt32()).ToList();

                    List<int> nesBarIds = feedbackManualTable.Select(fbk => fbk.NESTING_BAR_ID.ToInt32()).ToList();

                    List<int> nesBarIdsForBundle = feedbackManualTable.Select(fbk => fbk.BUNDLE_NES_ID.ToInt32()).ToList();

                    // Gives the piece ids that are master or finished. It is used below to set
                    // IsMaster with a set lookup.
                    HashSet<int> masterIds = Part_Factory.AllMasterOrFinished(new HashSet<int>(partPceIds), sqlConnection);

                    Profile_Table profilesTable = Profile_Factory.GetAllProfiles(new HashSet<int>(partProfileIds), sqlConnection);

                    Profile_Table barProfilesTable = Profile_Factory.GetAllProfiles(new HashSet<int>(barProfileIds), sqlConnection);

                    // Next and previous workstations are resolved only when this workstation's
                    // parameter equals 1.
                    bool enableWsNextPrevious = WsParamGetter.GetFeedbackProAffPreviousNext(wsId) == 1;

                    // Composition tables for every referenced assembly, bar and bundle are loaded
                    // once and later searched per row by the GetComposition helpers.
                    AssemblyTable assemblyCompositionsTable = new AssemblyTable((SP_DataTable)Assembly_Factory.GetCompositionAllAssemblies(new HashSet<int>(pceIdsForAssemblage), sqlConnection));

                    BarPartTable barsCompositionsTable = new BarPartTable((SP_DataTable)NestBar_Factory.GetDetailsBars(new HashSet<int>(nesBarIds), sqlConnection, false));

                    BundlePartTable bundleCompositionsTable = new BundlePartTable(NestBar_Factory.GetByNesbarForBundle(new HashSet<int>(nesBarIdsForBundle), sqlConnection));

                    // The tables stay null when the next/previous option is off, and the null
                    // checks in the loop rely on that.
                    WsNextPrevTable nextTable = null;

                    WsNextPrevTable previousTable = null;

                    if (enableWsNextPrevious)
                    {
                        nextTable = new WsNextPrevTable((SP_DataTable)Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetNextProcessWs(cpyId, empId, wsId, false, -1, sqlConnection));
                        previousTable = new WsNextPrevTable((SP_DataTable)Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Factory.GetPreviousProcessWs(cpyId, empId, wsId, -1, sqlConnection));
                    }

                    // Rows whose PDE_TYP is not Part, Bar or Bundle match no branch and are
                    // skipped.
                    foreach (var row in feedbackManualTable)
                    {
                        // it's a part
                        if (row.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Part)
                        {
                            // Each row gets its own wrapper holding a single part, so
                            // workstation.Parts gains one wrapper per part row. Bars and bundles
                            // below follow the same pattern.
                            PartsOffline partsOfflines = new PartsOffline();
                            PartOffline part = Mappers.FbkRowToPartOffline(row, profilesTable);

                            // IsMaster is set only for a part with both a positive assembly id and
                            // a positive piece id. Otherwise it keeps the value the mapper gave
                            // it.
                            if (row.PART_ASS_ID.ToInt32() > 0 && row.PART_PCE_ID.ToInt32() > 0)
                            {
                                part.IsMaster = masterIds.Contains(row.PART_PCE_ID.ToInt32());
                            }

                            part.EmpId = empId;
                            part.CpyId = cpyId;
                            // The workstation comes from the row, not from wsId, so a row can name
                            // a workstation other than the requested one.
                            part.WsId = row.WS_ID.ToInt32();
                            part.WsName = row.WS_NAM.ToString();

                            partsOfflines.PartsOfflineList.Add(part);
                            workstation.Parts.Add(partsOfflines);

                            hasPartsProcessing = true;

                            if (enableWsNextPrevious)
                            {
                                if (nextTable != null) part.NextWorkstations = GetWsNextPrev(nextTable, part.PcsId);

                                if (previousTable != null) part.PreviousWorkstations = GetWsNextPrev(previousTable, part.PcsId);
                            }

                            // IF ASSEMBLY/ASSEMBLAGE NOT NULL
                            // Annexes exists in both Parts and Assemblies
                            if (part.AssemblageId != null)
                            {
                                // Try to retrieve annexes in part side
                                try
                                {
                                    // If the assembly is not in the batch-loaded table, the
                                    // business exception leaves AssemblyParts null, and the part
                                    // is still kept.
                                    part.AssemblyParts = GetCompositionAssembly(part.AssemblageId.Value, assemblyCompositionsTable);
                                }
                                catch (SpFeedbackMobileBusinessException)
                                {
                                    part.AssemblyParts = null;
                                }
                            }
                        }
                        // it's a bar
                        else if (row.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Bar)
                        {
                            // Bars are mapped with the nesting profiles, not the part profiles
                            // used for parts.
                            BarsOffline barsOfflines = new BarsOffline();
                            BarOffline bar = Mappers.FbkRowToBarOffline(row, barProfilesTable);

                            bar.EmpId = empId;
                            bar.CpyId = cpyId;
                            bar.WsId = row.WS_ID.ToInt32();
                            bar.WsName = row.WS_NAM.ToString();

                            barsOfflines.BarsOfflineList.Add(bar);
                            workstation.Bars.Add(barsOfflines);

                            hasBarsProcessing = true;

                            if (enableWsNextPrevious)
                            {
                                if (nextTable != null) bar.NextWorkstations = GetWsNextPrev(nextTable, bar.PcsId);

                                if (previousTable != null) bar.PreviousWorkstations = GetWsNextPrev(previousTable, bar.PcsId);
                            }

                            // Try to retrieve barParts
                            try
                            {
                                // Looked up by the bar's nesting bar id in the batch-loaded bar
                                // details. On a business exception the bar is kept with no parts.
                                bar.BarParts = GetCompositionBar(bar.NesBarId, barsCompositionsTable);
                            }
                            catch (SpFeedbackMobileBusinessException)
                            {
                                bar.BarParts = null;
                            }
                        }
                        else if(row.PDE_TYP.ToEnumType<ProductionEntityType>()==ProductionEntityType.Bundle)
                        {
                            BundlesOffline bundlesOfflines  = new BundlesOffline();
                            // Bundles are mapped without a profile table.
                            BundleOffline bundle = Mappers.FbkRowToBundleOffline(row);
                            bundle.EmpId = empId;
                            bundle.CpyId = cpyId;
                            bundle.WsId = row.WS_ID.ToInt32();
                            bundle.WsName = row.WS_NAM.ToString();
                            bundlesOfflines.BundlesOfflineList.Add(bundle);
                            workstation.Bundles.Add(bundlesOfflines);
                            hasBundlesProcessing = true;
                            if (enableWsNextPrevious)
                            {
                                if (nextTable != null) 
                                bundle.NextWorkstations = GetWsNextPrev(nextTable, bundle.PcsId);

                                if (previousTable != null) 
                                bundle.PreviousWorkstations = GetWsNextPrev(previousTable, bundle.PcsId);
                            }
                            try
                            {
                                // A bundle's composition needs both its nesting id and its order
                                // to be found in the batch-loaded bundle table.
                                bundle.BundleParts = GetCompositionBundle(bundle.BundleNesId, bundle.BundleOrd, bundleCompositionsTable);
                            }
                            catch(SpFeedbackMobileBusinessException)
                            {
                                bundle.BundleParts = null;
                            }
                        }
                    }

                    // A flag is true only when at least one row of that type was mapped.
                    workstation.HasPartProcessing = hasPartsProcessing;

                    workstation.HasBarProcessing = hasBarsProcessing;

                    workstation.HasBundleProcessing = hasBundlesProcessing;
                }
            }

            // Every project from the database for the current Employee
            try
            {
                // These lookups run whether or not the workstation or feedback rows were found.
                company.Projects = GetProjects(empId, cpyId);
            }
            catch (SpFeedbackMobileBusinessException)
            {
                company.Projects = null;
            }

            // Workstations
            company.Workstations = new List<WorkstationOffline>() { workstation };

            // Operations type
            try
            {
                company.OperationTypes = GetAllOperationTypes();
            }
            catch (SpFeedbackMobileBusinessException)
            {
                company.OperationTypes = null;
            }

            // Phases
            if (cp.bPhase)
            {
                // Phases and jobs are loaded only when the company parameters turn phase
                // management on. Otherwise both properties are never assigned here.
                try
                {
                    company.Phases = GetProjectPhases(empId, cpyId);
                }
                catch (SpFeedbackMobileBusinessException)
                {
                    company.Phases = null;
                }

                // Jobs
                try
                {
                    company.Jobs = GetProjectJobs(empId, cpyId);
                }
                catch (SpFeedbackMobileBusinessException)
                {
                    company.Jobs = null;
                }
            }

            // Storages
            try
            {
                company.Storages = GetStorages(cpyId);
            }
            catch (SpFeedbackMobileBusinessException)
            {
                company.Storages = null;
            }

            // Locations
            // here and not in getLocations method no filter on ws-> all locations
            try
            {
                // Each section sits in its own try, so one failing section nulls only its own
                // property and the rest of the snapshot is still built.
                company.Locations = GetLocations(cpyId, -1);
            }
            catch (SpFeedbackMobileBusinessException)
            {
                company.Locations = null;
            }

            // Finally, our companies
            companies.Add(company);

            // The list always holds the single company built above.
            return new OfflineDatas
            {
                Companies = companies,
            };
        }
    }
}
