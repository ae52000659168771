/*
 * Reads and saves manual production feedback for one employee through the feedback view table.
 * GetBundles loads bundle rows using the workstation's settings and the company parameters, then
 * maps each row into a Bundle stamped with the request's ids. SaveBundles reloads only the rows
 * for the submitted piece ids, merges the bundles into them, builds error rows from the bundles
 * the merge collects, and writes both tables in one database save. GetProcessing looks up a single
 * piece, checks that the employee has feedback rights on its workstation or an ancestor, and fills
 * the Part, Bar or Bundle slot by entity type; both GetProcessings methods pass the first row to a
 * shared overload.
 */
using Data = NormeLin;
using ValvoNia.Base.Collections;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        public List<Bundle> GetBundles(int employeeId, int cpyId, int wsId)
        {
            List<Bundle> bundlesList = new List<Bundle>();
                var ws = GetWorkstation(employeeId, cpyId, wsId);

                var companyParams = GetCompanyParameters(cpyId);

                // The previous-workstation filter is on unless the workstation's setting is
                // NotActive, and the null piece-id set means no id filter, so every bundle row the
                // query returns for this employee and workstation is mapped.
                var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId, ProductionEntityType.Bundle,
                    ws.FbkPreviousWsFilter != FbkPreviousWsFilter.NotActive,
                    null, true, sqlConnection, ws.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage, companyParams.PreparationDegreeManagement,
                    companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);
                fbkTable.CheckTableDatas();
                foreach (View_Feedback_Man_Row fbk in fbkTable)
                {
                    Bundle bundle = Mappers.FbkRowToBundle(fbk);
                    // WsId, CpyId and EmpId come from the caller's arguments, while WsName comes
                    // from the row.
                    bundle.WsId = wsId;
                    bundle.WsName = fbk.WS_NAM.ToString();
                    bundle.CpyId = cpyId;
                    bundle.EmpId = employeeId;
                    bundlesList.Add(bundle);
                }
            return bundlesList;
        }

        public void SaveBundles(int employeeId, int cpyId, int wsId, Bundles bundles)
        {
            Feedback_Error_Table errors = null;
            Bundles bundlesSaved = new Bundles();
                var ws = GetWorkstation(employeeId, cpyId, wsId);
                var companyParams = GetCompanyParameters(cpyId);
                // Only rows whose piece id matches a submitted bundle's PcsId are loaded, with the
                // previous-workstation filter off, so the merge below touches just those rows.
                var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(cpyId, wsId, employeeId,
                    ProductionEntityType.Bundle, false, bundles.BundlesList.Select(pcs => pcs.PcsId).ToHashSet(),
                    false, sqlConnection, ws.WsAlias, companyParams.GestionGuid, companyParams.bPreAssemblage,
                    companyParams.PreparationDegreeManagement, companyParams.DefaultPreparationDegree, companyParams.ProdPriorityMode, false, false);
                // The mapper fills bundlesSaved while merging, and that collection then decides
                // which error rows are built on a fresh empty error table.
                fbkTable = Mappers.PutBundlesIntoFbkTable(fbkTable, bundles, bundlesSaved, true);
                errors = Mappers.BundlesToFbkErrorRow(bundlesSaved, Feedback_Error_Factory.GetEmptyTable(sqlConnection));
                // Errors are added before feedback rows, and the single Save call commits both
                // together.
                using (var db = new Data.SP_Database())
                {
                    db.Add(errors);
                    db.Add(fbkTable);
                    db.Save();
                }
        }

        public Processing GetProcessing(int empId, int pcsId)
        {
            Processing pcsRes = new Processing();
            HashSet<int> bundlesFromFilter = new HashSet<int>();
            bundlesFromFilter.Add(pcsId);
            // Company and workstation are passed as -1 with ProductionEntityType.All, so the
            // lookup is narrowed only by the employee and the one piece id.
            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1,
                empId, ProductionEntityType.All, false, bundlesFromFilter, true, sqlConnection);
            fbkTable.CheckTableDatas();
            if (fbkTable == null)
                return pcsRes;

            View_Feedback_Man_Row fbkRow = null;
            fbkRow = fbkTable.GetFirst();
            if (fbkRow != null)
            {
                var wsId = fbkRow.WS_ID.ToInt32();
                var emp = Data.Plm.EmpWs.EmpWs_Factory.GetByEmpIdWsId(empId, wsId, sqlConnection).FirstOrDefault();
                var ws = Data.Plm.Ws.Ws_Factory.GetById(wsId.ToInt32(), sqlConnection).FirstOrDefault();
                // Walks up the WS_PID parent chain until an EmpWs link for the employee is found
                // or a workstation with a DBNull parent is reached. For example, if the piece is
                // on workstation 12 with parent 5 and only 5 links the employee, emp comes from 5
                // and ws ends as 5.
                while (emp == null && ws.WS_PID != System.DBNull.Value)
                {
                    emp = Data.Plm.EmpWs.EmpWs_Factory.GetByEmpIdWsId(empId, ws.WS_PID.ToInt32(), sqlConnection).FirstOrDefault();
                    ws = Data.Plm.Ws.Ws_Factory.GetById(ws.WS_PID.ToInt32(), sqlConnection).FirstOrDefault();
                }
                // No link anywhere on the chain, or a link whose EMW_FBK flag is false, raises the
                // NO_ENTRIES business error.
                if (emp == null || !emp.EMW_FBK.ToBoolean())
                    throw new SpFeedbackMobileBusinessException(ERROR_CSTS.NO_ENTRIES);
                switch (fbkRow.PDE_TYP.ToEnumType<ProductionEntityType>())
                {
                    case ProductionEntityType.Part:
                        var part = Mappers.FbkRowToPart(fbkRow);
                        // The master or finished flag is queried only when both the assembly id
                        // and the piece id are positive; otherwise the mapper's value stays.
                        if ((fbkRow.PART_ASS_ID.ToInt32() > 0) && (fbkRow.PART_PCE_ID.ToInt32() > 0))
                        {
                            part.IsMaster = Data.Plm.Part.Part_Factory.IsMasterOrFinished((string)fbkRow.PART_PCE_ID.ToString(), sqlConnection);
                        }
                        part.WsId = (int)fbkRow.WS_ID;
                        part.WsName = fbkRow.WS_NAM.ToString();
                        // The company id is resolved from the row's workstation through
                        // GetWsCompanyId rather than taken from the caller.
                        part.CpyId = GetWsCompanyId(part.WsId);
                        pcsRes.Part = part;
                        break;
                    case ProductionEntityType.Bar:
                        var bar = Mappers.FbkRowToBar(fbkRow);
                        bar.WsId = (int)fbkRow.WS_ID;
                        bar.WsName = fbkRow.WS_NAM.ToString();
                        bar.CpyId = GetWsCompanyId(bar.WsId);
                        pcsRes.Bar = bar;
                        break;
                    case ProductionEntityType.Bundle:
                        var bundle = Mappers.FbkRowToBundle(fbkRow);
                        bundle.WsId = (int)fbkRow.WS_ID;
                        bundle.WsName = fbkRow.WS_NAM.ToString();
                        bundle.CpyId = GetWsCompanyId(bundle.WsId);
                        pcsRes.Bundle = bundle;
                        break;
                }
                // ws is the workstation where the employee link was found, possibly an ancestor,
                // so the configuration follows that workstation's company.
                if (ws != null)
                {
                    pcsRes.ConfigFbk = GetCompanyConfiguration((int)ws.CPY_ID);
                }
                return pcsRes;
            }
            // With no matching row, an empty Processing with all slots unset is returned.
            return pcsRes;
        }

        public Processings GetProcessings(int empId, int pcsId)
        {
            HashSet<int> bundlesFromFilter = new HashSet<int>();
            bundlesFromFilter.Add(pcsId);
            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, -1,
                empId, ProductionEntityType.All, false, bundlesFromFilter, true, sqlConnection);
            fbkTable.CheckTableDatas();
            View_Feedback_Man_Row fbkRow = fbkTable.GetFirst();
            // The workstation id for the shared overload is read from the first row.
            return GetProcessings(empId, fbkRow.WS_ID.ToInt32(), fbkTable, fbkRow);
        }

        public Processings GetProcessingsByMefIdWsId(int empId, int mefId, int wsId, int pdeTyp)
        {
            var fbkTable = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, mefId,
                wsId, empId, ProductionEntityType.All, false, true, sqlConnection);
            var fbkRow = fbkTable.GetFirst();
            // Unlike GetProcessings, the workstation id passed on is the caller's wsId, not one
            // read from the row.
            return GetProcessings(empId, wsId, fbkTable, fbkRow);
        }

    }
}
