using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Transactions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Part;
using NormeLin.Plm.NestBar;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using NormeLin.Plm.Assembly;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class FeedbackMobileRepository : BaseRepository
    {
        #region =[ GET WITH PARAMETERS ]================================================================================

        /// <summary>
        /// Retrieves parts associated with the specified part feedback ID.
        /// </summary>
        /// <param name="empId">The ID of the employee to search for parts.</param>
        /// <param name="mefId">The ID of the part feedback to search for associated parts.</param>
        /// <param name="wsId">The ID of the work center to search for associated parts.</param>
        ///
        /// <returns>A list of parts.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no parts are found with the specified part feedback ID.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the datas.</exception>
        public List<Part> GetPartsByMefIdWsId(int empId, int mefId, int wsId)
        {
            Part part;

            var parts = new List<Part>();

            var pFbks =
                View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, mefId, wsId, empId,
                    ProductionEntityType.Part, false, true, sqlConnection);

            // Profile and part ids are collected into sets so each distinct profile or part is
            // loaded once, even when several feedback rows share it.
            var profileIds = new HashSet<int>(pFbks.Select(fbk => fbk.PART_PRF_ID.ToInt32()).ToList());
            var allPartIds = new HashSet<int>(pFbks.Select(fbk => fbk.PART_PCE_ID.ToInt32()).ToList());
            
            // Master lookup is done once for all distinct part ids before the loop, instead of one
            // query per row.
            var masterParts = Part_Factory.AllMasterOrFinished(allPartIds, sqlConnection);
            
            var profiles = Profile_Factory.GetAllProfiles(profileIds, sqlConnection);

            // One Part is built per feedback row, so the same part can appear more than once if it
            // has several feedback rows.
            foreach (View_Feedback_Man_Row fbk in pFbks)
            {
                part = Mappers.FbkRowToPart(fbk, profiles);
                // IsMaster is only set for rows that carry both a part id and an assembly id;
                // other rows keep whatever value the mapper gave them.
                if(fbk.PART_PCE_ID.ToInt32()>0 && fbk.PART_ASS_ID.ToInt32()>0)
                {
                    part.IsMaster = masterParts.Contains(fbk.PART_PCE_ID.ToInt32());
                }

                part.EmpId = empId;
                part.WsId = wsId;
                // The company id is looked up once per row even though wsId is the same for every
                // row of this call.
                part.CpyId = GetWsCompanyId(part.WsId);
                part.WsName = fbk.WS_NAM.ToString();

                parts.Add(part);
            }

            return parts;
        }

        /// <summary>
        /// Retrieves bars associated with the specified bar feedback ID.
        /// </summary>
        /// <param name="empId">The ID of the employee to search for bars.</param>
        /// <param name="mefId">The ID of the bar feedback to search for associated bars.</param>
        /// <param name="wsId">The ID of the work center to search for associated bars.</param>
        ///
        /// <returns>A list of bars.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no bars are found with the specified bar feedback ID.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the datas.</exception>
        public List<Bar> GetBarsByMefIdWsId(int empId, int mefId, int wsId)
        {
            Bar bar;

            var bars = new List<Bar>();

            View_Feedback_Man_Table brFbks =
                View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, mefId, wsId, empId,
                    ProductionEntityType.Bar, false, true, sqlConnection);
            // Unlike the part lookup, an empty feedback table for bars is rejected here before any
            // profile is loaded.
            SP_TableExtension.CheckTableDatas(brFbks);

            var profileIds = new HashSet<int>(brFbks.Select(fbk => fbk.NESTING_PRF_ID.ToInt32()).ToList());

            var profils = Profile_Factory.GetAllProfiles(profileIds, sqlConnection);

            // One Bar is built per feedback row, each taking its profile from the set loaded
            // above.
            foreach (View_Feedback_Man_Row fbk in brFbks)
            {
                bar = Mappers.FbkRowToBar(fbk, profils);

                bar.EmpId = empId;
                bar.WsId = wsId;
                bar.WsName = fbk.WS_NAM.ToString();
                bar.CpyId = GetWsCompanyId(bar.WsId);

                bars.Add(bar);
            }

            return bars;
        }

        /// <summary>
        /// Retrieves a bundle associated with the specified bundle feedback ID.
        /// </summary>
        /// <param name="empId">The ID of the employee for the feedback search.</param>
        /// <param name="mefId">The ID of the bundle feedback to search for the bundle.</param>
        /// <param name="wsId">The ID of the work center to search for the bundle.</param>
        ///
        /// <returns>A bundle object.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no feedback is found for this bundle in this work center.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the feedback for the bundle.</exception>
        public List<Bundle> GetBundlesByMefIdWsId(int empId, int mefId, int wsId)
        {
            Bundle bundle;
            
            var bundles = new List<Bundle>();

            View_Feedback_Man_Table bdlFbk =
                View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, mefId, wsId, empId,
                    ProductionEntityType.Bundle, false, true, sqlConnection);
            
            // An empty result is rejected here, before GetFirst is called on the table.
            SP_TableExtension.CheckTableDatas(bdlFbk);
            // Only the first feedback row is mapped, so the returned list always holds exactly one
            // bundle; any further rows for the same feedback and workstation are ignored.
            bundle = Mappers.FbkRowToBundle(bdlFbk.GetFirst());

            bundle.EmpId = empId;
            bundle.WsId = wsId;
            bundle.CpyId = GetWsCompanyId(bundle.WsId);

            bundles.Add(bundle);

            return bundles;
        }

        /// <summary>
        /// Retrieves a list of assembly parts for the specified recipe (selectedAssembly).
        /// </summary>
        /// <param name="selectedAssembly">The ID of the selected assembly.</param>
        /// <param name="allAssemblies">(Optional) An AssemblyTable representing all assemblies.</param>
        ///
        /// <returns>A list of AssemblyPart objects.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no composition assembly is found for the selected assembly.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the composition assembly.</exception>
        public List<AssemblyPart> GetCompositionAssembly(int selectedAssembly, AssemblyTable allAssemblies = null)
        {
            var compositions = new List<AssemblyPart>();

            var ids = new HashSet<int>();

            List<AssemblyRow> rows = null;

            if (!ids.Contains(selectedAssembly))
            {
                ids.Add(selectedAssembly);
            }

            // When no table is passed, only the compositions of selectedAssembly are loaded;
            // passing a preloaded table lets a caller fetch once for several assemblies and avoid
            // one query per call.
            if (allAssemblies == null)
            {
                allAssemblies = new AssemblyTable((SP_DataTable)Assembly_Factory.GetCompositionAllAssemblies(ids, sqlConnection));
            }

            SP_TableExtension.CheckTableDatas(allAssemblies);
            // The filter keeps only rows whose parent assembly is selectedAssembly, so a
            // caller-supplied table may hold the compositions of many assemblies and be reused
            // across calls without refetching.
            rows = allAssemblies.Select(string.Format(CultureInfo.InvariantCulture,
                    "ASS_P_ASS_ID = {0}",
                    selectedAssembly))
                .ToList();

            if (rows != null)
            {
                foreach (AssemblyRow row in rows)
                {
                    AssemblyPart composition = Mappers.AssemblyRowToAssembly(row);
                    // The assembly id is set from the argument, tying every returned part to the
                    // assembly that was asked for.
                    composition.AssId = selectedAssembly;
                    compositions.Add(composition);
                }
            }

            return compositions;
        }

        /// <summary>
        /// Retrieves a list of bar parts for the specified bar.
        /// </summary>
        /// <param name="nestBarId">The ID of the bar.</param>
        /// <param name="barsParts">(Optional) A BarPartTable containing the bar parts. If not provided, the method retrieves the datas using NestBar_Factory.GetDetailsBars.</param>
        ///
        /// <returns>A list of BarParts objects.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no composition bar is found for the selected recipe.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the composition bar.</exception>
        public List<BarParts> GetCompositionBar(int nestBarId, BarPartTable barsParts = null)
        {
            var compositions = new List<BarParts>();

            var nestBarIds = new HashSet<int>();

            if (!nestBarIds.Contains(nestBarId))
            {
                nestBarIds.Add(nestBarId);
            }

            if (barsParts == null)
            {
                // When no table is passed, the details of this single bar are loaded.
                barsParts = new BarPartTable(
                    (SP_DataTable)NestBar_Factory.GetDetailsBars(nestBarIds, sqlConnection, false));
            }

            SP_TableExtension.CheckTableDatas(barsParts);

            // The filter keeps only the parts of nestBarId, so a preloaded table covering several
            // bars can be passed in and reused.
            List<BarPartRow> rows = barsParts.Select(
                    string.Format(CultureInfo.InvariantCulture, "NBA_NES_ID = {0}", nestBarId))
                .ToList();

            SP_TableExtension.CheckTableDatas(barsParts);

            foreach (BarPartRow row in rows)
            {
                BarParts composition = Mappers.BarPartRowToBarPart(row);
                // The bar id is set from the argument rather than read back from the row, so every
                // returned part carries the requested bar.
                composition.NessBarId = nestBarId;
                compositions.Add(composition);
            }

            return compositions;
        }

        /// <summary>
        /// Retrieves a list of bundle parts for the specified bundle and bundle order.
        /// </summary>
        /// <param name="nestBundleId">The ID of the bundle.</param>
        /// <param name="bundleBdlId">The ID of the bundle order.</param>
        /// <param name="bundlesParts">(Optional) A BundlePartTable containing the bundle parts. If not provided, the method retrieves the datas using NestBar_Factory.GetByNesbarForBundle.</param>
        ///
        /// <returns>A list of BundleParts objects.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no composition bundle is found in the selected recipe.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the composition bundle.</exception>
        public List<BundleParts> GetCompositionBundle(int nestBundleId, int bundleBdlId,
            BundlePartTable bundlesParts = null)
        {
            var compositions = new List<BundleParts>();

            var nessBarIds = new HashSet<int>();

            if (!nessBarIds.Contains(nestBundleId))
            {
                nessBarIds.Add(nestBundleId);
            }

            if (bundlesParts == null)
            {
                // When no table is passed, only the parts of this one nesting are loaded; a caller
                // working on several bundles can pass one preloaded table instead.
                bundlesParts = new BundlePartTable(
                    NestBar_Factory.GetByNesbarForBundle(nessBarIds, sqlConnection));
            }

            SP_TableExtension.CheckTableDatas(bundlesParts);

            // Rows are matched on both the nesting id and the bundle order, so one nesting that
            // feeds several bundle orders yields only the parts of bundleBdlId.
            foreach (BundlePartRow row in bundlesParts.Select(
                         string.Format(CultureInfo.InvariantCulture,
                             "NES_NES_ID = {0} AND NBA_BDO_ID = {1}",
                             nestBundleId, bundleBdlId)).ToList())
            {
                BundleParts composition = Mappers.BundlePartRowToBundlePart(row);
                // Bundle order and nesting id come from the arguments, which matched the filter,
                // so every returned part carries the requested pair.
                composition.BdlOrd = bundleBdlId;
                composition.NesId = nestBundleId;
                compositions.Add(composition);
            }

            return compositions;
        }

        #endregion

        #region =[ GET WORKSTATIONS ]===================================================================================

        /// <summary>
        /// Retrieves a list of workstations associated with the specified employee ID and part ID.
        /// </summary>
        /// <param name="empId">The ID of the employee.</param>
        /// <param name="pceId">The ID of the part.</param>
        ///
        /// <returns>A list of Workstation objects.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no workstation is attached to the part.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the workstations.</exception>
        public List<Workstation> GetWorkstationForPart(int empId, int pceId)
        {
            // The workstations come from the manual feedback view for this part; the employee
            // filters which rows are visible.
            View_Feedback_Man_Table wsPart =
                View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, empId, ProductionEntityType.Part,
                    pceId, false, false, sqlConnection);

            return GetWorkstationFromFeedbackTable(empId, wsPart);
        }

        /// <summary>
        /// Retrieves a list of workstations associated with the specified employee ID and drawing item ID.
        /// </summary>
        /// <param name="empId">The ID of the employee.</param>
        /// <param name="dwgId">The ID of the drawing item.</param>
        /// <param name="assId">The ID of the assembly.</param>
        ///
        /// <returns>A list of Workstation objects.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no workstation is attached to the assembly.</exception>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the workstations.</exception>
        public List<Workstation> GetWorkstationForDwgIdAssId(int empId, int dwgId, int assId)
        {
            // The assembly lookup goes through the same part feedback view, keyed by drawing item
            // and assembly instead of a part id.
            View_Feedback_Man_Table wsAssembly =
                View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, empId, ProductionEntityType.Part, dwgId, assId, false, false,
                    sqlConnection);

            return GetWorkstationFromFeedbackTable(empId, wsAssembly);
        }

        /// <summary>
        /// Retrieves a list of workstations associated with the specified employee ID and part ID or doesnt exist in this company.
        /// </summary>
        /// <param name="employeeId">The ID of the employee.</param>
        /// <param name="comName">The name of the company.</param>
        /// <param name="partName">The name of the part.</param>
        ///
        /// <returns>A list of Workstation objects.</returns>
        /// <exception cref="SpFeedbackMobileDataException">Thrown when an error occurs while retrieving the workstations.</exception>
        public List<Workstation> GetWinWorkstationForPart(int employeeId, string comName, string partName)
        {
            var workstations = new List<Workstation>();

            // One part name can match several parts, so the workstations of every match are
            // merged; a workstation shared by two matches appears once for each.
            foreach (Part_Row row in Part_Factory.GetByPceNamAndComId(comName, partName, null))
            {
                List<Workstation> workStations = new List<Workstation>();

                try
                {
                    // A part that raises the business exception, for example one with no attached
                    // workstation, adds nothing; data exceptions still propagate and abort the
                    // whole search.
                    workStations = GetWorkstationForPart(employeeId, row.PCE_ID.ToInt32());
                }
                catch (SpFeedbackMobileBusinessException)
                {
                    // On ignore les pièces pour lesquelles certaines données sont manquantes
                }

                workstations.AddRange(workStations);
            }

            return workstations;
        }

        #endregion

        #region =[ CREATE LIST ]========================================================================================

        /// <summary>
        /// Retrieves a list of parts based on the specified employee ID, work station ID, and part ID.
        /// </summary>
        /// <param name="employeeId">The ID of the employee.</param>
        /// <param name="wsId">The ID of the work station.</param>
        /// <param name="pceId">The ID of the part.</param>
        ///
        /// <returns>A list of Part objects representing the processed feedback datas.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no part of production is associated with the work station or the part name is not part of this company</exception>
        public List<Part> GetProcessingsForWorkstationAndPart(int employeeId, int wsId, int pceId)
        {
            // The table is checked before building the list, so an empty result raises the
            // business exception instead of returning an empty list.
            View_Feedback_Man_Table feedbackMans = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, wsId,
                employeeId,
                ProductionEntityType.Part, pceId, -1, -1, true, false, sqlConnection);

            SP_TableExtension.CheckTableDatas(feedbackMans);
            return CreatePartList(employeeId, wsId, feedbackMans);
        }

        /// <summary>
        /// Retrieves a list of parts based on the specified employee ID, work station ID, drawing ID, and assembly ID.
        /// </summary>
        /// <param name="employeeId">The ID of the employee.</param>
        /// <param name="wsId">The ID of the work station.</param>
        /// <param name="dwgId">The ID of the drawing.</param>
        /// <param name="assId">The ID of the assembly.</param>
        ///
        /// <returns>A list of Part objects representing the processed feedbacks datas.</returns>
        /// <exception cref="SpFeedbackMobileBusinessException">Thrown when no part of production is associated with the work station.</exception>
        public List<Part> GetProcessingsForWorkstationByDwgIdAndAssId(int employeeId, int wsId, int dwgId, int assId)
        {
            // Same as the part lookup, but rows are chosen by drawing and assembly; an empty
            // result raises the business exception.
            View_Feedback_Man_Table feedbackMans = View_Feedback_Man_Factory.GetForFormFeedbackManual(-1, wsId,
                employeeId,
                ProductionEntityType.Part,
                dwgId, assId, true, false, sqlConnection);
            
            SP_TableExtension.CheckTableDatas(feedbackMans);
            return CreatePartList(employeeId, wsId, feedbackMans);
        }

        #endregion
    }
}
