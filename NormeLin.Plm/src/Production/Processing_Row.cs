/*
 * Wraps one processing data row with typed accessors over its columns, and keeps its PCS_KO value
 * in step with the row's workstation and production entity. Setting WS_ID or PDE_ID runs
 * OnWS_IDChanged, and so does SetDefaultValue unless IgnoreError is true. That method finds the
 * entity through the owning Processing_Table's ProcessProductionData and copies PCS_KO from the
 * first matching row of the entity's WayValidTable. Optional accessors read columns a row may lack
 * and give DBNull.Value in their place, and a third constructor copies another row for
 * duplication.
 */
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Production
{
    [DebuggerDisplay("PCS_ID={this.PCS_ID}, PDE_ID={this.PDE_ID}, MEF_ID={this.MEF_ID}, WS_ID={this.WS_ID}, PCS_WS_TYP={this.PCS_WS_TYP}, PCS_QTY={this.PCS_QTY}")]
    public partial class Processing_Row : Row
    {
        // The column and relation names ProductionEntity_Part (another version) reads processing rows by: the
        // columns of this row, and the processing-to-source relation ProcessProductionManager reads (PCT_USE: chosen).
        public static class NameTable
        {
            public const string PDE_ID = "PDE_ID";
            public const string PCS_QTY = "PCS_QTY";
            public const string PCT_USE = "PCT_USE";
            public const string Processing_Processing_FKC = "ProcessingProcessingSrc";
            // The basket column of another version whose negative values 011's PathTransform stamps as exported; no part holds it (chosen).
            public const string PCS_BSKID = "PCS_BSKID";
        }
        public Boolean QtyUnit { get; set; }
        /// <summary>
        /// When true, SetDefaultValue skips the PCS_KO lookup; the WS_ID and PDE_ID setters still
        /// run it.
        /// </summary>
        public Boolean IgnoreError { get; set; }

        #region /// Champs DataRow
        public object PCS_ID { get { return this[lm.iwe(1238901)]; } }

        public object PCS_TIM_EST { get { return this[lm.iwe(1238844)]; } set { this[lm.iwe(1238792)] = value; } }

        public object MEF_ID { get { return this[lm.iwe(1238788)]; } set { this[lm.iwe(1238802)] = value; } }

        /// <summary>
        /// Each assignment reruns OnWS_IDChanged, so a PCS_KO value written before this setter runs
        /// can be overwritten.
        /// </summary>
        public object WS_ID { get { return this[lm.iwe(1239512)]; } set { this[lm.iwe(1240538)] = value; OnWS_IDChanged(); } }

        public object PCS_TIM { get { return this[lm.iwe(1240528)]; } set { this[lm.iwe(1242154)] = value; } }
        
        public object PCS_EXP { get { return this[lm.iwe(1242120)]; } set { this[lm.iwe(1242112)] = value; } }
        
        public object PCS_EXP_DATE { get { return this[lm.iwe(1242136)]; } set { this[lm.iwe(1242133)] = value; } }
        
        public object PCS_WS_TYP { get { return this[lm.iwe(1243106)]; } set { this[lm.iwe(1243133)] = value; } }
        
        public object PCS_OBL { get { return this[lm.iwe(1243073)]; } set { this[lm.iwe(1243097)] = value; } }

        /// <summary>
        /// Like WS_ID, assigning here reruns the PCS_KO lookup, because the lookup depends on both
        /// values.
        /// </summary>
        public object PDE_ID { get { return this[lm.iwe(1243089)]; } set { this[lm.iwe(1243048)] = value; OnWS_IDChanged(); } }

        public object PCS_QTY { get { return this[lm.iwe(1243232)]; } set { this[lm.iwe(1243196)] = value; } }
        
        public object PCS_TYP { get { return this[lm.iwe(1243141)]; } set { this[lm.iwe(1243165)] = value; } }

        // Read by Jalvavel.Processes.Plm's FeedbackProcess (column chosen: the name itself).
        public object PCS_LOT { get { return this["PCS_LOT"]; } set { this["PCS_LOT"] = value; } }
        
        public object PCS_KO { get { return this[lm.iwe(1243157)]; } set { this[lm.iwe(1244140)] = value; } }
        
        public object SUP_ID { get { return this[lm.iwe(1244148)]; } set { this[lm.iwe(1244099)] = value; } }
        
        public object SUP_NAM { get { return this[lm.iwe(1244122)]; } set { this[lm.iwe(1244114)] = value; } }
        
        public object NB_PART { get { return this[lm.iwe(1244074)]; } set { this[lm.iwe(1244093)] = value; } }
        #endregion

        #region /// Champs DataRow Optionel

        /// <summary>
        /// These getters check ContainProperty first and return DBNull.Value when the column is
        /// absent, so they can be read on rows of any table shape.
        /// </summary>
        public object WS_NAM { get { return ContainProperty(lm.iwe(1244085)) ? this[lm.iwe(1244085)] : DBNull.Value; } }

        /// <summary>
        /// The stored value is read as ProductionEntityType, with Piece passed as the fallback.
        /// Piece gives DBNull.Value and any other type gives its translated keyword, so a stored
        /// Piece shows blank while any other type shows its translated name.
        /// </summary>
        public object PDE_TYP { get { return ContainProperty(lm.iwe(1244044)) ? (ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType((object)this[lm.iwe(1244044)], ValvoNia.Base.Enums.ProductionEntityType.Piece) is ValvoNia.Base.Enums.ProductionEntityType.Piece ? DBNull.Value : (object)ValvoNia.Base.Traduction.TradWord(ValvoNia.Base.Traduction.GetTradEnumKeyWord(ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType((object)this[lm.iwe(1244044)], ValvoNia.Base.Enums.ProductionEntityType.Piece)))) : DBNull.Value; } }

        public object ENTITY_NAME { get { return ContainProperty(lm.iwe(1244054)) ? this[lm.iwe(1244054)] : DBNull.Value; } }

		public object WEIGHT_PROCESSING { get { return ContainProperty(lm.iwe(1244026)) ? this[lm.iwe(1244026)] : DBNull.Value; } }

        /// <summary>
        /// The setter discards the value without error when the column is absent; WS_CON behaves
        /// the same way.
        /// </summary>
        public object PCS_TIM_TOT { get { return ContainProperty(lm.iwe(1243941)) ? this[lm.iwe(1243941)] : DBNull.Value; } set { if (ContainProperty(lm.iwe(1243929))) { this[lm.iwe(1243929)] = value; } } }

        public object HAN_ID { get { return ContainProperty(lm.iwe(1243828)) ? this[lm.iwe(1243828)] : DBNull.Value; } }

        public object WS_CON { get { return ContainProperty(lm.iwe(1244661)) ? this[lm.iwe(1244661)] : DBNull.Value; } set { if (ContainProperty(lm.iwe(1244637))) { this[lm.iwe(1244637)] = value; } } }

        #endregion

        #region /// Constructors
        public Processing_Row(DataRow dtRow) : base(dtRow) { }
        public Processing_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Builds a copy for duplication: it takes processingRow's fields but resets PCS_EXP and
        /// PCS_TIM to 0 and PCS_EXP_DATE to DBNull.Value, and it does not copy PCS_ID.
        /// </summary>
        public Processing_Row(DataTable dt, Processing_Row processingRow) : base(dt)
        {
            #region Used for duplicate
            MEF_ID = processingRow.MEF_ID;
            PCS_EXP = 0;
            PCS_EXP_DATE = DBNull.Value;
            PCS_OBL = processingRow.PCS_OBL;
            PCS_TIM = 0;
            PCS_WS_TYP = processingRow.PCS_WS_TYP;
            // Setting WS_ID here and PDE_ID below each rerun the PCS_KO lookup, and the first run
            // sees this row's PDE_ID before it is copied. PCS_KO is assigned last, so the source
            // row's value replaces whatever the lookups wrote.
            WS_ID = processingRow.WS_ID;
            PCS_QTY = processingRow.PCS_QTY;
            PCS_TYP = processingRow.PCS_TYP;
            PDE_ID = processingRow.PDE_ID;
            PCS_KO = processingRow.PCS_KO;
            #endregion
        }
        #endregion
        public override void SetDefaultValue()
        {
            #region /// Spécifique à l'entité
            // Five columns start at zero, along with PCS_TYP.
            this[lm.iwe(1244564)] = 0;
            this[lm.iwe(1244492)] = 0;
            this[lm.iwe(1244861)] = 0;
            this[lm.iwe(1244837)] = 0;
            this[lm.iwe(1244808)] = 0;
            PCS_TYP = 0;
            #endregion
            // Running the lookup after the zeroing gives a new row its PCS_KO from the way table,
            // or 0 when nothing matches.
            if (!IgnoreError)
            {
                OnWS_IDChanged();
            }
        }

        /// <summary>
        /// Acts only when the row belongs to a Processing_Table that has ProcessProductionData. It
        /// finds the entity keyed by PDE_ID, filters that entity's WayValidTable with WS_ID
        /// appended to the filter text, and takes PCS_KO from the first match. Without a match,
        /// PCS_KO keeps its current value.
        /// </summary>
        void OnWS_IDChanged()
        {
            Processing_Table table = Table as Processing_Table;
            if (table != null && table.ProcessProductionData != null)
            {
                ProductionEntity p = table.ProcessProductionData.ProductionEntityTable.FindPrimaryKey(new object[] { this.PDE_ID }).ProductionEntity;
                if (p != null)
                {
                    DataRow[] wiw = p.WayValidTable.SelectDataRows(lm.iwe(1212837) + this.WS_ID);
                    if (wiw.Length > 0) PCS_KO = wiw[0][lm.iwe(1213790)].ToInt32(0);
                }
            }
            // For rows in a Processing_Table, a PCS_KO still equal to DBNull.Value after the
            // lookup becomes 0; rows in other tables are left unchanged.
            if (Table is Processing_Table && PCS_KO == DBNull.Value) PCS_KO = 0;
        }
    }
}
