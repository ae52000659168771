using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL text pieces the Part_Factory loaders (GetPartBarreFabjob, GetBySlcId ...) build their queries from.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Part_Queries
    {
        public static string Part
        {
            get { throw new NotSupportedException("Part_Queries.Part: its body did not come with the commit"); }
        }

        public static string SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_ONE_FIELDS
        {
            get { throw new NotSupportedException("Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_ONE_FIELDS: its body did not come with the commit"); }
        }

        public static string GET_SHAPE_ONLY_INMEM_ONE_FIELDS
        {
            get { throw new NotSupportedException("Part_Queries.GET_SHAPE_ONLY_INMEM_ONE_FIELDS: its body did not come with the commit"); }
        }

        public static string SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN
        {
            get { throw new NotSupportedException("Part_Queries.SPTABLE_JOIN_ONLY_MAINPART_SHAPE_INMEM_FIELDS_DESCLSTN: its body did not come with the commit"); }
        }

        public static string WITH_ID_AS_nesId
        {
            get { throw new NotSupportedException("Part_Queries.WITH_ID_AS_nesId: its body did not come with the commit"); }
        }

        public static string GET_NESTING_WITH_PART
        {
            get { throw new NotSupportedException("Part_Queries.GET_NESTING_WITH_PART: its body did not come with the commit"); }
        }

        public static string NESTING_MECF_MECF_GET_ALL
        {
            get { throw new NotSupportedException("Part_Queries.NESTING_MECF_MECF_GET_ALL: its body did not come with the commit"); }
        }

        public static string WITH_ID_AS_slcId
        {
            get { throw new NotSupportedException("Part_Queries.WITH_ID_AS_slcId: its body did not come with the commit"); }
        }

        public static string GET_PART_WSID_OR_MCID
        {
            get { throw new NotSupportedException("Part_Queries.GET_PART_WSID_OR_MCID: its body did not come with the commit"); }
        }

        public static string SPTABLE_JOIN_COMPLETE_MAINPART_SHAPE_INMEM_E_FIELDS_DESCLSTN
        {
            get { throw new NotSupportedException("Part_Queries.SPTABLE_JOIN_COMPLETE_MAINPART_SHAPE_INMEM_E_FIELDS_DESCLSTN: its body did not come with the commit"); }
        }

        public static string EACH_PART_WSMC_MEFWS_WS_BY_WSLIST
        {
            get { throw new NotSupportedException("Part_Queries.EACH_PART_WSMC_MEFWS_WS_BY_WSLIST: its body did not come with the commit"); }
        }

        public static string SUBCONTRACTOR_FIELD_NAME_subcontractor_companyId
        {
            get { throw new NotSupportedException("Part_Queries.SUBCONTRACTOR_FIELD_NAME_subcontractor_companyId: its body did not come with the commit"); }
        }
    }
}
