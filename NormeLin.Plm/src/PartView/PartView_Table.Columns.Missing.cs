namespace NormeLin.Plm.PartView
{
    // Column names of the part rows that another version's multi-part editor (053, FormPartMultiModifManager) reads
    // through its table; each is its own name, the column of the part row's property of the same name.
    public partial class PartView_Table
    {
        public string PCE_DES => "PCE_DES";
        public string PCE_CMT1 => "PCE_CMT1";
        public string PCE_CMT2 => "PCE_CMT2";
        public string PCE_CMT3 => "PCE_CMT3";
        public string PCE_APP => "PCE_APP";
        public string PCE_MAN => "PCE_MAN";
        public string SUP_ID => "SUP_ID";
        public string GRP_ID => "GRP_ID";
        public string TRT_ID => "TRT_ID";
        public string PNT_ID => "PNT_ID";
        public string PCE_TYP_ID => "PCE_TYP_ID";
    }
}
