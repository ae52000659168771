#region Imports nécessaires.
using System;
using System.Data;
using NormeLin;
using System.Diagnostics;
#endregion

namespace NormeLin.Base.DeliveryDetailProject
{
    /// <summary>Description de la ligne de la table DELIVERY_DET_PROJECT</summary>
    [DebuggerDisplay("DLD_ID={this.DLD_ID}, COM_ID={this.COM_ID}, CNT_ID={this.CNT_ID}, NES_ID={this.NES_ID}, DLP_QTY={this.DLP_QTY}")]
    public class DeliveryDetailProject_Row : NormeLin.Row
    {
        /// <summary>Retourne ou définit la valeur de la colonne DLD_ID de la ligne.<para>DLD_ID = Champ clé</para></summary>
        public Object DLD_ID
        {
            // The key column name comes from the DELIVERY_DET description, so this row shares its
            // key with the delivery detail row.
            get { return this[NormeLin.Base.DeliveryDetail.DeliveryDetail_Table.Description.Fields.DLD_ID]; }
            set { this[NormeLin.Base.DeliveryDetail.DeliveryDetail_Table.Description.Fields.DLD_ID] = value; }
        }


        /// <summary>Retourne ou définit la valeur de la colonne COM_ID de la ligne.<para>COM_ID Not Null = BIGINT</para></summary>
        public Object COM_ID
        {
            get { return this[DeliveryDetailProject_Table.Description.Fields.COM_ID]; }
            set { this[DeliveryDetailProject_Table.Description.Fields.COM_ID] = value; }
        }


        /// <summary>Retourne ou définit la valeur de la colonne CNT_ID de la ligne.<para>CNT_ID Not Null = BIGINT</para></summary>
        public Object CNT_ID
        {
            get { return this[DeliveryDetailProject_Table.Description.Fields.CNT_ID]; }
            set { this[DeliveryDetailProject_Table.Description.Fields.CNT_ID] = value; }
        }


        /// <summary>Retourne ou définit la valeur de la colonne NES_ID de la ligne.<para>NES_ID Not Null = BIGINT</para></summary>
        public Object NES_ID
        {
            get { return this[DeliveryDetailProject_Table.Description.Fields.NES_ID]; }
            set { this[DeliveryDetailProject_Table.Description.Fields.NES_ID] = value; }
        }


        /// <summary>Retourne ou définit la valeur de la colonne DLP_QTY de la ligne.<para>DLP_QTY Not Null = INT</para></summary>
        public Object DLP_QTY
        {
            get { return this[DeliveryDetailProject_Table.Description.Fields.DLP_QTY]; }
            set { this[DeliveryDetailProject_Table.Description.Fields.DLP_QTY] = value; }
        }


        /// <summary>
        /// These names are not declared columns; they exist only when the query that loaded the row
        /// returned them, and DBNull is returned otherwise.
        /// </summary>
        public object COM_NAM { get { if (!this.ContainProperty("COM_NAM")) return DBNull.Value; return this["COM_NAM"]; } }
        public object CNT_NAM { get { if (!this.ContainProperty("CNT_NAM")) return DBNull.Value; return this["CNT_NAM"]; } }
        public object NES_BON { get { if (!this.ContainProperty("NES_BON")) return DBNull.Value; return this["NES_BON"]; } }

        #region Construction des DataRow et de l'objet DataTable director.
        public DeliveryDetailProject_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public DeliveryDetailProject_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion

        /// <summary>
        /// No defaults are set, so new rows carry no values until the caller fills every column.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
