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
        /// Returns null on any failure. The SQL BETWEEN includes both ends, unlike _range, which
        /// excludes the upper bound and treats 0 as no limit. A row with an upper bound of 0
        /// therefore only passes here when the value is 0.
        /// </summary>
        public static ProfileBizLength_Table GetByCat(NormeLin.Base.Profile.Profile_Row profileRow)
        {
            try
            {
                string query = "SELECT * FROM ProfileBizLength" + Environment.NewLine;
                query += "   WHERE 1 = 1" + Environment.NewLine;
                query += "       And PBL_PRF_CAT = $PBL_PRF_CAT" + Environment.NewLine;
                query += "       And $PBL_PRF_H BETWEEN PBL_PRF_H1 And PBL_PRF_H2" + Environment.NewLine;
                query += "       And $PBL_PRF_B BETWEEN PBL_PRF_B1 And PBL_PRF_B2" + Environment.NewLine;
                query += "       And $PBL_PRF_A BETWEEN PBL_PRF_A1 And PBL_PRF_A2" + Environment.NewLine;
                query += "       And $PBL_PRF_E BETWEEN PBL_PRF_E1 And PBL_PRF_E2" + Environment.NewLine;
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
                SP_DataTable dt = null;
                // The table is filled here, before the parameters below are added, so the query
                // runs before they are bound.
                _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                // Only the first character of the category is sent.
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_CAT", DbType.AnsiStringFixedLength, profileRow.PRF_CAT.ToString()[0]);
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_H", DbType.Double, profileRow.PRF_H.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_B", DbType.Double, profileRow.PRF_B.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_A", DbType.Double, profileRow.PRF_A.ZeroSiNull());
                ConnexionManager.PlmMain.AddParameter(cmd, "PBL_PRF_E", DbType.Double, profileRow.PRF_E.ZeroSiNull());
                return new ProfileBizLength_Table(dt);
            }
            catch
            {
                return null;
            }
        }

        static public ProfileBizLength_Table GetAll()
        {
            // Selects PBL only, so the range and length columns used for matching stay empty in
            // the returned table.
            string query = "Select PBL from ProfileBizLength";
            return new ProfileBizLength_Table(ConnexionManager.PlmMain.GetSPAll(query,ref _adapter));
        }

        static public void Save(ProfileBizLength_Table tblProfileBizLength)
        {
            ConnexionManager.PlmMain.SaveTable(_adapter, tblProfileBizLength);
        }
    }
}
