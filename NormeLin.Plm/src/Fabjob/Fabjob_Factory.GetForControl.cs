/*
 * Builds parameterized SQL queries against the fab_job table and wraps the resulting rows in a
 * Fabjob_Table. GetForControl selects rows by a single destination id. GetByCpyIdForSimul
 * assembles a UNION of seven SELECTs, each reaching fab_job rows through a different chain of
 * joins, with an optional company filter on some branches. Both methods create the command through
 * ConnexionManager.Default, add integer parameters through ConnexionManager.PlmMain, and let
 * GetSPTableEtDataAdapter fill a table passed by ref. The adapter returned by that call is kept in
 * the static dbDataAdapter member, so each call replaces the one stored by the previous call.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using ValvoNia;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        /// <summary>
        /// Returns the fab_job rows whose mef_id_dest equals mefId. There is no actif filter here,
        /// so inactive rows are returned as well.
        /// </summary>
        public static Fabjob_Table GetForControl(int mefId)
        {
            string lCommand = "";

            lCommand = "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job]";
            lCommand += Environment.NewLine;
            lCommand += " where fab_job.mef_id_dest = @fabIdChild;";

            DbCommand lCom;
            lCom = ConnexionManager.Default.GetCommand(lCommand);
            // The SQL text uses the placeholder @fabIdChild, which receives mefId; the name passed
            // here must match the one in the text.
            ConnexionManager.PlmMain.AddIntParameter(lCom, "@fabIdChild", mefId);
            SP_DataTable dt = null;
            // dt starts as null and is filled through the ref argument; the returned adapter
            // overwrites the static dbDataAdapter member.
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(lCom, ref dt);
            return new Fabjob_Table(dt);

        }

        /// <summary>
        /// Collects active fab_job rows from several join paths. UNION merges them, so a row found
        /// by more than one branch appears once, and the whole result is sorted by mef_id_orig.
        /// When cpyId is 0 or negative, the company filters are left out. currentMefId is used only
        /// by the sixth branch.
        /// </summary>
        public static Fabjob_Table GetByCpyIdForSimul(int cpyId, int currentMefId)
        {
            string lCommand = "";
            // The SQL variable @cpyId is declared only when cpyId is positive. Every later
            // reference to it is appended under the same test, so the batch never refers to an
            // undeclared variable.
            if (cpyId > 0)
                lCommand += "declare @cpyId int = @prmCpyId;" + Environment.NewLine;

            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job]";
            lCommand += Environment.NewLine;
            
            // First branch: reaches jobs through their donor item in mrp_end_fini_item.
            lCommand += "		inner join [mrp_end_fini_item] on [mrp_end_fini_item].[mei_id] = [fab_job].mei_id_donor";
			lCommand += Environment.NewLine;

            // This is a left join, so items without a cadlist row are kept, and c.cadlist_origin
            // is then null and passes the test below.
            lCommand += " 	left join cadlist c on [mrp_end_fini_item].[cadlist_id] = c.cadlist_id";
            lCommand += Environment.NewLine;
			// Matches the item's n_frm against the list's client code and node joined by a dot;
			// for example, cli_cod 'A' and lis_nod '12' match an n_frm of 'A.12'.
			lCommand += "		inner join v_plm_liste l on [mrp_end_fini_item].n_frm = l.cli_cod + '.' + l.lis_nod";
			lCommand += Environment.NewLine;
			lCommand += "		inner join cli on l.cli_ide_ctrliste = cli.cli_cod";
			lCommand += Environment.NewLine;
			
            lCommand += " WHERE fab_job.actif = 1";
			
					// Keeps only items whose mef_id is 0 or null and that have no original
					// cadlist.
					lCommand += Environment.NewLine + @" and ( (mrp_end_fini_item.mef_id = 0 or mrp_end_fini_item.mef_id is null) ) ";
					lCommand += Environment.NewLine + "   and (mrp_end_fini_item.cadlist_id_orig is null)	";
                    lCommand += Environment.NewLine + "   and (c.cadlist_origin is null)	";
			
			
			if (cpyId>0)
			lCommand += Environment.NewLine + " AND cli.cli_cod = @cpyId	 "; 
			
            

            
            lCommand += Environment.NewLine;

            lCommand += " union";
            lCommand += Environment.NewLine;

            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job]";
            lCommand += Environment.NewLine;
            // Second branch: reaches jobs whose destination id appears in plm_materials_empl, with
            // the company taken from that table's cpyId.
            lCommand += "		inner join [plm_materials_empl] on [plm_materials_empl].[mefId] = [fab_job].mef_id_dest";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join cli on plm_materials_empl.cpyId = cli.cli_cod";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fab_job.actif = 1";

            // isnull treats a null mefA as 0, so rows pass when mefA is null or 0.
            lCommand += Environment.NewLine + @" and (isnull(mefA,0) = 0) ";

            if (cpyId>0)
            lCommand += Environment.NewLine + " AND cli.cli_cod = @cpyId	 "; 
			
			
            lCommand += Environment.NewLine;

            lCommand += " union";

            lCommand += Environment.NewLine + "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job]";
            lCommand += Environment.NewLine;

            // Third branch: like the second, but matches the job's origin id against
            // plm_materials_employes.
            lCommand += "		inner join [plm_materials_employes] on [plm_materials_employes].[mefId] = [fab_job].mef_id_orig";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join cli on plm_materials_employes.cpyId = cli.cli_cod";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fab_job.actif = 1";

            lCommand += Environment.NewLine + @" and (isnull(mefA,0) = 0) ";

            if (cpyId>0)
            lCommand += Environment.NewLine + " AND cli.cli_cod = @cpyId	 "; 
			
			

            lCommand += Environment.NewLine;

            lCommand += " union";
            lCommand += Environment.NewLine;


            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job] ";
            lCommand += Environment.NewLine;

            // Fourth branch: reaches jobs through end_fimat by donor id. No company filter is
            // appended here, so this branch returns rows whatever cpyId is.
            lCommand += "		inner join [end_fimat] on [end_fimat].[mef_id] = [fab_job].mef_id_donor";
            lCommand += Environment.NewLine;
            lCommand += "  inner join cadlist on cadlist.cadlist_id = [end_fimat].cadlist_id";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join cli on cadlist.cadlist_cod = cli.cli_cod";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fab_job.actif = 1";
            lCommand += Environment.NewLine + @" and (isnull(mefA,0) = 0) ";

            lCommand += Environment.NewLine;

            lCommand += " union ";
            lCommand += Environment.NewLine;


            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job] ";
            lCommand += Environment.NewLine;
            // Fifth branch: a job whose origin equals the donor of another active job whose
            // destination is listed in plm_materials_empl. It also has no company filter.
            lCommand += "  INNER JOIN [fab_job] fj2 ON [fab_job].[mef_id_orig] = fj2.[mef_id_donor] ";
            lCommand += Environment.NewLine;
            lCommand += "  inner join [plm_materials_empl] on fj2.[mef_id_dest] = [plm_materials_empl].[mefId] ";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join cli on plm_materials_empl.[cpyId] = cli.cli_cod ";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fj2.actif = 1 and fab_job.actif = 1 ";
            lCommand += Environment.NewLine + @" and (isnull([fab_job].mefA,0) = 0) ";

            lCommand += Environment.NewLine;

            lCommand += " UNION ";
            lCommand += Environment.NewLine;

            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job] ";
            lCommand += Environment.NewLine;
            // Sixth branch: jobs whose origin equals the donor of a job that targets currentMefId.
            // The fj2 row is not checked for actif here.
            lCommand += "  INNER JOIN [fab_job] fj2 ON [fab_job].[mef_id_orig] = fj2.[mef_id_donor] ";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fj2.mef_id_dest = @currentMefId and fab_job.actif = 1 ";
            lCommand += Environment.NewLine + @" and (isnull([fab_job].mefA,0) = 0) ";
            lCommand += Environment.NewLine;

            lCommand += " union";
            lCommand += Environment.NewLine;



            lCommand += "SELECT [fab_job].* ";
            lCommand += Environment.NewLine;
            lCommand += " FROM [fab_job] ";
            lCommand += Environment.NewLine;

            // Seventh branch: reaches jobs through end_fimat_emp by origin id, with the company
            // resolved through v_plm_mat_cpy_liste.
            lCommand += "		inner join [end_fimat_emp] on [end_fimat_emp].[mefD] = [fab_job].mef_id_orig";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join v_plm_mat_cpy_liste on end_fimat_emp.f_liste = v_plm_mat_cpy_liste.list_key";
            lCommand += Environment.NewLine;
            lCommand += "       	inner join cli on v_plm_mat_cpy_liste.cli_cod = cli.cli_cod";
            lCommand += Environment.NewLine;
            lCommand += " WHERE fab_job.actif = 1";
            lCommand += Environment.NewLine + @" and (isnull(mefA,0) = 0) ";

			
			if (cpyId>0)
			lCommand += Environment.NewLine + " AND cli.cli_cod = @cpyId	 "; 
			
						
			
            lCommand += Environment.NewLine;

            // The ORDER BY applies to the combined UNION result.
            lCommand += " ORDER BY mef_id_orig";

            DbCommand lCom;
            lCom = ConnexionManager.Default.GetCommand(lCommand);
            // @prmCpyId is added only when the declare line was emitted, so the parameter list and
            // the SQL text stay in step.
            if (cpyId>0)
            ConnexionManager.PlmMain.AddIntParameter(lCom, "@prmCpyId", cpyId);
            ConnexionManager.PlmMain.AddIntParameter(lCom, "@currentMefId", currentMefId);
            // The timeout is 120 seconds, allowing for the many-branch UNION.
            lCom.CommandTimeout = 120;
            SP_DataTable dt = null;
            dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(lCom, ref dt);

            return new Fabjob_Table(dt);

        }
    }
}
