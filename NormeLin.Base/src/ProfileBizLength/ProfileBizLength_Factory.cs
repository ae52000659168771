using System;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
namespace NormeLin.Base.ProfileBizLength
{
    /// <summary>
    /// As with the restricted-name factory, GetByCat and GetAll share one adapter, and Save uses
    /// the last one set.
    /// </summary>
    public static class ProfileBizLength_Factory
    {
        static private DbDataAdapter _adapter;

        /// <summary>
        /// Returns null on any failure. Like _range, the SQL includes the lower bound, excludes the
        /// upper bound and treats 0 as no limit. A row with an upper bound of 0
        /// therefore passes here for any value from its lower bound.
        /// </summary>
        public static ProfileBizLength_Table GetByCat(NormeLin.Base.Profile.Profile_Row profileRow)
        {
            try
            {
                string query = "SELECT * FROM ProfileBizLength" + Environment.NewLine;
                query += "   WHERE 1 = 1" + Environment.NewLine;
                query += "       And PBL_PRF_CAT = $PBL_PRF_CAT" + Environment.NewLine;
                query += "       And PBL_PRF_H1 <= $PBL_PRF_H And ($PBL_PRF_H < PBL_PRF_H2 Or PBL_PRF_H2 = 0)" + Environment.NewLine;
                query += "       And PBL_PRF_B1 <= $PBL_PRF_B And ($PBL_PRF_B < PBL_PRF_B2 Or PBL_PRF_B2 = 0)" + Environment.NewLine;
                query += "       And PBL_PRF_A1 <= $PBL_PRF_A And ($PBL_PRF_A < PBL_PRF_A2 Or PBL_PRF_A2 = 0)" + Environment.NewLine;
                query += "       And PBL_PRF_E1 <= $PBL_PRF_E And ($PBL_PRF_E < PBL_PRF_E2 Or PBL_PRF_E2 = 0)" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                SP_DataTable dt = null;
                // Only the first character of the category is sent.
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_CAT", DbType.AnsiStringFixedLength, profileRow.PRF_CAT.ToString()[0]);
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_H", DbType.Double, profileRow.PRF_H.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_B", DbType.Double, profileRow.PRF_B.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_A", DbType.Double, profileRow.PRF_A.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_E", DbType.Double, profileRow.PRF_E.ZeroSiNull());
                // The table is filled here, after the parameters above are added, so the query
                // runs with them bound.
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new ProfileBizLength_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        // GetByCPY_ID and GetTblEmptyWithPrfNam are joined from ProfileBizLength_Factory.GetAll.cs (another version of this
        // factory, out of the build): their SQL and names are that version's hidden strings (NormeLin_Base_ProfileBizLength,
        // whose texts are not in the tree), and they share this factory's adapter.
        public static ProfileBizLength_Table GetByCPY_ID(Int32 CPY_ID)
        {
            try
            {
                DbCommand com;
                string strSql = NormeLin_Base_ProfileBizLength.c2.Trim() + Environment.NewLine;

                com = ConnexionManager.PlmMain.GetCommand(strSql);
                ConnexionManager.PlmMain.AddParameter(com, NormeLin_Base_ProfileBizLength.c3, DbType.Int32, CPY_ID);
                SP_DataTable tbl = null;
                // The adapter is stored in the shared field so a later Save can push changes made
                // to this company's rows.
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref tbl);
                return new ProfileBizLength_Table(tbl);
            }
            catch
            {
                // Any failure, such as a bad connection or query, comes back as null rather than
                // an exception, so callers must check for null.
                return null;
            }
        }

        public static ProfileBizLength_Table GetTblEmptyWithPrfNam()
        {
            try
            {
                string strSql = NormeLin_Base_ProfileBizLength.c4.Trim() + Environment.NewLine;
                strSql += NormeLin_Base_ProfileBizLength.c5.Trim();

                DbCommand com = ConnexionManager.PlmMain.GetCommand(strSql);
                SP_DataTable tbl = null;
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref tbl);
                // The template is filled from a query that can leave this column empty, so nulls
                // are allowed here to let new rows be added before it is set.
                tbl.Columns[NormeLin_Base_ProfileBizLength.c6].AllowDBNull = true;

                return new ProfileBizLength_Table(tbl);
            }
            catch { throw; }
        }

        static public ProfileBizLength_Table GetAll()
        {
            // Selects every column, so the key, range and length columns are present in
            // the returned table.
            string query = "Select * from ProfileBizLength";
            return new ProfileBizLength_Table(ConnexionManager.PlmMain.GetSPAll(query,ref _adapter));
        }

        static public void Save(ProfileBizLength_Table tblProfileBizLength)
        {
            ConnexionManager.PlmMain.SaveTable(_adapter, tblProfileBizLength);
        }
    }
}
