/*
 * Wraps one data row of xplm.SinglePartProgram. Each property reads and writes the column of the
 * same name through the base indexer and passes values as untyped objects, so callers cast them
 * themselves. SetDefaultValue fills the unit and both timestamps, and ToString builds a short
 * label from the ID and the three identifying columns.
 */
using NormeLin;
using System;

namespace Jalvavel.Interfaces.Alnelix.Data
{
    public class SinglePartProgram_Row : Row
    {
        #region Prop

        /// <summary>
        /// All properties use the column name as a literal string, so a renamed column must be
        /// changed here and in SinglePartProgram_Table.Description.Fields.
        /// </summary>
        public object ID
        {
            get { return this["ID"]; }
            set { this["ID"] = value; }
        }
        public object PartCode
        {
            get { return this["PartCode"]; }
            set { this["PartCode"] = value; }
        }
        public object WorkOrder
        {
            get { return this["WorkOrder"]; }
            set { this["WorkOrder"] = value; }
        }
        public object WorkCenter
        {
            get { return this["WorkCenter"]; }
            set { this["WorkCenter"] = value; }
        }
        public object Quantity
        {
            get { return this["Quantity"]; }
            set { this["Quantity"] = value; }
        }
        public object UOM
        {
            get { return this["UOM"]; }
            set { this["UOM"] = value; }
        }
        public object PlannedDateTime
        {
            get { return this["PlannedDateTime"]; }
            set { this["PlannedDateTime"] = value; }
        }
        public object Weight
        {
            get { return this["Weight"]; }
            set { this["Weight"] = value; }
        }
        public object ImagePath
        {
            get { return this["ImagePath"]; }
            set { this["ImagePath"] = value; }
        }
        public object PublishedDateTime
        {
            get { return this["PublishedDateTime"]; }
            set { this["PublishedDateTime"] = value; }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Both constructors only pass their argument to the Row base: one takes an existing
        /// DataRow, the other a DataTable.
        /// </summary>
        public SinglePartProgram_Row(System.Data.DataRow dtRow) : base(dtRow)
        {

        }
        public SinglePartProgram_Row(System.Data.DataTable dt) : base(dt)
        {

        }
        #endregion

        #region Generic
        /// <summary>
        /// The unit defaults to "PCS". DateTimeOffset.Now is read twice, so the planned and
        /// published times can differ by a few ticks.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.UOM = "PCS";
            this.PlannedDateTime = DateTimeOffset.Now;
            this.PublishedDateTime = DateTimeOffset.Now;

        }

        public override string ToString()
        {
            // For example, ID 12, PartCode "A1", WorkOrder "W9" and WorkCenter "C2" give "12:
            // A1/W9/C2".
            return string.Format("{0}: {1}/{2}/{3}", ID, PartCode, WorkOrder, WorkCenter);
        }

        #endregion


    }

}
