/*
 * Loads REVISION rows for one project into a Revision_Table and writes changes back. Each Get
 * method builds a parameterized command, fills an SP_DataTable and stores the data adapter it gets
 * back in the static dtAdRevision. Save reuses that adapter, so it writes through whichever
 * adapter the most recent Get call produced. Load errors are logged and returned as a null table.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Revision
{
    static public class Revision_Factory
    {
        /// <summary>
        /// Shared by every caller and overwritten by each Get call. Save depends on a Get call
        /// having set it first.
        /// </summary>
        static private DbDataAdapter dtAdRevision;

        /// <summary>
        /// Returns SQL text only, with the id placed directly in the string; running the query is
        /// up to the caller. For example, icomId 12 gives "... where COM_ID = 12".
        /// </summary>
        static public string sRequeteNumeroRevisionForProject(int icomId)
        {
            return $"select max(REV_NUM) as NUM_REV_MAX from REVISION where COM_ID = {icomId}"; 
        }

        static public Revision_Table GetForProjectAndNumeroRevision(int iComId, int iRevNum)
        {
            DbCommand cmdAdapter;
            Revision_Table tblRevision;
            try
            {
                string Requete = "";
                SP_DataTable sptbl = null;

                // Requete is empty, so the command text is just the literal. The :COM_ID and
                // :REV_NUM placeholders are bound by name below.
                cmdAdapter = ConnexionManager.PlmMain.GetCommand(Requete + "select *from REVISION where COM_ID = :COM_ID and REV_NUM = :REV_NUM");
                ConnexionManager.PlmMain.AddParameter(cmdAdapter, "COM_ID", DbType.Int32, iComId);
                ConnexionManager.PlmMain.AddParameter(cmdAdapter, "REV_NUM", DbType.Int32, iRevNum);
                // Replaces the shared adapter, so a later Save writes through this query's
                // adapter.
                dtAdRevision = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmdAdapter, ref sptbl);
                tblRevision = new Revision_Table(sptbl);
            }
            catch (Exception e)
            {
                // Any exception is logged and turned into a null result, so callers must check for
                // null.
                Log.WriteLog(e);
                tblRevision = null;
            }
            return tblRevision;
        }

        static public Revision_Table GetForProject(int iComId, bool fromArchive= false)
        {
            DbCommand cmdAdapter;
            Revision_Table tblRevision;
            try
            {
                string Requete = "";
                SP_DataTable sptbl = null;

                // fromArchive selects the connection through ConnexionManager.Plm, and rows come
                // back in ascending REV_NUM order.
                cmdAdapter = ConnexionManager.Plm(fromArchive).GetCommand(Requete + "select *from REVISION where COM_ID = :COM_ID order by REV_NUM");
                ConnexionManager.Plm(fromArchive).AddParameter(cmdAdapter, "COM_ID", DbType.Int32, iComId);
                dtAdRevision = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmdAdapter, ref sptbl);
                tblRevision = new Revision_Table(sptbl);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                tblRevision = null;
            }
            return tblRevision;
        }

        static public void Save(Revision_Table tblRevision)
        {
            // Always writes through PlmMain, whichever connection produced the stored adapter.
            ConnexionManager.PlmMain.SaveTable(dtAdRevision, tblRevision);
        }
    }
}
