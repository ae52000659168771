/*
 * Stores pairs of material ids that count as equivalent, read from MAT_EQU through a stored
 * procedure into a bindable table of typed rows, and resolves either id of a pair to the other.
 * The factory fills the table and keeps the data adapter it used in a static field. Save passes
 * that same adapter back, whether it is called directly or through the table's save hook, so every
 * table shares whatever adapter the last GetAll left there. Each row reports itself invalid while
 * either id is missing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.ComponentModel;

namespace NormeLin.Base.MaterialEquality
{
    #region Definition

    #region Table
    public class MaterialEquality_Table : Table<MaterialEquality_Row>
    {
        public MaterialEquality_Table(SP_DataTable dt) : base(dt)
        {
            // Enabling AllowNew lets bound grids create rows, and OnAddingNew supplies the object
            // they receive.
            AllowNew = true;
        }

        public MaterialEquality_Table() : base()
        {
            AllowNew = true;
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // A row is built only when no earlier handler supplied one; it is created on the
            // underlying table and registered through NewRow before the binding list gets it.
            if (e.NewObject == null)
            {
                var mediatorRow = new MaterialEquality_Row(GetTable());
                NewRow(mediatorRow, false);
                e.NewObject = mediatorRow;
            }
            base.OnAddingNew(e);
        }

        protected override void SetDescription()
        {
            nomTable = "MAT_EQU";
            // No single id column is set; the key is the composite of both material ids instead.
            sChampId = "";
            CreateColumn();
            CreateKey("MAT_ID1", "MAT_ID2");
            CreateStandardColumn("MAT_ICO1", "MAT_ICO2", "MAT_NAM1", "MAT_NAM2");
        }

        protected override void GoFactorySave()
        {
            MaterialEquality_Factory.Save(this);
        }

        public int? FindEquality(int matId)
        {
            // First tries FindPrimaryKey with matId alone, and a hit returns that row's MAT_ID2
            // without further search.
            MaterialEquality_Row row = null;
            if ((row = FindPrimaryKey(matId)) != null)
            {
                return row.MAT_ID2.ToInt32();
            }

            // The fallback matches matId on either side of a pair; matId is an int, so only digits
            // enter the filter text.
            var rows = SelectDataRows($"MAT_ID1 = {matId} OR MAT_ID2 = {matId}");
            // Only a single match is used: for a row (5, 9), matId 9 fails MAT_ID1 == 9 and
            // returns 5; zero or several matches return null.
            if (rows is object && rows.Length == 1)
            {
                return (rows[0]["MAT_ID1"].ToInt32() == matId ? rows[0]["MAT_ID2"] : rows[0]["MAT_ID1"]).ToInt32();
            }

            return null;
        }

    }

    #endregion Table

    #region Factory
    public static class MaterialEquality_Factory
    {
        /// <summary>
        /// Set by GetAll and reused by every later Save, so all tables share it.
        /// </summary>
        private static DbDataAdapter dta;

        #region Function

        public static MaterialEquality_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            try
            {
                if (cnxObject == null)
                {
                    cnxObject = ConnexionManager.Default;
                }

                // The adapter is passed by ref so GetSPAll can hand back the one used for this
                // read, which Save relies on.
                var dtMaterialEquality = cnxObject.GetSPAll("MAT_EQU_Req1", ref dta);
                // Nulls are allowed on both key columns so a row with an empty id can sit in the
                // table while the row's IDataErrorInfo flags it as mandatory.
                dtMaterialEquality.Columns["MAT_ID1"].AllowDBNull = true;
                dtMaterialEquality.Columns["MAT_ID2"].AllowDBNull = true;

                return new MaterialEquality_Table(dtMaterialEquality);
            }
            catch
            {
                // Any failure, including a missing column, yields null, so callers have to check
                // the result.
                return null;
            }
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.DeleteAll("MAT_EQU_DelAll");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            return cnxObject.GetRowCount("MAT_EQU");
        }

        public static void Save(MaterialEquality_Table tblMaterialEquality, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Saves with the adapter kept from the last GetAll rather than one built for this
            // table.
            cnxObject.SaveTable(dta, tblMaterialEquality);
        }
        #endregion Function.
    }
    #endregion Factory

    #region DataRow

    [DebuggerDisplay("MAT_ID1={this.MAT_ID1}, MAT_ID2={this.MAT_ID2}, MAT_NAM1={this.MAT_NAM1}, MAT_NAM2={this.MAT_NAM2}")]
    public class MaterialEquality_Row : Row, IMandatoryPropertyObject, IDataErrorInfo
    {
        #region Propriétés

        public object MAT_ID1 { get => this["MAT_ID1"]; set => this["MAT_ID1"] = value; }

        public object MAT_ID2 { get => this["MAT_ID2"]; set => this["MAT_ID2"] = value; }

        public object MAT_NAM1 { get => this["MAT_NAM1"]; set => this["MAT_NAM1"] = value; }

        public object MAT_NAM2 { get => this["MAT_NAM2"]; set => this["MAT_NAM2"] = value; }
        #endregion

        public MaterialEquality_Row(DataRow dtRow) : base(dtRow) { }

        public MaterialEquality_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        { }

        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                // The row-level error is null only when both ids hold a value; one missing id
                // gives the translated mandatory message.
                if (!MAT_ID1.IsNullOrDbNull() && !MAT_ID2.IsNullOrDbNull())
                {
                    return null;
                }
                return Traduction.TradWord(RowErrorMsg.Mandatory.GetDescription());
            }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                bool res = false;
                // Columns other than the two ids never report an error.
                switch (columnName)
                {
                    case "MAT_ID1":
                        res = MAT_ID1.IsNullOrDbNull();
                        break;
                    case "MAT_ID2":
                        res = MAT_ID2.IsNullOrDbNull();
                        break;
                }

                if (res)
                {
                    return Traduction.TradWord(RowErrorMsg.Mandatory.GetDescription());
                }
                return null;
            }
        }

        /// <summary>
        /// Mirrors the two columns the IDataErrorInfo members check.
        /// </summary>
        public bool IsMandatoryField(string columnName)
        {
            switch (columnName)
            {
                case "MAT_ID1":
                case "MAT_ID2":
                    return true;
                default:
                    return false;
            }
        }
    }

    #endregion DataRow
    #endregion Definition
}
