/*
 * Typed row for the group-tool link table, exposing GRP_ID, TOL_ID and GTO_FLG as untyped objects
 * read and written by column name through the base indexer.
 */
using System.Data;

namespace NormeLin.Plm.GrpTool
{
    public class GrpTool_Row: Row
    {

        public object GRP_ID
        {
            get { return this["GRP_ID"]; }
            set { this["GRP_ID"] = value; }
        }
        public object TOL_ID
        {
            get { return this["TOL_ID"]; }
            set { this["TOL_ID"] = value; }
        }
        /// <summary>
        /// GrpTool_Factory.TestGrpToolForUsi treats flag 1 as required and flag 2 as forbidden.
        /// </summary>
        public object GTO_FLG
        {
            get { return this["GTO_FLG"]; }
            set { this["GTO_FLG"] = value; }
        }


        public GrpTool_Row(DataRow dtRow) : base(dtRow) { }
        public GrpTool_Row(DataTable dt) : base(dt) { }
        
    }
}
