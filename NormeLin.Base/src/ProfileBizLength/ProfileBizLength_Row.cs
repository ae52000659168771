using System;
using System.Data;
using ValvoNia.Base.Extensions;
namespace NormeLin.Base.ProfileBizLength
{
    /// <summary>
    /// Typed access to the columns of a stock-length row. Each pair of bounds, such as H1 and H2,
    /// holds a lower limit that is included and an upper limit that is excluded, with an upper
    /// limit of 0 meaning no limit; the matching code reads them this way after ZeroSiNull.
    /// </summary>
    public class ProfileBizLength_Row : Row, SOLVEVAN_BizLenRow
    {
        public Object PBL
        {
            get { return this["PBL"]; }
            set { this["PBL"] = value; }
        }
        /// <summary>The company the stock length belongs to (set by the SollaVio stock import (034)).</summary>
        public Object CPY_ID
        {
            get { return this["CPY_ID"]; }
            set { this["CPY_ID"] = value; }
        }
        /// <summary>The profile the stock length is for (set by the SollaVio stock import (034)).</summary>
        public Object PRF_ID
        {
            get { return this["PRF_ID"]; }
            set { this["PRF_ID"] = value; }
        }
        public Object PBL_PRF_CAT
        {
            get { return this["PBL_PRF_CAT"]; }
            set { this["PBL_PRF_CAT"] = value; }
        }
        /// <summary>
        /// A comma-separated list of name prefixes; when empty, the row applies to every profile in
        /// its category.
        /// </summary>
        public Object PBL_PRF_PRE
        {
            get { return this["PBL_PRF_PRE"]; }
            set { this["PBL_PRF_PRE"] = value; }
        }
        public Object PBL_PRF_H1
        {
            get { return this["PBL_PRF_H1"]; }
            set { this["PBL_PRF_H1"] = value; }
        }
        public Object PBL_PRF_H2
        {
            get { return this["PBL_PRF_H2"]; }
            set { this["PBL_PRF_H2"] = value; }
        }
        public Object PBL_PRF_B1
        {
            get { return this["PBL_PRF_B1"]; }
            set { this["PBL_PRF_B1"] = value; }
        }
        public Object PBL_PRF_B2
        {
            get { return this["PBL_PRF_B2"]; }
            set { this["PBL_PRF_B2"] = value; }
        }
        public Object PBL_PRF_A1
        {
            get { return this["PBL_PRF_A1"]; }
            set { this["PBL_PRF_A1"] = value; }
        }
        public Object PBL_PRF_A2
        {
            get { return this["PBL_PRF_A2"]; }
            set { this["PBL_PRF_A2"] = value; }
        }
        public Object PBL_PRF_E1
        {
            get { return this["PBL_PRF_E1"]; }
            set { this["PBL_PRF_E1"] = value; }
        }
        public Object PBL_PRF_E2
        {
            get { return this["PBL_PRF_E2"]; }
            set { this["PBL_PRF_E2"] = value; }
        }
        public Object PBL_LEN
        {
            get { return this["PBL_LEN"]; }
            set { this["PBL_LEN"] = value; }
        }
        // The activation flag that NormeLin.Plm, Jalvavel.Processes.Plm and the forms read; as in the other version of this row
        // (ProfileBizLength_Factory.GetAll.cs), it is read only where the row holds the column.
        public Object PBL_ACT
        {
            get { return ContainProperty("PBL_ACT") ? this["PBL_ACT"] : DBNull.Value; }
            set { if (ContainProperty("PBL_ACT")) this["PBL_ACT"] = value; }
        }
        public Object PBL_BCK
        {
            get { return this["PBL_BCK"]; }
            set { this["PBL_BCK"] = value; }
        }
        public Object PBL_HP
        {
            get { return this["PBL_HP"]; }
            set { this["PBL_HP"] = value; }
        }
        public Object PBL_RMT
        {
            get { return this["PBL_RMT"]; }
            set { this["PBL_RMT"] = value; }
        }
        public Object PBL_RFX
        {
            get { return this["PBL_RFX"]; }
            set { this["PBL_RFX"] = value; }
        }
        public Object PBL_R4
        {
            get { return this["PBL_R4"]; }
            set { this["PBL_R4"] = value; }
        }
        public Object PBL_RTW
        {
            get { return this["PBL_RTW"]; }
            set { this["PBL_RTW"] = value; }
        }
        public Object PBL_R1X
        {
            get { return this["PBL_R1X"]; }
            set { this["PBL_R1X"] = value; }
        }
        public Object PBL_WGT
        {
            get { return this["PBL_WGT"]; }
            set { this["PBL_WGT"] = value; }
        }
        public Object PBL_SIPRE
        {
            get { return this["PBL_SIPRE"]; }
            set { this["PBL_SIPRE"] = value; }
        }
        public Object PBL_SIB
        {
            get { return this["PBL_SIB"]; }
            set { this["PBL_SIB"] = value; }
        }
        public Object PBL_SIL
        {
            get { return this["PBL_SIL"]; }
            set { this["PBL_SIL"] = value; }
        }
        public Object PBL_SIH
        {
            get { return this["PBL_SIH"]; }
            set { this["PBL_SIH"] = value; }
        }
        /// <summary>
        /// The key column, and also the table's id column.
        /// </summary>
        public Object MED_ID
        {
            get { return this["MED_ID"]; }
            set { this["MED_ID"] = value; }
        }
        public ProfileBizLength_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public ProfileBizLength_Row(DataTable dt) : base(dt)
        {
        }
        // PBL_DIS and this constructor are joined from ProfileBizLength_Factory.GetAll.cs (another version of this row, out of the
        // build); PBL_DIS's column name is that version's hidden string (NormeLin_Base_ProfileBizLength, texts not in the tree).
        public Object PBL_DIS
        {
            get { return this[NormeLin_Base_ProfileBizLength.c20]; }
            set { this[NormeLin_Base_ProfileBizLength.c21] = value; }
        }
        // The cutting-length interface and its three members are joined from ProfileBizLength_Factory.GetAll.cs (the bar lengths
        // grids of the linear nesting settings and of the standard lengths screen fill from it), on this row's own category,
        // prefix and length columns.
        public string PrfCat { get { return PBL_PRF_CAT.ToString(); } }
        public string PrfPrefix { get { return PBL_PRF_PRE.ToString(); } }
        public double BizLen { get { return PBL_LEN.ToDouble(0d); } }
        /// <summary>
        /// Copies a row into another table without its key, so the copy gets its own key. The range
        /// fields H1 to E2 are copied only when withRange is true. Otherwise they keep the new
        /// row's defaults.
        /// </summary>
        public ProfileBizLength_Row(DataTable dt, ProfileBizLength_Row row, bool withRange) : base(dt)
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
        public override void SetDefaultValue()
        {
        }
    }
}
