/*
 * Holds per-workstation profile parameter rows (category, prefix and dimension bounds) and finds,
 * for a given profile and workstation, the first row whose category, prefix and dimensions all
 * match. The factory loads rows either for one workstation or for every workstation tied to a
 * company. Both loaders and Save share one static adapter, so Save uses the adapter of the latest
 * load. The row type exposes its WSPR_* columns under the PRF_* names of IDimProfile, which lets
 * the profile matching checks read a parameter row as if it were a profile.
 */
using System.Data.Common;
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using NormeLin.Base;
using NormeLin.Base.Profile;

namespace NormeLin.Plm.WsParam_Profile
{
    public class WsParam_Profile_Table : Table<WsParam_Profile_Row>
    {
        public const string WS_ID = "WS_ID";
        public const string WSPR_CAT = "WSPR_CAT";
        public const string WSPR_PRE = "WSPR_PRE";
        public const string WSPR_H1 = "WSPR_H1";
        public const string WSPR_H2 = "WSPR_H2";
        public const string WSPR_B1 = "WSPR_B1";
        public const string WSPR_B2 = "WSPR_B2";
        public const string WSPR_A1 = "WSPR_A1";
        public const string WSPR_A2 = "WSPR_A2";
        public const string WSPR_E1 = "WSPR_E1";
        public const string WSPR_E2 = "WSPR_E2";
        public const string WSPR_SC = "WSPR_SC";
        public const string WSPR_SL = "WSPR_SL";
        public const string WSPR_SRS = "WSPR_SRS";
        public const string WSPR_SP = "WSPR_SP";
        public const string WSPR_TEC = "WSPR_TEC";
        public const string WSPR_NB_BUN = "WSPR_NB_BUN";
        public const string WSPR_ID = "WSPR_ID";
        #region Constructeurs
        public WsParam_Profile_Table(SP_DataTable dt) : base(dt) { }
        public WsParam_Profile_Table() { }
        #endregion

        #region methodes
        protected override void SetDescription()
        {
            nomTable = "Params profils par poste";
            sChampId = "WSPR_ID";
            base.CreateColumn("WS_ID", "WSPR_CAT", "WSPR_PRE", "WSPR_H1", "WSPR_H2", "WSPR_B1", "WSPR_B2", "WSPR_A1", "WSPR_A2", "WSPR_E1", "WSPR_E2", "WSPR_SC", "WSPR_SL", "WSPR_SRS", "WSPR_SP", "WSPR_TEC", "WSPR_NB_BUN");
            // Keyed by the single WSPR_ID column, which the row exposes without a setter.
            base.CreateKey("WSPR_ID");
            base.CreateStandardColumn("WSPR_ID", "WS_COD", "WS_DES", "WSPR_NOT");
        }
        protected override void GoFactorySave()
        {
            WsParam_Profile_Factory.Save(this);
        }
        /// <summary>
        /// Convenience overload that uses the profile's PRF_NAM text as the name for the prefix
        /// check.
        /// </summary>
        public WsParam_Profile_Row GetWsParamProfileRowForProfileRow(Profile_Row profileRow, int wsId)
        {
            return GetWsParamProfileRowForProfileRow(profileRow, profileRow.PRF_NAM.ToString(), wsId);
        }
        /// <summary>
        /// Scans rows in order and returns the first row for the workstation that passes three
        /// checks in turn: category, then prefix, then dimensions. Each check runs only if the one
        /// before it passed. Returns null if no row matches or the table is empty.
        /// </summary>
        public WsParam_Profile_Row GetWsParamProfileRowForProfileRow(IProfileDim profile, string profileName, int wsId)
        {
            bool isMatching;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].WS_ID.ToInt32() == wsId)
                {
                    IDimProfile wsParam = this[i];
                    // check if the category of this line is the same as the profile past in parameter.
                    isMatching = (int)profile.Category == System.Convert.ToChar(wsParam.PRF_CAT);
                    if (isMatching)
                        isMatching = Profile_Row.CheckPrefixe(profileName, wsParam.PRF_PRE.ToString());
                    if (isMatching)
                        isMatching = Profile_Row.CheckDimension(wsParam, profile);
                    if (isMatching)
                    {
                        return this[i];
                    }
                }
            }
            return null;
        }

        #endregion
    }

    public static class WsParam_Profile_Factory
    {
        /// <summary>
        /// Each loader below replaces this adapter, and Save reads it.
        /// </summary>
        static DbDataAdapter daoWS;

        public static WsParam_Profile_Table GetByWsId(int WS_ID)
        {
            using SP_DataTable dt = ConnexionManager.PlmMain.GetSPById("WsParam_Profile_GET_BY_WS_ID", "@WS_ID", WS_ID, ref daoWS);
            return new WsParam_Profile_Table(dt);
        }
        /// <summary>
        /// Loads workstations whose last_CPY_ID equals cpyId, which defaults to CurrentCompany.ID
        /// when no value is given. The LEFT JOIN keeps workstations that have no parameters yet:
        /// they come back once, with the WS columns filled and every WSPR column, WSPR_ID included,
        /// null.
        /// </summary>
        public static WsParam_Profile_Table GetForCompanyCourante(int ? cpyId = null)
        {
            try
            {
                string req = "";
                req += "SELECT WS_PRF.WSPR_ID, WS.WS_ID, WS_COD, WS_DES, WS_PFX, WSPR_CAT, WSPR_PRE, WSPR_H1, WSPR_H2, WSPR_B1, WSPR_B2, WSPR_A1, WSPR_A2, WSPR_E1, WSPR_E2, WSPR_SC, WSPR_SL, WSPR_SRS, WSPR_SP, WSPR_TEC, WSPR_NB_BUN, WSPR_NOT " + Environment.NewLine;
                req += "FROM main.WS AS WS LEFT JOIN main.WS_PARAM_PROFILE AS WS_PRF ON WS.WS_ID= WS_PRF.WS_ID" + Environment.NewLine;
                req += "WHERE last_CPY_ID = @cpyId" + Environment.NewLine;
                var cd = ConnexionManager.PlmMain.GetCommand(req);
                ConnexionManager.PlmMain.AddParameter(cd, "cpyId", DbType.String, cpyId ?? CurrentCompany.ID);
                SP_DataTable sp=null;
                // This command's adapter replaces daoWS, so a later Save writes through the
                // adapter of this query.
                daoWS = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cd, ref sp);
                return new WsParam_Profile_Table(sp);

            }
            catch (Exception)
            {
                
                throw;
            }

        }
        public static void Save(WsParam_Profile_Table tblWS)
        {
            ConnexionManager.PlmMain.SaveTable(daoWS, tblWS);
        }
    }

    public class WsParam_Profile_Row : Row, IDimProfile
    {

        #region Properties
        /// <summary>
        /// The key column is exposed read-only here.
        /// </summary>
        public object WSPR_ID { get { return this[WsParam_Profile_Table.WSPR_ID]; } }
        public object WS_ID { get { return this[WsParam_Profile_Table.WS_ID]; } set { this[WsParam_Profile_Table.WS_ID] = value; } }
        public object WSPR_CAT { get { return this[WsParam_Profile_Table.WSPR_CAT]; } set { this[WsParam_Profile_Table.WSPR_CAT] = value; } }
        public object WSPR_PRE { get { return this[WsParam_Profile_Table.WSPR_PRE]; } set { this[WsParam_Profile_Table.WSPR_PRE] = value; } }
        public object WSPR_H1 { get { return this[WsParam_Profile_Table.WSPR_H1]; } set { this[WsParam_Profile_Table.WSPR_H1] = value; } }
        public object WSPR_H2 { get { return this[WsParam_Profile_Table.WSPR_H2]; } set { this[WsParam_Profile_Table.WSPR_H2] = value; } }
        public object WSPR_B1 { get { return this[WsParam_Profile_Table.WSPR_B1]; } set { this[WsParam_Profile_Table.WSPR_B1] = value; } }
        public object WSPR_B2 { get { return this[WsParam_Profile_Table.WSPR_B2]; } set { this[WsParam_Profile_Table.WSPR_B2] = value; } }
        public object WSPR_A1 { get { return this[WsParam_Profile_Table.WSPR_A1]; } set { this[WsParam_Profile_Table.WSPR_A1] = value; } }
        public object WSPR_A2 { get { return this[WsParam_Profile_Table.WSPR_A2]; } set { this[WsParam_Profile_Table.WSPR_A2] = value; } }
        public object WSPR_E1 { get { return this[WsParam_Profile_Table.WSPR_E1]; } set { this[WsParam_Profile_Table.WSPR_E1] = value; } }
        public object WSPR_E2 { get { return this[WsParam_Profile_Table.WSPR_E2]; } set { this[WsParam_Profile_Table.WSPR_E2] = value; } }
        public object WSPR_SC { get { return this[WsParam_Profile_Table.WSPR_SC]; } set { this[WsParam_Profile_Table.WSPR_SC] = value; } }
        public object WSPR_SL { get { return this[WsParam_Profile_Table.WSPR_SL]; } set { this[WsParam_Profile_Table.WSPR_SL] = value; } }
        public object WSPR_SRS { get { return this[WsParam_Profile_Table.WSPR_SRS]; } set { this[WsParam_Profile_Table.WSPR_SRS] = value; } }
        public object WSPR_SP { get { return this[WsParam_Profile_Table.WSPR_SP]; } set { this[WsParam_Profile_Table.WSPR_SP] = value; } }
        public object WSPR_TEC { get { return this[WsParam_Profile_Table.WSPR_TEC]; } set { this[WsParam_Profile_Table.WSPR_TEC] = value; } }
        public object WSPR_NB_BUN { get { return this[WsParam_Profile_Table.WSPR_NB_BUN]; } set { this[WsParam_Profile_Table.WSPR_NB_BUN] = value; } }
        public WsParam_Profile_Row(DataRow dtRow) : base(dtRow) { }
        public WsParam_Profile_Row(DataTable dt) : base(dt) { }
        /// <summary>
        /// Only WSPR_TEC is given a default, 0; no other column is set here.
        /// </summary>
        public override void SetDefaultValue()
        {
            WSPR_TEC = 0;
        }

        #endregion

        #region Interface implementation

        /// <summary>
        /// Each PRF_* member returns the WSPR_* column with the same suffix. This lets code written
        /// for profiles, such as Profile_Row.CheckDimension, read this row's category, prefix and
        /// its H, B, A and E bounds.
        /// </summary>
        public object PRF_CAT => WSPR_CAT;

        public object PRF_PRE => WSPR_PRE;

        public object PRF_H1 => WSPR_H1;

        public object PRF_H2 => WSPR_H2;

        public object PRF_B1 => WSPR_B1;

        public object PRF_B2 => WSPR_B2;

        public object PRF_A1 => WSPR_A1;

        public object PRF_A2 => WSPR_A2;

        public object PRF_E1 => WSPR_E1;

        public object PRF_E2 => WSPR_E2;
        #endregion
    }

}
