/*
 * Builds and runs one SQL batch that lists a company's nesting bars with their piece rows, plus
 * active pieces that were not sent to nesting. A common table expression first collects the bar
 * ids that pass the filters, using either the caller's MEF id list or the status, client, company,
 * profile and virtual filters, and unions them with the company's bars from the general bar
 * statistics. The main select joins those ids back to bar, piece, MEF and statistics data. When
 * requested, a second select adds plan marks and site names. The result is keyed on the composed
 * npcl_num string.
 */
namespace NormeLin.Plm.Fabjob
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Enums;
    using NormeLin.Base.Project;
    using ZalneBex.Enums;

    public static partial class Fabjob_Factory
    {
        public static Fabjob_Table GetFabJobWithInfoNesting(int cpyId, string virtualFilter, int prfId, int comId, int cliId, int nestSta,
            bool withProjectsList, bool withNestingsList, bool withPlanInfo, MefArchiveStatusFilter mefStateFilter = MefArchiveStatusFilter.Undefined,
            MefStatusFilter[] mefStatusFilters = null, IEnumerable<int> mefIdList = null, bool onlyStockError = false)
        {
            SP_DataTable dt = null;
            string request = "";
            request +=
                $"with optimBarDim {Environment.NewLine}" +
                $"as {Environment.NewLine} " +
                $"( {Environment.NewLine}" +
                $"select distinct nb {Environment.NewLine}";

            if (mefIdList == null)
            {
                request +=
                    $"from no_nestingStat with (nolock) inner join nestingBar with (nolock) on nb_id = nst_nbof {Environment.NewLine}" +
                    $"inner join nestingPcList with (nolock) on npcl_nb = nb_id {Environment.NewLine}";
                // This line follows the nestingPcList join, so the status test becomes part of
                // that join's ON clause.
                if (nestSta > 0)
                    request +=
                        $"and nb_statut = @estSta {Environment.NewLine}";
                // F_PIC and project are joined only when a client, company or profile filter, or a
                // virtual filter with the not-MEF marker, needs their columns.
                if (cliId > 0 || comId > 0 || prfId > 0 || (virtualFilter != null && virtualFilter.Contains(" not MEF, ")))
                {
                    request +=
                        $"inner join F_PIC with (nolock) on PIC_ID =  NPCL_PIECE {Environment.NewLine}" +
                        $"inner join project with (nolock) on PIC_PROJET = PROJECT_ID {Environment.NewLine}";
                }
                request +=
                    $"where 1=1{Environment.NewLine}" +
                    $"and npcl_cpy = {cpyId} {Environment.NewLine}";
                // A status list takes precedence over the archive status, which is used only when
                // no list is given and it is set; with neither, no MEF state condition is added.
                if (mefStatusFilters.IsNull() && mefStateFilter != MefArchiveStatusFilter.Undefined)
                    request += $"and npcl_mefstate = {mefStateFilter.NewMefStateConditionFromArchiveStatus()} {Environment.NewLine}";
                else if (!mefStatusFilters.IsNull())
                    request += $" and npcl_mefstate in {mefStatusFilters.ToStringClause()} " + Environment.NewLine;

                if (cliId > 0) request += $" and project_client={cliId}";
                if (comId > 0) request += $" and project_company={comId}";
                if (prfId > 0) request += $" and pic_prf_id={prfId}";
                if (nestSta >= 0)
                    request +=
                        $" and (npcl_mef_id in (select mef_id from mef where mef_sta = {nestSta})){Environment.NewLine}";
                // The virtual filter is raw SQL appended after the other conditions, so it must
                // begin with its own connector such as and.
                if (virtualFilter != null) request += virtualFilter;
            }
            else
            {
                // With a MEF id list, piece rows are picked only by membership in @mefidlist, and
                // no company or status filter of the first branch applies.
                request +=
                    $"from nestingPcList with (nolock) where npcl_mef_id in (select * from @mefidlist) {Environment.NewLine}";
            }

            // This branch adds the company's bars from the general statistics even without
            // matching piece filters, restricted only by bar status.
            request += Environment.NewLine +
                $"union{Environment.NewLine}" +
                $"select distinct nb {Environment.NewLine}" +
                $"from general_stat_bar with (nolock) inner join nestingBar with (nolock) on nb_id = gsb_nbof {Environment.NewLine}" +
                $"where 1=1{Environment.NewLine}" +
                $"and gsb_cpy = {cpyId} {Environment.NewLine}";

            if (nestSta > 0)
            {
                request +=
                    $"and nb_statut = @estSta {Environment.NewLine}";
            }

            request +=
                $") {Environment.NewLine}";

            // npcl_num is the bar id text from str with double spaces removed, then a tab and a
            // three-digit row number within the same nst_num ordered by npcl_num. For example, the
            // seventh piece gives right('000'+'7',3) = 007.
            request +=
                $"select gsb_dimstr_mvt, nb_id , replace(str(nb_id),'  ','') + case when npcl_id_bar is null then '' else char(9) + right('000'+cast(ROW_NUMBER () OVER ( partition by nst_num  ORDER BY npcl_num ASC) as varchar),3) end as npcl_num , nst_Num , " +
                $"mef_id, nb_quantity, nb_beton, sta_libelle, nb_longueur, npcl_datemodif, nst_WasteLength {Environment.NewLine}";
            // The two orphan selects add active unnested pieces. One gives a row per lot with the
            // lot as mef_id. The other gives a summary row per dimension, ocn and oc, with mef_id
            // -1, the lowest lot and the latest date. Zeros and -1 fill the bar columns.
            request +=
                $"from no_nestingStat with (nolock) {Environment.NewLine}" +
                $"inner join statut on nb_statut = sta_id {Environment.NewLine}" +
                $"inner join nestingBar with (nolock) on nb_id = nst_nbof {Environment.NewLine}" +
                $"left join nestingPcList with (nolock) on npcl_nb = nb_id {Environment.NewLine}" +
                $"inner join mef with (nolock) on mef_id = npcl_mef_id {Environment.NewLine}" +
                $"inner join general_stat_bar with (nolock) on gsb_nbof = nb_id {Environment.NewLine}" +
                $"inner join optimBarDim on general_stat_bar.gsb_nbof = optimBarDim.nb {Environment.NewLine}" +
                $"union {Environment.NewLine}" +
                $"select npl_orphandim as gsb_dimstr_mvt , npl_ocn as nb_id , right('000'+cast(npl_lot as varchar),3) as npcl_num , npl_oc as nst_Num , {Environment.NewLine}" +
                $"npl_lot as mef_id, 0 as nb_quantity, 0 as nb_beton, -1 as sta_libelle, 0 as nb_longueur, npl_ocdate as npcl_datemodif, 0 as nst_WasteLength{Environment.NewLine}" +
                $"from oc_not2nest_pieces {Environment.NewLine}" +
                $"where npl_actif = 1{Environment.NewLine}" +
                $"union {Environment.NewLine}" +
                $"select npl_orphandim as gsb_dimstr_mvt , npl_ocn as nb_id , right('000'+cast(MIN(npl_lot) as varchar),3) as npcl_num , npl_oc as nst_Num , {Environment.NewLine}" +
                $"-1 as mef_id, 0 as nb_quantity, 0 as nb_beton, -1 as sta_libelle, 0 as nb_longueur, MAX(npl_ocdate) as npcl_datemodif, 0 as nst_WasteLength{Environment.NewLine}" +
                $"from oc_not2nest_pieces {Environment.NewLine}" +
                $"where npl_actif = 1{Environment.NewLine}" +
                $"group by npl_orphandim , npl_ocn  , npl_oc {Environment.NewLine}" +
                $"order by gsb_dimstr_mvt {Environment.NewLine}";

            if (withProjectsList)
            {
                request +=
                    $"select nb_id, npcl_num, PIC_MARQUEPLAN {Environment.NewLine}" +
                    $", project_ChantierName {Environment.NewLine}";

                request +=
                    $"from general_stat_bar with (nolock) inner join nestingBar with (nolock) on nb_id = gsb_nbof {Environment.NewLine}" +
                    $"left join fabNomenclatureStat with (nolock) on  gsb_id = fons_gsbof {Environment.NewLine}";
                
                request +=
                    $"left join nestingPcList with (nolock) on npcl_nb = nb_id {Environment.NewLine}" +
                    $"left join fabStat with (nolock) on fonss_id = fons_statut {Environment.NewLine}" +
                    $"left join statut with (nolock) on sta_id = fonss_statut {Environment.NewLine}" +
                    $"left join f_pic with (nolock) on fons_piece = pic_id {Environment.NewLine}" +
                    $"left join project with (nolock) on project_id = pic_projet" + Environment.NewLine +
                    $"where gsb_cpy = {cpyId} {Environment.NewLine}";
            // Active orphan pieces of Platmat projects in this company instance are added when
            // their new plan mark differs from pic_cpt. Their number is 000, a tab, then the row
            // number per ocn plus the running minimum gsb_id, so row 2 with a minimum of 40 gives
            // 042.
            request += $"union all{Environment.NewLine}" +
               $"select npl_ocn  as nb_id, right('000'+cast(0 as varchar),3) + CHAR(9) + right('000'+cast(ROW_NUMBER () OVER ( partition by npl_ocn   ORDER BY pic_cpt ASC) + MIN(gsb_id) OVER ( partition by npl_ocn   ORDER BY pic_cpt ASC) as varchar),3) as npcl_num {Environment.NewLine}" +
                $", PIC_MARQUEPLAN  , project_ChantierName  " + Environment.NewLine +
                $"from oc_not2nest_pieces left join F_PIC on pic_marqueplan = npl_marque and pic_pro_code = npl_pro_Code {Environment.NewLine}" +
                $"left join nestingbar on nb_id = npl_ocn {Environment.NewLine}" +
                $"left join project on project_code = pic_pro_code {Environment.NewLine}" +
                $"inner join general_stat_bar on gsb_nbOf = nb_id {Environment.NewLine}" +
                $"where project_crossing = {(int)ProjectNature.Platmat} {Environment.NewLine}" +
                $"and npl_actif = 1{Environment.NewLine}" +
                $"and npl_newmqplan != cast(pic_cpt as varchar) {Environment.NewLine}" +
                $"and project_cpyinstance = {cpyId}{Environment.NewLine}" ;

            // This condition and the next are appended to the WHERE of the orphan select that ends
            // the union, and only when the project list is requested.
            if (onlyStockError)
            {
                request +=
                    $" and nst_WasteLengthIsSuperiorToStatusDesired = 1{Environment.NewLine}";
            }
            request +=
                Environment.NewLine +
                $"and nb_id not in (select distinct Fjson_nb_id from Fjson_nesting_placed_in_mef with (nolock)) {Environment.NewLine}";
            }
            var vCmd = ConnexionManager.Default.GetCommand(request);
            vCmd.CommandTimeout = 300;
            // Parameters are bound under the same tests that put their names into the SQL text; a
            // positive nestSta without @estSta bound would leave the variable undeclared.
            if (nestSta > 0)
            {
                ConnexionManager.Default.AddIntParameter(vCmd, "@estSta", nestSta);
            }
            // The ids go in as a list parameter that the first branch reads with select * from
            // @mefidlist.
            if (mefIdList != null)
            {
                ConnexionManager.PlmMain.AddIntListParameter(vCmd, "@mefidlist", mefIdList);
            }
            // dt is filled through the ref argument before being wrapped.
            var vDa = ConnexionManager.Default.GetSPTableEtDataAdapter(vCmd, ref dt);
            Fabjob_Table vResult = new Fabjob_Table(dt);
            vResult.SetPrimaryKey("npcl_num");
            return vResult;
        }
    }
}
