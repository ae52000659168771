/*
 * Reads and saves Nesting_Revision records. GetByNesId loads rows through the generic by-id
 * procedure. GetForNestingAndNumeroRevision builds a procedure command from the nesting id and
 * revision number and fills a table. Both loaders store their adapter in one static field, which
 * Save then writes through. sRequeteNumeroRevisionForNesting only returns SQL text and runs
 * nothing.
 */
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Nesting_Revision
{
    public static class Nesting_Revision_Factory

    {
        static DbDataAdapter adapter;

        /// <summary>
        /// nesId is an int, so the text holds only its digits; for example, 12 gives a query ending
        /// in NES_ID=12.
        /// </summary>
        public static string sRequeteNumeroRevisionForNesting(int nesId)
        {
            return "Select * FROM POLITO.Nesting_Revision WHERE NES_ID=" + nesId.ToString();
        }

        public static Nesting_Revision_Table GetByNesId(int nesId)
        {
            return new Nesting_Revision_Table(ConnexionManager.PlmMain.GetSPById("Nesting_Revision", "GetRecordById", nesId, ref adapter));
        }

        public static Nesting_Revision_Table GetForNestingAndNumeroRevision(int nesId, int iRevNum)
        {

            DbCommand cmd;
            Nesting_Revision_Table retour;

            SP_DataTable dataTable = null;

            try
            {
                string nomsp = "";

                nomsp = nomsp + "GetNestingRevisionLastForNesting" + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(nomsp);

                ConnexionManager.PlmMain.AddParameter(cmd, "p_NES_ID", DbType.Int32, nesId);


                ConnexionManager.PlmMain.AddParameter(cmd, "p_NRV_NUM", DbType.Int32, iRevNum);


                nomsp = nomsp + "p_PROC_CD";

                // Fills dataTable through the ref parameter and replaces the shared adapter, so a
                // later Save writes through this command's adapter.
                adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);

                retour = new Nesting_Revision_Table(dataTable);



            }
            catch (Exception ex)
            {
                // Any failure is logged and reported to the caller as a null return instead of
                // being rethrown.
                ValvoNia.Base.Log.WriteLog(ex, "btn", "", false);

                retour = null;
            }


            return retour;
        }

        public static void Save(Nesting_Revision_Table tblNestdet)
        {
            ConnexionManager.PlmMain.SaveTable(adapter, tblNestdet);
        }
    }
}
