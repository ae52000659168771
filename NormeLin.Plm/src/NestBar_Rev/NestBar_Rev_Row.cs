/*
 * Row type for NestBar_Rev_Table. It inherits the bar fields from NestBar_Base_Row and adds
 * BAR_REV_DEB and BAR_REV_FIN as untyped object properties that read and write the row's cells.
 */
using NormeLin.Plm.NestBar;
using System.Data;

namespace NormeLin.Plm.NestBar_Rev
{
    public class NestBar_Rev_Row : NestBar_Base_Row
    {
        /// <summary>
        /// BAR_REV_DEB is part of the table key, together with ID_NESTBAR.
        /// </summary>
        public object BAR_REV_DEB { get { return this["BAR_REV_DEB"]; } set { this["BAR_REV_DEB"] = value; } }
        public object BAR_REV_FIN { get { return this["BAR_REV_FIN"]; } set { this["BAR_REV_FIN"] = value; } }


        public NestBar_Rev_Row(DataRow dtRow) : base(dtRow) { }
        public NestBar_Rev_Row(DataTable dt) : base(dt) { }
        public NestBar_Rev_Row(DataTable dt, DataRow nestBarrow) : base(dt, nestBarrow) { }


    }
}
