/*
 * Row and table types for ShippingFreeProduct records are defined here. Each row property reads
 * and writes the row indexer by column name and returns object, so callers must convert the values
 * themselves. The table declares seven columns with SFP_ID as its key and id field, adds all the
 * standard columns, and saves through ShippingFreeProduct_Factory.Save.
 */
namespace NormeLin.Plm.Ship.ShippingFreeProduct
{
    using NormeLin;
    using Jalvavel.Logic;
    using NormeLin.Base;
    using ZalneBex.Enums;
    using System.Data.Common;
    using DevComponents.DotNetBar;

    /// <summary>
    /// The debugger view shows only four of the seven columns.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("SFP_ID={this.SFP_ID}, SFP_NAM={this.SFP_NAM}, SFP_QTY={this.SFP_QTY}, SFP_PDS={this.SFP_PDS}")]
    public class ShippingFreeProduct_Row : Row
    {
        public object SFP_ID { get { return this["SFP_ID"]; } set { this["SFP_ID"] = value; } }
        public object SFP_NAM { get { return this["SFP_NAM"]; } set { this["SFP_NAM"] = value; } }
        public object SFP_QTY { get { return this["SFP_QTY"]; } set { this["SFP_QTY"] = value; } }
        public object SFP_PDS { get { return this["SFP_PDS"]; } set { this["SFP_PDS"] = value; } }
        public object SFP_LEN { get { return this["SFP_LEN"]; } set { this["SFP_LEN"] = value; } }
        /// <summary>
        /// The property is spelled SPF_WDT, but it reads and writes the SFP_WDT column.
        /// </summary>
        public object SPF_WDT { get { return this["SFP_WDT"]; } set { this["SFP_WDT"] = value; } }
        public object SFP_SUR { get { return this["SFP_SUR"]; } set { this["SFP_SUR"] = value; } }

        public ShippingFreeProduct_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public ShippingFreeProduct_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// This adds nothing to the base defaults.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }
    }

    public class ShippingFreeProduct_Table : Table<ShippingFreeProduct_Row>
    {

        /// <summary>
        /// Unlike Shipment_Category_Table, neither constructor sets sChampId; it is set only in
        /// SetDescription.
        /// </summary>
        public ShippingFreeProduct_Table(SP_DataTable dt) : base(dt) { }
        public ShippingFreeProduct_Table() { }

        protected override void SetDescription()
        {
            sChampId = "SFP_ID";
            nomTable = "ShippingFreeProduct";
            CreateColumn(new string[] { "SFP_ID", "SFP_NAM", "SFP_QTY", "SFP_PDS", "SFP_LEN", "SFP_WDT", "SFP_SUR" });
            CreateKey(new string[] { "SFP_ID" });
            // This uses the no-argument form rather than the per-flag CreateStandardColumn call.
            CreateAllStandardColumn();
        }

        protected override void GoFactorySave()
        {
            ShippingFreeProduct_Factory.Save(this);
        }
    }
}
