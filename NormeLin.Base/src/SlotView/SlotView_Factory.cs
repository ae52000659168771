using NormeLin;
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace NormeLin.Base.SlotView
{
    public static class SlotView_Factory
    {
        /// <summary>
        /// Shared by every call and overwritten each time, so it only ever holds the adapter from
        /// the latest query.
        /// </summary>
        private static DbDataAdapter g_dbDataAdapter = null;
      
        /// <summary>
        /// Permet d'extraire toutes les données de la table SLOTVIEW
        /// </summary>
        /// <param name="cnxObject">Objet de cnx (=null pour la cnx principale)</param>
        /// <returns>Retourne un tableau SlotView_Table de tous les enreg. de la table SLOTVIEW</returns>
        public static SlotView_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // On any exception the catch returns null instead of rethrowing, so callers must check
            // for null as well as for an empty table.
            DbCommand dbCmd = null;
            SlotView_Table clsGeneric = null;
            SP_DataTable dt = null;

            try
            {
                if (cnxObject == null) { cnxObject = ConnexionManager.Default; }

                StringBuilder mSql = new StringBuilder();
                
                GetSelectStatement(ref mSql);

                dbCmd = cnxObject.GetCommand(mSql.ToString());

                g_dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                // Gives the loaded table the same name the description uses.
                dt.TableName = SlotView_Table.Description.Name;

                clsGeneric = new SlotView_Table(dt);

            }
            catch
            {
                clsGeneric = null;
            }
            return clsGeneric;
        }

        /// <summary>
        /// Permet d'extraire toutes les données de la table SLOTVIEW pour un emplacement donné
        /// </summary>
        /// <param name="strId">Id de emplacement</param>
        /// <param name="cnxObject">Objet de cnx (=null pour la cnx principale)</param>
        /// <returns>Retourne un tableau SlotView_Table des info de SLOTVIEW pour un emplacement donnée</returns>
        public static SlotView_Table GetByStorage(int strId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd = null;
            SlotView_Table clsGeneric = null;
            SP_DataTable dt = null;

            try
            {
                if (cnxObject == null) { cnxObject = ConnexionManager.Default; }

                StringBuilder mSql = new StringBuilder();

                GetSelectStatement(ref mSql);

                // Appended after the joins and uses the slot alias S. The select text must keep
                // its trailing space and end with no WHERE clause of its own.
                mSql.Append(" where S.STR_ID = @STR_ID");

                dbCmd = cnxObject.GetCommand(mSql.ToString());

                // Passed as a typed Int32 parameter, not concatenated into the SQL text.
                cnxObject.AddParameter(dbCmd, "@STR_ID", DbType.Int32, strId);

                g_dbDataAdapter = cnxObject.GetSPTableEtDataAdapter(dbCmd, ref dt);

                dt.TableName = SlotView_Table.Description.Name;

                clsGeneric = new SlotView_Table(dt);

            }
            catch
            {
                clsGeneric = null;
            }
            return clsGeneric;
        }

        static private string GetSelectStatement(ref StringBuilder strSql)
        {
            // The LEFT JOINs keep slots that have no pallet or location; their PAL_* and LOC_NAM
            // columns come back as DBNull. The inner join on STORAGE drops any slot whose STR_ID
            // has no matching storage.
            strSql.Append("SELECT S.SLO_ID, S.STR_ID, S.LOC_ID, S.SLO_NAM, S.SLO_DES, S.SLO_ID_EXT, S.USR_IDC, S.USR_IDM, S.DATC, S.DATM,"
                          + "                   P.PAL_ID, P.PAL_NAM, P.PAL_DES,  P.PAL_LEN, P.PAL_WDT, P.PAL_HEI,  P.PAL_WEI_MAX, "
                          + "                   P.PAL_HEI_MAX, P.PAL_ID_EXT,  "
                          + "                   STR_NAM, LOC_NAM "
                          + " FROM SLOT S"
                          + "     LEFT JOIN PALETTE P ON S.PAL_ID = P.PAL_ID"
                          + "  	JOIN STORAGE SS ON S.STR_ID = SS.STR_ID "
                          + " 	LEFT JOIN LOCATION L ON S.LOC_ID = L.LOC_ID ");

            // Callers read the builder passed by ref and ignore this return value.
            return strSql.ToString();
        }


    }
}
