/*
 * Gives typed access to one tool-mill row and supplies the rules a bound editor asks for: default
 * values on insert, locked columns, mandatory columns and validation text per column. Each
 * property reads and writes the named column through the base Row indexer, while ExistInFile and
 * ExistInDatabase are plain fields kept beside the data. Read-only checks depend on the row state,
 * so audit columns can be edited only while the row is newly added. Validation messages cover only
 * the name and category columns.
 */
using System;
using System.Data;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Exceptions;

namespace NormeLin.Base.ToolMill
{
    public class ToolMill_Row : Row, IReadOnlyPropertyObject, IMandatoryPropertyObject, IDataErrorInfo
    {
        #region Propriétés
        /// <summary>
        /// Every column property is typed object and hands over the column value unconverted, so
        /// callers do their own conversion.
        /// </summary>
        public object TOM_NAM
        {
            get { return this[DB.TOM_NAM]; }
            set { this[DB.TOM_NAM] = value; }
        }

        public object TOM_CAT
        {
            get { return this[DB.TOM_CAT]; }
            set { this[DB.TOM_CAT] = value; }
        }

        public object CPY_ID
        {
            get { return this[DB.CPY_ID]; }
            set { this[DB.CPY_ID] = value; }
        }

        public object TOM_TOOL1
        {
            get { return this[DB.TOM_TOOL1]; }
            set { this[DB.TOM_TOOL1] = value; }
        }

        public object TOM_DIA1
        {
            get { return this[DB.TOM_DIA1]; }
            set { this[DB.TOM_DIA1] = value; }
        }

        public object TOM_COD1
        {
            get { return this[DB.TOM_COD1]; }
            set { this[DB.TOM_COD1] = value; }
        }

        public object TOM_TOOL2
        {
            get { return this[DB.TOM_TOOL2]; }
            set { this[DB.TOM_TOOL2] = value; }
        }

        public object TOM_DIA2
        {
            get { return this[DB.TOM_DIA2]; }
            set { this[DB.TOM_DIA2] = value; }
        }

        public object TOM_COD2
        {
            get { return this[DB.TOM_COD2]; }
            set { this[DB.TOM_COD2] = value; }
        }

        public object TOM_TOOL3
        {
            get { return this[DB.TOM_TOOL3]; }
            set { this[DB.TOM_TOOL3] = value; }
        }

        public object TOM_DIA3
        {
            get { return this[DB.TOM_DIA3]; }
            set { this[DB.TOM_DIA3] = value; }
        }

        public object TOM_COD3
        {
            get { return this[DB.TOM_COD3]; }
            set { this[DB.TOM_COD3] = value; }
        }
        public object TOM_TOOL4
        {
            get { return this[DB.TOM_TOOL4]; }
            set { this[DB.TOM_TOOL4] = value; }
        }

        public object TOM_DIA4
        {
            get { return this[DB.TOM_DIA4]; }
            set { this[DB.TOM_DIA4] = value; }
        }

        public object TOM_COD4
        {
            get { return this[DB.TOM_COD4]; }
            set { this[DB.TOM_COD4] = value; }
        }

        public object TOM_TOOL_PRE
        {
            get { return this[DB.TOM_TOOL_PRE]; }
            set { this[DB.TOM_TOOL_PRE] = value; }
        }

        public object TOM_DIA_PRE
        {
            get { return this[DB.TOM_DIA_PRE]; }
            set { this[DB.TOM_DIA_PRE] = value; }
        }

        public object TOM_COD_PRE
        {
            get { return this[DB.TOM_COD_PRE]; }
            set { this[DB.TOM_COD_PRE] = value; }
        }
        public object TOM_TOOL5
        {
            get { return this[DB.TOM_TOOL5]; }
            set { this[DB.TOM_TOOL5] = value; }
        }

        public object TOM_DIA5
        {
            get { return this[DB.TOM_DIA5]; }
            set { this[DB.TOM_DIA5] = value; }
        }

        public object TOM_COD5
        {
            get { return this[DB.TOM_COD5]; }
            set { this[DB.TOM_COD5] = value; }
        }

        public object TOM_TOOL6
        {
            get { return this[DB.TOM_TOOL6]; }
            set { this[DB.TOM_TOOL6] = value; }
        }

        public object TOM_DIA6
        {
            get { return this[DB.TOM_DIA6]; }
            set { this[DB.TOM_DIA6] = value; }
        }

        public object TOM_COD6
        {
            get { return this[DB.TOM_COD6]; }
            set { this[DB.TOM_COD6] = value; }
        }

        /// <summary>
        /// These two flags are not columns: they live only on this wrapper object, outside the
        /// table data, and start as Param.FALSE in SetDefaultValue.
        /// </summary>
        public string ExistInFile { get; set; }
        public string ExistInDatabase { get; set; }
        #endregion Propriétés

        #region Constructeurs
        public ToolMill_Row(DataRow dtRow) : base(dtRow) { }
        public ToolMill_Row(DataTable dt) : base(dt) { }
        #endregion Constructeurs

        #region Méthodes
        /// <summary>
        /// Initialisation des valeurs par défaut à l'insertion d'une nouvelle ligne.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[DB.CPY_ID] = CurrentUser.ID;
            this[DB.CPY_ID] = CurrentCompany.ID;
            // A new row starts with both flags false. The current user goes into the audit user
            // columns, and the creation date is local time (DateTime.Now, not UTC).
            ExistInFile = Param.FALSE;
            // Sets BRADAVAN_UTI and CRE_UTI to the current user id.
            this[DB.BRADAVAN_UTI] = CurrentUser.ID;
            this[DB.CRE_UTI] = CurrentUser.ID;
            ExistInDatabase = Param.FALSE;
            this[DB.CRE_DAT] = DateTime.Now;
        }

        /// <summary>
        /// Renvoie 'True' si la colonne est en lecture seule dans cette classe.
        /// </summary>
        /// <param name="PropertyName"></param>
        /// <returns></returns>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // CRE_UTI, CRE_DAT and BRADAVAN_UTI are editable only while the row is in the Added
            // state. Once the row is Unchanged, Modified or in any other state they turn
            // read-only. BRADAVAN_DAT is not listed, so it stays editable like every other column.
            if (PropertyName == DB.CRE_UTI ||
                PropertyName == DB.CRE_DAT ||
                PropertyName == DB.BRADAVAN_UTI)
                return this.State != DataRowState.Added;

            return false;
        }

        public bool CanDeleteObject()
        {
            // Any tool-mill row may be deleted; no condition is checked.
            return true;
        }

        /// <summary>
        /// Renvoie 'True' si la colonne est obligatoire.
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool IsMandatoryField(string columnName)
        {
            // The three mandatory columns are the same three that form the table key in
            // ToolMill_Table.SetDescription.
            if (columnName == DB.TOM_NAM ||
                columnName == DB.TOM_CAT ||
                columnName == DB.CPY_ID)
                return true;

            return false;
        }
        #endregion Méthodes

        #region IDataErrorInfo Members
        string IDataErrorInfo.Error
        {
            get
            {
                // The row-level error is null only when both name and category are non-empty.
                // CPY_ID, though mandatory, is not checked here. DBNull.ToString returns an empty
                // string, so an unset column counts as missing.
                if (this.TOM_NAM.ToString() != string.Empty && this.TOM_CAT.ToString() != string.Empty)
                    return null;
                else
                    return Traduction.TradWord(TOOL.TooL_MissingParameters);
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                string result = null;

                // && binds tighter than ||, so this reads as (name column and name empty) or
                // (category column and category empty). Asking for any other column, for example
                // TOM_DIA1, always yields null.
                if (columnName == DB.TOM_NAM && this.TOM_NAM.ToString() == string.Empty ||
                    columnName == DB.TOM_CAT && this.TOM_CAT.ToString() == string.Empty)
                    result = Traduction.TradWord(TOOL.TooL_MissingParameters);

                return result;
            }
        }
        #endregion
    }
}
