/*
 * Loads rows of vu_extsp_neststkrab, filtered through joins to vu_extsp_neststk and
 * vu_extsp_nesting, into a NestDorrevikRab_Table ordered by RAB_ORD, and saves such tables back.
 * Each load method stores the data adapter it obtained in one static field. Save writes through
 * whichever adapter the most recent load left there, so a Save must follow the load of the table
 * it saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.NestDorrevikRab
{
    public static class NestDorrevikRab_Factory
    {
	    /// <summary>
	    /// Static, so it is shared by every caller. GetAll, GetByNesId and GetByMefId overwrite it,
	    /// and only Save reads it, so loading another table between a load and its Save makes Save
	    /// use the newer query's adapter.
	    /// </summary>
	    private static DbDataAdapter adtNestDorrevikRab;

	    //-------------------------------------------------------------------------------------------
	    //permet de retourner tous les enregistrements de la table de la base de données
	    //-------------------------------------------------------------------------------------------
	    public static NestDorrevikRab_Table GetAll()
        {
            // The shared adapter is passed by ref, so Save afterwards uses whatever adapter
            // GetSPAll leaves in it.
            return new NestDorrevikRab_Table(ConnexionManager.PlmMain.GetSPAll("EXTSP_NESTSTKRAB", ref adtNestDorrevikRab));
        }

        public static NestDorrevikRab_Table GetByNesId(int nesId)
        {
            string sSql = "";

			sSql += " SELECT " + Environment.NewLine;
            sSql += "P.* " + Environment.NewLine;
			sSql += "FROM " + Environment.NewLine;
            sSql += "vu_extsp_neststkrab AS P " + Environment.NewLine;
			sSql += "INNER JOIN vu_extsp_neststk AS NS ON P.NST_ID=NS.NST_ID " + Environment.NewLine;
            sSql += "WHERE" + Environment.NewLine;
            // nesId is an int, so its text holds only digits and an optional minus sign; for nesId
            // 42 the filter reads NS.NES_ID = 42.
            sSql += "NS.NES_ID = " + nesId.ToString() + Environment.NewLine;
            sSql += "ORDER BY P.RAB_ORD" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            SP_DataTable dtp = null;
            // The table comes back through dtp, and the returned adapter is kept for Save.
            adtNestDorrevikRab = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtp, false);

            return new NestDorrevikRab_Table(dtp);

        }


        /// <param name="nestingIdList">Cet argument ne joue pas sur les tailles, gammes ou le n° parent (mef_id), il sert uniquement à optimiser la requête ne restreignant la recherche à une plage de NES_ID</param>
        public static NestDorrevikRab_Table GetByMefId(int mefId, List<int> nestingIdList = null)
        {
            string sSql = "";

            sSql += " SELECT " + Environment.NewLine;
            sSql += "P.* " + Environment.NewLine;
            sSql += "FROM " + Environment.NewLine;
            sSql += "vu_extsp_neststkrab AS P " + Environment.NewLine;
            sSql += "INNER JOIN vu_extsp_neststk AS NS ON P.NST_ID=NS.NST_ID " + Environment.NewLine;
            sSql += "INNER JOIN vu_extsp_nesting AS NG ON NS.NES_ID=NG.NES_ID " + Environment.NewLine;
            sSql += "WHERE" + Environment.NewLine;
            // Keeps rows linked through NST_ID and NES_ID to a nesting whose MEF_ID equals mefId;
            // as an int, mefId concatenates to plain digits.
            sSql += "NG.MEF_ID = " + mefId + Environment.NewLine;
            sSql += "AND NG.NES_DEF_TYPE>0" + Environment.NewLine; // On ne gère pas les abandons de nestage

            
            // A null or empty list adds no restriction; a list of 3 and 7 appends AND NG.NES_ID IN
            // (3,7). The list can only narrow the MEF filter, never widen it.
            if (nestingIdList != null && nestingIdList.Count > 0)
                sSql += string.Format("AND NG.NES_ID IN ({0})", string.Join(",", nestingIdList));

            sSql += "ORDER BY P.RAB_ORD" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            SP_DataTable dtp = null;
            adtNestDorrevikRab = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtp, false);

            return new NestDorrevikRab_Table(dtp);

            
        }

        public static DbCommand GetCommandForAcceptOrderModification(int nesId)
        {
            DbCommand cmd;
            string sSql = "";

            sSql += " SELECT " + Environment.NewLine;
            sSql += "P.* " + Environment.NewLine;
            sSql += "FROM " + Environment.NewLine;
            sSql += "vu_extsp_neststkrab AS P " + Environment.NewLine;
            sSql += "INNER JOIN vu_extsp_neststk AS NS ON P.NST_ID=NS.NST_ID " + Environment.NewLine;
            sSql += "INNER JOIN vu_extsp_nesting AS NG ON NS.NES_ID=NG.NES_ID " + Environment.NewLine;
            sSql += "WHERE" + Environment.NewLine;
            sSql += "NG.NES_ID = @NES_ID " + Environment.NewLine;
            sSql += "AND NG.NES_DEF_TYPE>0 " + Environment.NewLine; // On ne gère pas les abandons de nestage
            sSql += "ORDER BY P.RAB_ORD" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "NES_ID", DbType.Int32, nesId);
            return cmd;
        }

        //-------------------------------------------------------------------------------------------
        //permet de supprimer tous les enregistrements dans la base de données
        //-------------------------------------------------------------------------------------------
        public static void DeleteAll()
        {
            // Targets the table by name, while NbEnregistrement counts through the view.
            ConnexionManager.PlmMain.DeleteAll("EXTSP_NESTSTKRAB");
        }

        //-------------------------------------------------------------------------------------------
        //fonction qui retourne le nombre d'enregistrement dans la table
        //-------------------------------------------------------------------------------------------
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("vu_extsp_neststkrab");
        }

        //-------------------------------------------------------------------------------------------
        //permet de faire la sauvegarde de la table passée en parmamètre
        //-------------------------------------------------------------------------------------------
        public static void Save(NestDorrevikRab_Table tblNestDorrevikRab)
        {
            // Writes the table's changes through the adapter stored by the latest GetAll,
            // GetByNesId or GetByMefId call.
            ConnexionManager.PlmMain.SaveTable(adtNestDorrevikRab, tblNestDorrevikRab);
        }
    }
}
