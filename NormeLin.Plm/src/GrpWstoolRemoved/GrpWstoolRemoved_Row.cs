/*
 * Typed row over GRP_WSTOOLS_REMOVED. GRP_ID, WS_ID and TOL_ID are exposed as untyped objects that
 * read and write the base Row indexer by column name, so no conversion or null handling happens
 * here.
 */
namespace NormeLin.Plm.GrpWstoolRemoved
{
    public partial class GrpWstoolRemoved_Row : Row
    {
        const string GRP_ID_col = "GRP_ID";
        const string WS_ID_col = "WS_ID";
        const string TOL_ID_col = "TOL_ID";
        public object GRP_ID
        {
            get { return this[GRP_ID_col]; }
            set { this[GRP_ID_col] = value; }
        }
        public object WS_ID
        {
            get { return this[WS_ID_col]; }
            set { this[WS_ID_col] = value; }
        }
        public object TOL_ID
        {
            get { return this[TOL_ID_col]; }
            set { this[TOL_ID_col] = value; }
        }
        public GrpWstoolRemoved_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public GrpWstoolRemoved_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Sets no defaults, so a new row gets no values from this method.
        /// </summary>
        public override void SetDefaultValue()
        {
        }
    }
}
