/*
 * Gathers the inputs for a fab-job simulation export of one MefId within one company and returns
 * them as a SimulResult. OnRun first looks up the company's FabJobSimulationExport link. Only when
 * that lookup returns a row does it load a ProcessProductionManager and the nesting, tool,
 * workstation and timing tables, index them, and register tables and column dependencies on one
 * shared SP_Database. It then builds a NestDetViewTable and fills
 * FabJobSimulationExportParameters. A result is assigned in every run that completes; without a
 * link row it carries LnkId -1, null parameters and an SP_Database with nothing added.
 */
using System;
using System.Data.Common;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.FabjobPi;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormProjectAnalysisManager : FormStandardManager<FormProjectAnalysis>
    {
        public partial class SimulResult
        {
            /// <summary>
            /// Stores the three values exactly as given, with no checks, so Params may be null and
            /// LnkId may be -1 when OnRun found no export link.
            /// </summary>
            public SimulResult(int lnkId, FabJobSimulationExportParameters parameters, SP_Database dataBase)
            {
                LnkId = lnkId;
                Params = parameters;
                DataBase = dataBase;
            }
        }

        /// <summary>
        /// Background process that takes SimulArgs (MefId and CpyId) and produces a SimulResult.
        /// </summary>
        public class SimulParamsBuilder : ApplicationProcess<SimulArgs, SimulResult>
        {
            public SimulParamsBuilder()
            {
            }

            public override string Name
            {
                get { return ResourceStrings.Get(553924); }
            }

            public override string Text
            {
                get { return ResourceStrings.Get(553476); }
            }

            protected override void OnRun(RunParam<SimulArgs, SimulResult> param)
            {
                base.OnProgressChanged(-1, "", (object)null);

                int mefId = param.Args.MefId;
                int cpyId = param.Args.CpyId;
                // These defaults are what the result carries when the company has no export link
                // row.
                int lnkId = -1;
                FabJobSimulationExportParameters exportParameters = null;
                // Created outside the reader block, so the result can return this database even
                // when nothing is loaded into it.
                SP_Database dataBase = new SP_Database((IDbTransactionManager)null);

                // Only the first row of the link query is used; the reader is disposed at the end
                // of the block, after all loading is done.
                using (DbDataReader reader = Link_Factory.drLinkForCompany(cpyId, LinkType.FabJobSimulationExport, (ConnectionFlavorBase)null, new Tuple<string, string>(ResourceStrings.Get(553487), ResourceStrings.Get(553548))))
                {
                    if (reader.Read())
                    {
                        // Convert.ToInt32 throws if the link column holds DBNull, which ends the
                        // run before any result is assigned.
                        lnkId = Convert.ToInt32(reader[ResourceStrings.Get(553550)]);

                        // Load runs before the ProcessingTable of this manager's
                        // ProcessProductionData is used in the dependencies below.
                        ProcessProductionManager productionManager = new ProcessProductionManager(mefId, dataBase, new HanchAutoMarkManager());
                        productionManager.Load();

                        Nesting_Table nestingTable = Nesting_Factory.GetByMefId(mefId);
                        Nestdet_Table nestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(cpyId, mefId, null);
                        PartTool_Table partToolTable = PartTool_Factory.GetByMefId(mefId);
                        NestItem_Table nestItemTable = NestItem_Factory.GetByMefId(mefId);
                        NestBar_Table nestBarTable = NestBar_Factory.GetByMefId(mefId);
                        Ws_Table wsTable = Ws_Factory.GetByCpyId(cpyId, false, false, true, false);
                        ProcessingTtsTime_Table processingTtsTimeTable = ProcessingTtsTime_Factory.GetByPcsID(-1);
                        FabjobPi_Table fabjobPiTable = FabjobPi_Factory.GetByMefId(mefId);
                        WsHoleParamset_Table wsHoleParamsetTable = WsHoleParamset_Factory.GetByCpyId(cpyId);
                        WSPARAM_Table wsParamTable = WSPARAM_Factory.GetByCpyId(cpyId);

                        // Indexes are added before the tables are handed to NestDetViewTable and
                        // the export parameters.
                        wsHoleParamsetTable.AddIndex(new string[] { ResourceStrings.Get(553557), ResourceStrings.Get(553563) });
                        partToolTable.AddIndex(new string[] { ResourceStrings.Get(553635), ResourceStrings.Get(553642) });
                        nestdetTable.AddIndex(new string[] { ResourceStrings.Get(553557), ResourceStrings.Get(553257), ResourceStrings.Get(553264), ResourceStrings.Get(553635) });

                        // Only these five tables are added to the shared database; the nesting,
                        // part-tool, fab-job, hole-paramset and WSPARAM tables are kept only
                        // through the production data, the view table or the export parameters.
                        dataBase.Add(processingTtsTimeTable);
                        dataBase.Add(wsTable);
                        dataBase.Add(nestItemTable);
                        dataBase.Add(nestdetTable);
                        dataBase.Add(nestBarTable);

                        // Replaces the production data's tables with the instances loaded above,
                        // so the view table and export parameters, which read them back through
                        // ProcessProductionData, share the same objects as the database.
                        productionManager.ProcessProductionData.PartToolTable = partToolTable;
                        productionManager.ProcessProductionData.NestdetTable = nestdetTable;
                        productionManager.ProcessProductionData.NestbarTable = nestBarTable;
                        productionManager.ProcessProductionData.NestingTable = nestingTable;
                        productionManager.ProcessProductionData.NestItemTable = nestItemTable;

                        // Each call pairs columns of one table with columns of another under a
                        // name, with an empty name here; the last call links a different nest-item
                        // column to the same nest-bar column as the call before it.
                        dataBase.AddDependency(processingTtsTimeTable, new string[] { ResourceStrings.Get(553250) }, productionManager.ProcessProductionData.ProcessingTable, new string[] { ResourceStrings.Get(553250) }, "");
                        dataBase.AddDependency(productionManager.ProcessProductionData.ProcessingTable, new string[] { ResourceStrings.Get(553557) }, wsTable, new string[] { ResourceStrings.Get(553557) }, ResourceStrings.Get(553650));
                        dataBase.AddDependency(nestItemTable, new string[] { ResourceStrings.Get(553606) }, nestdetTable, new string[] { ResourceStrings.Get(553606) }, ResourceStrings.Get(553613));
                        dataBase.AddDependency(nestItemTable, new string[] { ResourceStrings.Get(553700) }, nestBarTable, new string[] { ResourceStrings.Get(553700) }, ResourceStrings.Get(553707));
                        dataBase.AddDependency(nestItemTable, new string[] { ResourceStrings.Get(553666) }, nestBarTable, new string[] { ResourceStrings.Get(553700) }, ResourceStrings.Get(553674));

                        NestDetViewTable nestDetViewTable = new NestDetViewTable(mefId, productionManager.ProcessProductionData.NestdetTable, productionManager.ProcessProductionData.PartToolTable, wsTable, wsParamTable, wsHoleParamsetTable, productionManager.ProcessProductionData);
                        // The view table is emptied right after construction, before it goes into
                        // the export parameters.
                        nestDetViewTable.ClearElements();

                        exportParameters = new FabJobSimulationExportParameters();
                        // Silent is set on the export parameters because this runs as a background
                        // process.
                        exportParameters.Silent = true;
                        exportParameters.SourcePPM = productionManager;
                        exportParameters.NestBarTable = productionManager.ProcessProductionData.NestbarTable;
                        exportParameters.NestItemTable = productionManager.ProcessProductionData.NestItemTable;
                        exportParameters.NestDetViewTable = nestDetViewTable;
                        exportParameters.FabJobPiTable = fabjobPiTable;
                        exportParameters.PttTable = processingTtsTimeTable;
                    }
                }

                // Assigned whether or not a link row was found, so callers must check LnkId or
                // Params before exporting.
                param.Result = new SimulResult(lnkId, exportParameters, dataBase);
            }
        }
    }
}
