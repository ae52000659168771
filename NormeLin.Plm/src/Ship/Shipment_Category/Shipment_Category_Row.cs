using System;
using System.Diagnostics;
using ValvoNia.Base.Data;
using System.Data;

namespace NormeLin.Plm.Ship.Shipment_Category
{
    #region Shipment_Category_Row

    /// <summary>
    /// Row of the shipment category table
    /// </summary>
    [DebuggerDisplay("SHP_CAT_ID={this.SHP_CAT_ID}, SHP_CAT_NAM={this.SHP_CAT_NAM}, SHP_CAT_DES={this.SHP_CAT_DES}")]
    public class Shipment_Category_Row : Row
    {
        #region Getter/s Setter/s

        /// <summary>
        /// The primary key is exposed read-only here, so SHP_CAT_ID cannot be reassigned through
        /// this row.
        /// </summary>
        public Object SHP_CAT_ID => this[Shipment_Category_Table.SHP_CAT_ID];

        public Object SHP_CAT_NAM
        {
            get => this[Shipment_Category_Table.SHP_CAT_NAM];
            set => this[Shipment_Category_Table.SHP_CAT_NAM] = value;
        }

        public Object SHP_CAT_DES
        {
            get => this[Shipment_Category_Table.SHP_CAT_DES];
            set => this[Shipment_Category_Table.SHP_CAT_DES] = value;
        }

        public Object SHP_COLOR
        {
            get => this[Shipment_Category_Table.SHP_COLOR];
            set => this[Shipment_Category_Table.SHP_COLOR] = value;
        }

        #endregion

        #region Constructor/s

        /// <summary>
        /// Constructor of the row
        /// </summary>
        /// <param name="dtRow"></param>
        public Shipment_Category_Row(DataRow dtRow) : base(dtRow) { }

        /// <summary>
        /// Constructor of the row based on the datatable
        /// </summary>
        /// <param name="dt"></param>
        public Shipment_Category_Row(DataTable dt) : base(dt) { }

        #endregion

        #region 0verride function/s

        /// <summary>
        /// Met a jour les valeurs du row a partir des valeurs par defaut de la table.
        /// </summary>
        public override void SetDefaultValue()
        {
            // The base defaults are applied first so that the color set below is not overwritten
            // by them.
            base.SetDefaultValue();
            // -1 is stored as the color whenever table defaults are applied to a new category row.
            SHP_COLOR = -1;
        }

        #endregion


    }
    #endregion
}
