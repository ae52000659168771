/*
 * Loads and saves Profile_Strict rows through ConnexionManager.PlmMain. GetByNam and GetAll each
 * replace the shared static adapter, and Save writes through whichever adapter the last query
 * left. A table should therefore be saved while the query that loaded it is still the last one
 * run.
 */
using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
namespace NormeLin.Base.Profile_Strict
{
    public static class Profile_Strict_Factory
    {
        static private DbDataAdapter _adapter;

        /// <summary>
        /// Matches PRS_NAM exactly through a bound parameter, and any exception gives null instead
        /// of being raised.
        /// </summary>
        public static Profile_Strict_Table GetByNam(string PRS_NAM)
        {
            try
            {
                string query = "SELECT * FROM Profile_Strict" + Environment.NewLine;
                query += "   WHERE 1 = 1" + Environment.NewLine;
                query += "       And PRS_NAM = $PRS_NAM" + Environment.NewLine; ;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                SP_DataTable dt = null;
                ConnexionManager.PlmMain.AddParameter(cmd, "PRS_NAM", DbType.String, PRS_NAM);
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new Profile_Strict_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        public static Profile_Strict_Table GetAll()
        {
            // Selects only PRS_NAM, so tables loaded here carry no other database column.
            string query = "SELECT PRS_NAM from Profile_Strict";
            return new Profile_Strict_Table(ConnexionManager.PlmMain.GetSPAll(query,ref _adapter));
        }

        public static void Save(Profile_Strict_Table tblProfile_Strict)
        {
            ConnexionManager.PlmMain.SaveTable(_adapter, tblProfile_Strict);
        }
    }
}
