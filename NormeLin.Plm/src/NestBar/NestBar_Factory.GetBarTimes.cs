/*
 * Reads bar records and related nesting data from the PlmMain database and returns each result set
 * as a DataTable. Each method builds a SQL text, binds its values through ConnexionManager.PlmMain
 * parameter helpers, and fills an SP_DataTable through GetSPTableEtDataAdapter; GetBarByGuid
 * instead calls a stored procedure through GetSP. GetPartSsBar, GetByMefIdAndWsIds and
 * GetByPlateNesIds keep the adapter they get back in the shared dataAdapter field, and
 * GetBarByGuid passes that same field by ref, so whichever of these ran last decides what the
 * field holds.
 */
using NormeLin.Plm.Production;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using System.Linq;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {

        /// <summary>
        /// Returns every bar linked to the given mef through SP_NESTMEFS_TO_BARS, with its
        /// production status, supply, support manager, serial printing, machine, company export and
        /// times columns, ordered by bar_num_nest.
        /// </summary>
        public static DataTable GetBarTimes(int mefId)
        {

            #region Affichage

            string rq = "";
            // The NestBarTable.*, ProdStatusTable.*, ProdRatTable.* and NestSTimesTable.*
            // wildcards bring every column of those tables, so a column added to one of them
            // changes the shape of the returned table.
            rq += "SELECT NestBarTable.*, ProdStatusTable.*, ProdRatTable.*,CompExpTable.comp_exp_label,MachTable.mach_num,MachTable.mach_label,NestSTimesTable.*,SupportMgTable.sem_name,SupportMgTable.sem_remote_id,SupportMgTable.sem_active,SupportMgTable.sem_url,SupportMgTable.sem_display_name,SupportMgTable.sem_login,SupportMgTable.sem_password,SupportMgTable.sem_ws_confirm,SupportMgTable.sem_id,SupportMgTable.sem_manager,SerialisePrintingTable.Sepp_Name" + Environment.NewLine;
            rq += " FROM SP_NestBar AS NestBarTable" + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_ProductionStatus AS ProdStatusTable ON NestBarTable.bar_prod_status_ref = ProdStatusTable.prod_status_ref " + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_NestRAppro AS ProdRatTable ON NestBarTable.part_rappro_id = ProdRatTable.nes_rappro_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_NestSerialisePrinting AS SerialisePrintingTable ON NestBarTable.sepp_id = SerialisePrintingTable.Sepp_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_NestSupportMg AS SupportMgTable ON NestBarTable.sem_id = SupportMgTable.sem_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN NS_NestMefsBcTable ON NS_NestMefsBcTable.mefbc_id = NestBarTable.mefbc_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_CompaniesExportTable AS CompExpTable ON NS_NestMefsBcTable.comp_exp_ref = CompExpTable.comp_exp_ref" + Environment.NewLine;
            rq += " LEFT OUTER JOIN MachineTable AS MachTable ON NestBarTable.mach_id = MachTable.mach_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN SP_NestBarBZS AS NestBZS ON NestBarTable.BZS_guid = NestBZS.bzs_guid" + Environment.NewLine;
            // Although this is a left join, the WHERE on NestMefBarTable.mef_id later drops bars
            // that have no link row, so only bars attached to the mef come back.
            rq += " LEFT OUTER JOIN SP_NESTMEFS_TO_BARS AS NestMefBarTable ON NestMefBarTable.bar_id = NestBarTable.bar_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN NS_NestMefsTable ON NestMefBarTable.mef_id = NS_NestMefsTable.mef_id" + Environment.NewLine;
            rq += " LEFT OUTER JOIN WorkShopTable ON NS_NestMefsTable.ws_id = WorkShopTable.ws_id" + Environment.NewLine;
            // Times are matched on bar_label rather than an id, so two SP_NestSTimes rows with the
            // same NST_BarLabel give the bar two result rows.
            rq += " LEFT OUTER JOIN SP_NestSTimes AS NestSTimesTable ON NestBarTable.bar_label = NestSTimesTable.NST_BarLabel" + Environment.NewLine;


            SP_DataTable dt = new SP_DataTable();


            //pour affichage de l'entrep effectif officiel from Debit f (même si non actif)
            rq += " LEFT OUTER JOIN SP_CompaniesExportTable as CompExpTable_Eff ON NestBarTable.comp_exp_ref_Eff = CompExpTable_Eff.comp_exp_ref" + Environment.NewLine;


            // The effective-company join above must stay ahead of this WHERE; appending a join
            // after it would produce invalid SQL.
            rq += " Where NestMefBarTable.mef_id = @xxx" + Environment.NewLine;
            rq += " order by NestBarTable.bar_num_nest" + Environment.NewLine;



            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            ConnexionManager.PlmMain.AddParameter(cmd, "@xxx", DbType.Int32, mefId);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false, false);

            #endregion
            return dt;
        }

        /// <summary>
        /// Returns only bar_id and bar_label for the given id; an unknown id gives an empty table.
        /// </summary>
        public static DataTable GetBarInfosByBarId(int barId)
        {
            #region Affichage

            string rq = "";
            rq += " SELECT bar_id, bar_label FROM SP_NestBar  WHERE bar_id = @barId" + Environment.NewLine;


            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@barId", barId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            #endregion
            return dt;
        }

        public static NestBar_Table GetBarByGuid(string barGuid)
        {
            string sp = "[SPC_NestBar@LoadBybarGuid]";
            // The cast fails with InvalidCastException if GetSP returns a DataTable that is not an
            // SP_DataTable.
            SP_DataTable dt = (SP_DataTable)ConnexionManager.PlmMain.GetSP(ref dataAdapter, sp, "bar_guid", barGuid);
            return new NestBar_Table(dt);
        }

        /// <summary>
        /// Returns the bar with the given guid plus the label, ids, reference, busy flag and
        /// workshop-human columns of its finishing. The left join keeps a bar that has no
        /// finishing, with those columns null.
        /// </summary>
        public static DataTable GetBarInfosForBarGuid(string barGuid)
        {
            #region Affichage

            string rq = "";
            rq += " select SP_NestBar.*,SP_NestPartFinitions.fin_label,SP_NestPartFinitions.part_fin_id,SP_NestPartFinitions.part_fin_guid,SP_NestPartFinitions.part_fin_ref, SP_NestPartFinitions.part_fin_busy,SP_NestPartFinitions.part_fin_ws_human from SP_NestBar" + Environment.NewLine;
            rq += " left outer join SP_NestPartFinitions ON SP_NestBar.part_fin_guid=SP_NestPartFinitions.part_fin_guid" + Environment.NewLine;
            rq += " where SP_NestBar.bar_guid = @bar_guid";


            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@bar_guid", barGuid);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            #endregion
            return dt;
        }

        /// <summary>
        /// Returns the bars of a nesting order, with their finishing columns. The default barIdt of
        /// -1 means no bar_idt filter. For example, barIdt 0 returns only bars with bar_idt = 0,
        /// while -1 returns every bar of the order.
        /// </summary>
        public static DataTable GetBarInfosForBarNesBon(int nesBon, int barIdt = -1)
        {

            #region Affichage

            string rq = "";
            rq += " select SP_NestBar.*,SP_NestPartFinitions.fin_label,SP_NestPartFinitions.part_fin_id,SP_NestPartFinitions.part_fin_guid,SP_NestPartFinitions.part_fin_ref from SP_NestBar" + Environment.NewLine;
            rq += " left outer join SP_NestPartFinitions ON SP_NestBar.part_fin_guid=SP_NestPartFinitions.part_fin_guid" + Environment.NewLine;
            rq += " where SP_NestBar.bar_nes_bon = @bar_nes_bon";
            if (barIdt >= 0)
            {
                // The clause and its parameter are both guarded by the same barIdt >= 0 test, so
                // @barIdt is bound exactly when the SQL refers to it.
                rq += " and SP_NestBar.bar_idt = @barIdt";
            }

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@bar_nes_bon", nesBon);
            if (barIdt >= 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@barIdt", barIdt);
            }
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            #endregion
            return dt;
        }

        /// <summary>
        /// Returns the identity rows linked to the bar's details, matched on both per_pmkork and
        /// pmkork, along with location, program, package and initial-dimension columns from
        /// Nest_Debit.
        /// </summary>
        public static DataTable GetBarDetailsInfosForBarGuid(string barGuid)
        {
            #region Affichage

            string rq = "";
            rq += " select NEST_DTIDENTY.*, Nest_Debit.local, Nest_Debit.local2, Nest_Debit.neBd_cleref,Nest_Debit.nebd_tole, Nest_Debit.nebd_metrage,  Nest_Debit.nebd_num_prog, Nest_Debit.nebd_colis, Nest_Debit.nebd_gx_ini, Nest_Debit.nebd_ge_ini  from NEST_DTIdent as NEST_DTIDENTY" + Environment.NewLine;
            // Left joins keep an identity row whose NEST_DT or Nest_Debit record is missing, with
            // the debit columns null. The inner join to SP_NestBarDetails limits the result to
            // identities of this bar.
            rq += " left join NEST_DT AS NEST_DT_N on NEST_DT_N.elem= NEST_DTIDENTY.elem" + Environment.NewLine;
            rq += " left join Nest_Debit on NEST_DT_N.doss= Nest_Debit.doss and NEST_DT_N.elem= Nest_Debit.elem" + Environment.NewLine;
            rq += " join SP_NestBarDetails on (SP_NestBarDetails.per_pmkork = NEST_DTIDENTY.per_pmkork and SP_NestBarDetails.pmkork = NEST_DTIDENTY.pmkork)" + Environment.NewLine;
            rq += " where SP_NestBarDetails.bar_guid = @bar_guid";


            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@bar_guid", barGuid);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);

            #endregion
            return dt;
        }

        /// <summary>
        /// Returns the bars of the mef that have bar_ss = 1, along with an extra temp_mef_id column
        /// that is always NULL here.
        /// </summary>
        public static DataTable GetPartSsBar(int mefId)
        {
            #region Affichage

            string rq = "";
            rq += "select NestBarTable.mef_id, NestBarTable.part_fin_guid, NestBarTable.bar_guid, NestBarTable.bar_label, NestBarTable.part_base_ref, NestBarTable.part_pdr_pro , NestBarTable.part_lg_nes, NestBarTable.part_lar_nes, NestBarTable.part_parts_mgt_remote_id, NestBarTable.bar_ratio,['temp_mef_id'] = NULL" + Environment.NewLine;
            rq += "from SP_NestBar as NestBarTable" + Environment.NewLine;
            rq += "where NestBarTable.mef_id = @mef_id" + Environment.NewLine;
            rq += "and NestBarTable.bar_ss = 1" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cmd, "@mef_id", DbType.Int32, mefId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false);
            // Setting the primary key lets callers use Rows.Find with a bar_guid. It throws if two
            // returned bars share a guid or one has a null guid.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["bar_guid"] };
            #endregion
            return dt;
        }

        /// <summary>
        /// Returns distinct SS guid, support manager, human and workshop rows for the mef, with
        /// optional workshop and nesting id filters.
        /// </summary>
        public static DataTable GetByMefIdAndWsIds(int mefId, List<int> wsIds, List<int> nesIds)
        {
            #region Affichage

            string rq = "";
            rq += "select distinct ss.bar_ss_guid, sem.sem_id, sem_human, bar.bar_ss, ws.ws_id" + Environment.NewLine;
            rq += "from NS_NestMefsTable as mef" + Environment.NewLine;
            rq += "inner join SP_NestMefsSS as ss on mef.mef_id = ss.mef_id" + Environment.NewLine;
            rq += "inner join SP_NestBarSS as bar on bar.bar_ss_guid = ss.bar_ss_guid" + Environment.NewLine;
            rq += "inner join SP_NestBarSSWS as bss on bar.bar_ss_guid = bss.bar_ss_guid" + Environment.NewLine;
            rq += "inner join WorkShopTable as ws on ws.ws_guid = bss.ws_guid" + Environment.NewLine;
            rq += "inner join SP_NestSupportMg as sem on ws.sem_id = sem.sem_id" + Environment.NewLine;
            // The subquery selects b.mef_id while also filtering b.mef_id = @mef_id, so it yields
            // either mefId itself or nothing. Rows come back only if the mef has at least one bar
            // whose SP_NestBarSS row has bar_ss = 2.
            rq += "where ss.mef_id in (" + Environment.NewLine;
            rq += "select b.mef_id from SP_NestMefsTBar as b" + Environment.NewLine;
            rq += "inner join SP_NestBar as bar on b.bar_id = bar.bar_id" + Environment.NewLine;
            rq += "inner join SP_NestBarSS as bs on bar.bar_ss_guid = bs.bar_ss_guid and bs.bar_ss = @bar_ss" + Environment.NewLine;
            rq += "where b.mef_id = @mef_id)" + Environment.NewLine;
            // These filters are appended after the subquery's closing parenthesis, so they
            // restrict the outer query. A null or empty list adds no filter. For example, wsIds
            // [3, 7] adds "and ws.ws_id in (3,7)".
            if (wsIds != null && wsIds.Count > 0)
            {
                rq += String.Format("and ws.ws_id in ({0})", string.Join(",", wsIds)) + Environment.NewLine;
            }
            if (nesIds != null && nesIds.Count > 0)
            {
                rq += String.Format("and ss.bar_nes_id in ({0})", string.Join(",", nesIds)) + Environment.NewLine;
            }
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);

            // The 2 bound here is the bar_ss value the subquery requires.
            ConnexionManager.PlmMain.AddParameter(cmd, "@bar_ss", DbType.Int32, 2);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mef_id", DbType.Int32, mefId);
            SP_DataTable dt = null;
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false);

            #endregion
            return dt;
        }

        /// <summary>
        /// Returns SS guid and support-manager human pairs for the mefs whose bar_nes_id is in the
        /// given list.
        /// </summary>
        public static DataTable GetByPlateNesIds(List<int> nestingIdList)
        {
            #region Affichage

            string rq = "";
            // The ids are first copied into a table variable so the joins below read them as
            // ordinary rows. This requires that @bar_nes, bound by AddIntListParameter, can be
            // selected from as a table.
            rq += "declare @bar_nes_id table(" + Environment.NewLine;
            rq += "bar_nes_id int" + Environment.NewLine;
            rq += ")" + Environment.NewLine;

            rq += "insert into @bar_nes_id" + Environment.NewLine;
            rq += "select * from @bar_nes" + Environment.NewLine;

            // There is no DISTINCT, so an id repeated in the list, or an SS guid reachable through
            // several workshops, gives repeated rows.
            rq += "select ss.bar_ss_guid, sem_human" + Environment.NewLine;
            rq += "from @bar_nes_id as tmp" + Environment.NewLine;
            rq += "inner join NS_NestMefsTable as mef on tmp.bar_nes_id = mef.bar_nes_id" + Environment.NewLine;
            rq += "inner join SP_NestMefsSS as ss on mef.mef_id = ss.mef_id" + Environment.NewLine;
            rq += "inner join SP_NestBarSSWS as bs on bs.bar_ss_guid = ss.bar_ss_guid " + Environment.NewLine;
            rq += "inner join WorkShopTable as ws on bs.ws_guid = ws.ws_guid " + Environment.NewLine;
            rq += "inner join SP_NestSupportMg as sem on ws.sem_id = sem.sem_id" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(rq);
            SP_DataTable dt = null;
            ConnexionManager.PlmMain.AddParameter(cmd, "@bar_ss", DbType.Int32, 2);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@bar_nes", nestingIdList);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt, false);
            #endregion
            return dt;
        }
    }
}
