namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Column names of the part row that another version's part-product manager (FormPartProductManager) reads and writes
    /// as PartCol; in no part. Each is the column of the same name (chosen): 030's part row holds TRT_NOM, FFAM_ID and
    /// PCE_CODE; PCE_PRD_NOM, PCE_PARAM, PCE_UNI_WEIGHT, PCE_CLA and PCE_NRM are not among its columns, so writing them fails at run time.
    /// </summary>
    internal static class PartCol
    {
        public const string PCE_PRD_NOM = "PCE_PRD_NOM";
        public const string PCE_PARAM = "PCE_PARAM";
        public const string TRT_NOM = "TRT_NOM";
        public const string FFAM_ID = "FFAM_ID";
        public const string PCE_UNI_WEIGHT = "PCE_UNI_WEIGHT";
        public const string PCE_CLA = "PCE_CLA";
        public const string PCE_CODE = "PCE_CODE";
        public const string PCE_NRM = "PCE_NRM";
        // The part's key column, through which the part screen (FormPartManager) ties a part's blueprints to it.
        public const string PCE_ID = "PCE_ID";
    }

    /// <summary>
    /// Property names of the part view row that the part-product manager compares against as PartViewCol; in no part.
    /// Each is the property of the same name (PartView_Row.PRD_ID, PCE_QTE).
    /// </summary>
    internal static class PartViewCol
    {
        public const string PRD_ID = "PRD_ID";
        public const string PCE_QTE = "PCE_QTE";
        // The part row's properties whose changes the part screen (FormPartManager.PartrowPropertyChanged) follows.
        public const string PCE_MAN = "PCE_MAN";
        public const string COM_ID = "COM_ID";
        public const string PCE_DRS = "PCE_DRS";
    }

    /// <summary>
    /// Column names of the part-revision table that another version's part screen (FormPartManager) shows in its revision
    /// grid, as Part_Rev; in no part. Name is 030's Part_Rev_Table.Name; the columns are each the name the code gives them
    /// (chosen): 030's revision row does not hold them under these names, so those cells stay empty at run time.
    /// </summary>
    internal static class Part_Rev
    {
        public const string Name = NormeLin.Plm.Part_Rev.Part_Rev_Table.Name;
        public const string V_REV = "V_REV";
        public const string TODEL = "TODEL";
        public const string BOM_LIB_0 = "BOM_LIB_0";
        public const string DAT_CRE = "DAT_CRE";
    }

    /// <summary>
    /// The column of Assembly_Factory.GetAssembliesProductManagementInfo's result that the part-product manager reads as
    /// AssemblyCol.ASY_MAJP, a new part's markup: the automatic markup coefficient, the column 030's AssemblyView_Row reads
    /// from the same query.
    /// </summary>
    internal static class AssemblyCol
    {
        public const string ASY_MAJP = "coefficient_majoration_auto";
    }

    /// <summary>
    /// The table name under which another version's part screen (FormPartViewBaseManager) locks a part, and names the
    /// source of a new part's linked documents; in no part (chosen: the name the code gives it).
    /// </summary>
    internal static class Tables
    {
        public const string PCE = "PCE";
    }

    /// <summary>
    /// The key of the column-to-value header under which FormPartViewBaseManager hands a new part's linked documents the
    /// name of their source table; in no part (chosen: the name the code gives it).
    /// </summary>
    internal static class HeaderKey
    {
        public const string BASE_ID = "BASE_ID";
    }
}
