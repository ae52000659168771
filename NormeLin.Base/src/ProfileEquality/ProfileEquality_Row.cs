/*
 * Represents one profile equality pair: two profile ids, their names and a category, all read and
 * written through the base row indexer. The id setters store null for any value that does not
 * parse as an integer, and the IDataErrorInfo members together with IsMandatoryField treat both
 * ids as required, returning the translated row error message when either is null or DBNull.
 */
using System.Data;
using NormeLin;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.ProfileEquality
{
    [System.Diagnostics.DebuggerDisplay("PRF_ID1={this.PRF_ID1}, PRF_ID2={this.PRF_ID2}, PRF_NAM1={this.PRF_NAM1}, PRF_NAM2={this.PRF_NAM2}")]
    public partial class ProfileEquality_Row : NormeLin.Row, ValvoNia.Base.Data.IMandatoryPropertyObject, System.ComponentModel.IDataErrorInfo
    {
        public object PRF_ID1
        {
            get { return base["PRF_ID1"]; }
            set
            {
                int id;
                // A value that parses is stored as given, not converted: the string "12" stays a
                // string, while "abc", an empty string or null become null.
                if (value == null || !int.TryParse(value.ToString(), out id)) base["PRF_ID1"] = null;
                else base["PRF_ID1"] = value;
            }
        }
        public object PRF_ID2
        {
            get { return base["PRF_ID2"]; }
            set
            {
                int id;
                if (value == null || !int.TryParse(value.ToString(), out id)) base["PRF_ID2"] = null;
                else base["PRF_ID2"] = value;
            }
        }
        public object PRF_NAM1
        {
            get { return base["PRF_NAM1"]; }
            set { base["PRF_NAM1"] = value; }
        }
        public object PRF_NAM2
        {
            get { return base["PRF_NAM2"]; }
            set { base["PRF_NAM2"] = value; }
        }
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                // The row-level error is null only when both profile ids are set.
                if (!this.PRF_ID1.IsNullOrDbNull() && !this.PRF_ID2.IsNullOrDbNull()) return null;
                else return ValvoNia.Base.Traduction.TradWord(RowErrorMsg.objet_est_valide.GetDescription());
            }

        }
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                bool IsNull = false;
                if (columnName == "PRF_ID1")
                    IsNull = this.PRF_ID1.IsNullOrDbNull();
                else if (columnName == "PRF_ID2")
                    IsNull = this.PRF_ID2.IsNullOrDbNull();

                // Columns other than the two ids never produce an error.
                if (IsNull) return ValvoNia.Base.Traduction.TradWord(RowErrorMsg.objet_est_valide.GetDescription());
                else return null;
            }
        }
        public object PRF_CAT
        {
            // The category goes through the indexer with no parsing or validation.
            get { return(this["PRF_CAT"]); }
            set { this["PRF_CAT"]=value;}
        }
        #region Constructeurs
        public ProfileEquality_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

        public ProfileEquality_Row(DataTable dt)
            : base(dt)
		{
		}
        #endregion
        #region Fonctions publiques
        /// <summary>
        /// No column gets a default, so new rows start with both ids empty and fail validation
        /// until they are set.
        /// </summary>
        public override void SetDefaultValue()
        { }

        public bool IsMandatoryField(string columnName)
        {
            // Matches the two columns checked by the IDataErrorInfo indexer.
            if (columnName == "PRF_ID1" || columnName == "PRF_ID2")
                return true;
            return false;
        }
        #endregion
    }
}
