/*
 * Exposes static queries that load ProfileBizLength_Table objects through ConnexionManager.PlmMain
 * and saves them back, plus a row class with typed access to each column. GetAll, GetById,
 * GetByCPY_ID, GetTblEmptyWithPrfNam and SetAll each replace the shared static adapter da, and
 * Save writes through whichever adapter was set last. Load a table with one of those methods
 * before calling Save on it, because otherwise the changes go through another query's adapter. The
 * row class reads and writes its values through the base Row indexer, using column keys held in
 * NormeLin_Base_ProfileBizLength.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base;
using ZalneBex.Enums;
using Jalvavel.Logic.Objects;
using NormeLin.Base.Properties;
using NormeLin.Base.Messagerie;

namespace NormeLin.Base.ProfileBizLength
{
    public static class ProfileBizLength_Factory
    {
        /// <summary>
        /// Shared by every query method below. Each load replaces it, and Save reuses it, so it
        /// always belongs to the most recent load. It starts as null until the first load.
        /// </summary>
        static DbDataAdapter da = null;
        public static ProfileBizLength_Table GetAll()
        {
            return new ProfileBizLength_Table(
                ConnexionManager.PlmMain.GetSPAll(NormeLin_Base_ProfileBizLength.c0, ref da) );
        }
        
        public static ProfileBizLength_Table GetById(Int32 iIdProfileBizLength)
        {
            return new ProfileBizLength_Table(
                ConnexionManager.PlmMain.GetSPById(NormeLin_Base_ProfileBizLength.c0, NormeLin_Base_ProfileBizLength.c1, 
                                                   iIdProfileBizLength, ref da, "") );
        }
        
        public static ProfileBizLength_Table GetByCPY_ID(Int32 CPY_ID)
        {
            try
            {
                DbCommand com;
                // The trimmed SQL gets a trailing newline before the CPY_ID parameter is bound to
                // the command.
                string strSql = NormeLin_Base_ProfileBizLength.c2.Trim() + Environment.NewLine;

                com = ConnexionManager.PlmMain.GetCommand(strSql);
                ConnexionManager.PlmMain.AddParameter(com, NormeLin_Base_ProfileBizLength.c3, DbType.Int32, CPY_ID);
                SP_DataTable tbl = null;
                // The adapter built for this command replaces da, so a later Save writes through
                // this query. The table itself comes back through the ref argument.
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref tbl);
                return new ProfileBizLength_Table(tbl);
            }
            catch
            {
                // Any exception here, including one from building the command, becomes a null
                // result, so callers must check for null rather than catch.
                return null;
            }
        }

        public static ProfileBizLength_Table GetTblEmptyWithPrfNam()
        {
            try
            {
                // Joins two trimmed SQL fragments with a newline between them. Unlike GetByCPY_ID,
                // this method rethrows any exception.
                string strSql = NormeLin_Base_ProfileBizLength.c4.Trim() + Environment.NewLine;
                strSql += NormeLin_Base_ProfileBizLength.c5.Trim();

                DbCommand com = ConnexionManager.PlmMain.GetCommand(strSql);
                SP_DataTable tbl = null;
                da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref tbl);
                // Lets rows added to this table leave column c6 as null, even if the source schema
                // marks it as required.
                tbl.Columns[NormeLin_Base_ProfileBizLength.c6].AllowDBNull = true;

                return new ProfileBizLength_Table(tbl);
            }
            catch { throw; }            
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a caller-supplied table in place instead of returning a new one. It still
            // replaces da, so a following Save goes through this adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll(NormeLin_Base_ProfileBizLength.c7, ref da));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(NormeLin_Base_ProfileBizLength.c8);
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(NormeLin_Base_ProfileBizLength.c9);
        }
        
        public static void Save(ProfileBizLength_Table tblProfileBizLength)
        {
            // Uses the adapter left by the last load, whatever table is passed in.
            ConnexionManager.PlmMain.SaveTable(da, tblProfileBizLength);
        }
    }

    /*Table ProfileBizLength*/
    [System.Diagnostics.DebuggerDisplay("PBL_ID={this.PBL_ID}, CPY_ID={this.CPY_ID}, PBL_PRF_CAT={this.PBL_PRF_CAT}, PBL_LEN={this.PBL_LEN}, PBL_PRF_PRE={this.PBL_PRF_PRE}, PBL_DIS={this.PBL_DIS}")]
    public class ProfileBizLength_Row : Row, SOLVEVAN_BizLenRow
    {

        public object PBL_ID { get => this[NormeLin_Base_ProfileBizLength.c10]; set => this[NormeLin_Base_ProfileBizLength.c11] = value; }
        public object CPY_ID { get => this[NormeLin_Base_ProfileBizLength.c12]; set => this[NormeLin_Base_ProfileBizLength.c13] = value; }
        public object PBL_PRF_CAT { get => this[NormeLin_Base_ProfileBizLength.c14]; set => this[NormeLin_Base_ProfileBizLength.c15] = value; }
        public object PBL_LEN { get => this[NormeLin_Base_ProfileBizLength.c16]; set => this[NormeLin_Base_ProfileBizLength.c17] = value; }
        public object PBL_PRF_PRE { get => this[NormeLin_Base_ProfileBizLength.c18]; set => this[NormeLin_Base_ProfileBizLength.c19] = value; }
        public object PBL_DIS { get => this[NormeLin_Base_ProfileBizLength.c20]; set => this[NormeLin_Base_ProfileBizLength.c21] = value; }

        //Champs externes

        public object PRF_ID { get => this[NormeLin_Base_ProfileBizLength.c22]; set => this[NormeLin_Base_ProfileBizLength.c23] = value; }
        public object PBL_PRF_H1 { get => this[NormeLin_Base_ProfileBizLength.c24]; set => this[NormeLin_Base_ProfileBizLength.c25] = value; }
        public object PBL_PRF_H2 { get => this[NormeLin_Base_ProfileBizLength.c26]; set => this[NormeLin_Base_ProfileBizLength.c27] = value; }
        public object PBL_PRF_B1 { get => this[NormeLin_Base_ProfileBizLength.c28]; set => this[NormeLin_Base_ProfileBizLength.c29] = value; }
        public object PBL_PRF_B2 { get => this[NormeLin_Base_ProfileBizLength.c30]; set => this[NormeLin_Base_ProfileBizLength.c31] = value; }
        public object PBL_PRF_A1 { get => this[NormeLin_Base_ProfileBizLength.c32]; set => this[NormeLin_Base_ProfileBizLength.c33] = value; }
        public object PBL_PRF_A2 { get => this[NormeLin_Base_ProfileBizLength.c34]; set => this[NormeLin_Base_ProfileBizLength.c35] = value; }
        public object PBL_PRF_E1 { get => this[NormeLin_Base_ProfileBizLength.c36]; set => this[NormeLin_Base_ProfileBizLength.c37] = value; }
        public object PBL_PRF_E2 { get => this[NormeLin_Base_ProfileBizLength.c38]; set => this[NormeLin_Base_ProfileBizLength.c39] = value; }
        //Champs ACT de PROFILE
        public object PBL_ACT { get { return ContainProperty(PBL_ACT_ROW_NAM) ? this[PBL_ACT_ROW_NAM] : DBNull.Value; } set { if (ContainProperty(PBL_ACT_ROW_NAM)) this[PBL_ACT_ROW_NAM] = value; } }


        /// <summary>
        /// For a DBNull value, ToString gives an empty string.
        /// </summary>
        public string PrfCat { get { return this[NormeLin_Base_ProfileBizLength.c40].ToString(); } }
        public string PrfPrefix { get { return this[NormeLin_Base_ProfileBizLength.c41].ToString(); } }
        public double BizLen { get { return this[NormeLin_Base_ProfileBizLength.c42].ToDouble(0d); } }

        //Constructeurs publics
        public ProfileBizLength_Row(DataRow dtRow) : base(dtRow) { }

        public ProfileBizLength_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Copies a source row into a new row of dt. PBL_ID and PBL_ACT are never copied, so the
        /// copy does not reuse the source's identity. With withRange false, the eight H1 to E2
        /// range fields keep whatever base(dt) gave them.
        /// </summary>
        public ProfileBizLength_Row(DataTable dt, ProfileBizLength_Row row, bool withRange ) : base(dt)
        {
            CPY_ID = row.CPY_ID;
            PBL_PRF_CAT = row.PBL_PRF_CAT;
            PBL_LEN = row.PBL_LEN;
            PBL_PRF_PRE = row.PBL_PRF_PRE;
            PBL_DIS = row.PBL_DIS;
            PRF_ID = row.PRF_ID;
            if (withRange)
            {
                PBL_PRF_H1 = row.PBL_PRF_H1;
                PBL_PRF_H2 = row.PBL_PRF_H2;
                PBL_PRF_B1 = row.PBL_PRF_B1;
                PBL_PRF_B2 = row.PBL_PRF_B2;
                PBL_PRF_A1 = row.PBL_PRF_A1;
                PBL_PRF_A2 = row.PBL_PRF_A2;
                PBL_PRF_E1 = row.PBL_PRF_E1;
                PBL_PRF_E2 = row.PBL_PRF_E2;
            }

        }

        /// <summary>
        /// Sets seven columns for a new row: three to 0, one to an empty string and one to DBNull.
        /// The last two are both stamped with CurrentUser.ID.
        /// </summary>
        public override void SetDefaultValue()
        {

            this[NormeLin_Base_ProfileBizLength.c43] = 0;
            this[NormeLin_Base_ProfileBizLength.c44] = "";
            this[NormeLin_Base_ProfileBizLength.c45] = 0;
            this[NormeLin_Base_ProfileBizLength.c46] = 0;
            this[NormeLin_Base_ProfileBizLength.c47] = DBNull.Value;
            this[NormeLin_Base_ProfileBizLength.c48] = CurrentUser.ID;
            this[NormeLin_Base_ProfileBizLength.c49] = CurrentUser.ID;

        }
    }

}
