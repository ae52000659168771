/*
 * Row of LS_PREASS_REV holding a sub-assembly line plus its revision range PREASS_REV_DEB to
 * PREASS_REV_FIN as raw values; the third constructor builds it from a SubAssembly_Row.
 */
namespace NormeLin.Plm.SubAssembly_Rev
{
    public class SubAssembly_Rev_Row : NormeLin.Plm.SubAssembly.SubAssembly_Base_Row
    {
        public object PREASS_REV_DEB { get { return this["PREASS_REV_DEB"]; } set { this["PREASS_REV_DEB"] = value; } }
        public object PREASS_REV_FIN { get { return this["PREASS_REV_FIN"]; } set { this["PREASS_REV_FIN"] = value; } }

        public SubAssembly_Rev_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public SubAssembly_Rev_Row(System.Data.DataTable dt) : base(dt) { }
        public SubAssembly_Rev_Row(System.Data.DataTable dt, NormeLin.Plm.SubAssembly.SubAssembly_Row subassemblyrow) : base(dt, subassemblyrow) { }

    } // endclass
}
