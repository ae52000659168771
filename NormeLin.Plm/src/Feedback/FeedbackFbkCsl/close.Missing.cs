using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    // The SQL pieces the FeedbackFbkCsl_Factory queries join; their texts did not come with the commit.
    internal static class close
    {
        internal static class Feedbackfbkcsl
        {
            public static string ALLX_MACHN => throw new NotSupportedException("close.Feedbackfbkcsl.ALLX_MACHN: its body did not come with the commit");
            public static string AND_ => throw new NotSupportedException("close.Feedbackfbkcsl.AND_: its body did not come with the commit");
            public static string BRADAVAN_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.BRADAVAN_ID_: its body did not come with the commit");
            public static string BRCD_FROM_JOB => throw new NotSupportedException("close.Feedbackfbkcsl.BRCD_FROM_JOB: its body did not come with the commit");
            public static string BRCD_FROM_JOB_PHASE => throw new NotSupportedException("close.Feedbackfbkcsl.BRCD_FROM_JOB_PHASE: its body did not come with the commit");
            public static string BRCD_FROM_PHASE => throw new NotSupportedException("close.Feedbackfbkcsl.BRCD_FROM_PHASE: its body did not come with the commit");
            public static string BRCD_PRFX => throw new NotSupportedException("close.Feedbackfbkcsl.BRCD_PRFX: its body did not come with the commit");
            public static string CDT_GUID_ => throw new NotSupportedException("close.Feedbackfbkcsl.CDT_GUID_: its body did not come with the commit");
            public static string CDT_GUID_END_ => throw new NotSupportedException("close.Feedbackfbkcsl.CDT_GUID_END_: its body did not come with the commit");
            public static string CDT_GUID_MAT_ => throw new NotSupportedException("close.Feedbackfbkcsl.CDT_GUID_MAT_: its body did not come with the commit");
            public static string CMP_CPY_GUID => throw new NotSupportedException("close.Feedbackfbkcsl.CMP_CPY_GUID: its body did not come with the commit");
            public static string CMP_GUID_ => throw new NotSupportedException("close.Feedbackfbkcsl.CMP_GUID_: its body did not come with the commit");
            public static string CMP_GUID_END_ => throw new NotSupportedException("close.Feedbackfbkcsl.CMP_GUID_END_: its body did not come with the commit");
            public static string CPY_FILTER_ => throw new NotSupportedException("close.Feedbackfbkcsl.CPY_FILTER_: its body did not come with the commit");
            public static string CPY_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.CPY_ID_: its body did not come with the commit");
            public static string DATE_FROM_ => throw new NotSupportedException("close.Feedbackfbkcsl.DATE_FROM_: its body did not come with the commit");
            public static string DATE_TO_ => throw new NotSupportedException("close.Feedbackfbkcsl.DATE_TO_: its body did not come with the commit");
            public static string DTTM_FROM_ => throw new NotSupportedException("close.Feedbackfbkcsl.DTTM_FROM_: its body did not come with the commit");
            public static string DTTM_TO_ => throw new NotSupportedException("close.Feedbackfbkcsl.DTTM_TO_: its body did not come with the commit");
            public static string END_DATE_ => throw new NotSupportedException("close.Feedbackfbkcsl.END_DATE_: its body did not come with the commit");
            public static string EXISTS_BTTGNL__NO_INSIDE => throw new NotSupportedException("close.Feedbackfbkcsl.EXISTS_BTTGNL__NO_INSIDE: its body did not come with the commit");
            public static string FROM_ => throw new NotSupportedException("close.Feedbackfbkcsl.FROM_: its body did not come with the commit");
            public static string IN_OBJCT_ID_LIST => throw new NotSupportedException("close.Feedbackfbkcsl.IN_OBJCT_ID_LIST: its body did not come with the commit");
            public static string IN_TYP___MINONIX => throw new NotSupportedException("close.Feedbackfbkcsl.IN_TYP___MINONIX: its body did not come with the commit");
            public static string LANRINIX_EXPORT_93 => throw new NotSupportedException("close.Feedbackfbkcsl.LANRINIX_EXPORT_93: its body did not come with the commit");
            public static string LAST_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.LAST_ID_: its body did not come with the commit");
            public static string LORBEVIA_EXPORT_93 => throw new NotSupportedException("close.Feedbackfbkcsl.LORBEVIA_EXPORT_93: its body did not come with the commit");
            public static string MANUA_BARS_BY_OBJCTID_93 => throw new NotSupportedException("close.Feedbackfbkcsl.MANUA_BARS_BY_OBJCTID_93: its body did not come with the commit");
            public static string MINONIX_EXPORT_93 => throw new NotSupportedException("close.Feedbackfbkcsl.MINONIX_EXPORT_93: its body did not come with the commit");
            public static string MINONIX_NO_PLATE => throw new NotSupportedException("close.Feedbackfbkcsl.MINONIX_NO_PLATE: its body did not come with the commit");
            public static string MINONIX_PLATE => throw new NotSupportedException("close.Feedbackfbkcsl.MINONIX_PLATE: its body did not come with the commit");
            public static string NO_UPDATE_ => throw new NotSupportedException("close.Feedbackfbkcsl.NO_UPDATE_: its body did not come with the commit");
            public static string OBJECT_IDS_LIST => throw new NotSupportedException("close.Feedbackfbkcsl.OBJECT_IDS_LIST: its body did not come with the commit");
            public static string OPE_BRADAVAN_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.OPE_BRADAVAN_ID_: its body did not come with the commit");
            public static string OPE_DTTM_FROM_ => throw new NotSupportedException("close.Feedbackfbkcsl.OPE_DTTM_FROM_: its body did not come with the commit");
            public static string OPE_DTTM_TO_ => throw new NotSupportedException("close.Feedbackfbkcsl.OPE_DTTM_TO_: its body did not come with the commit");
            public static string ORDERED_PLAT_CPY_SLW_KMPS_WK_XP_XPO => throw new NotSupportedException("close.Feedbackfbkcsl.ORDERED_PLAT_CPY_SLW_KMPS_WK_XP_XPO: its body did not come with the commit");
            public static string ORDERED_XPCPY_WRK => throw new NotSupportedException("close.Feedbackfbkcsl.ORDERED_XPCPY_WRK: its body did not come with the commit");
            public static string ORDER_BY_ => throw new NotSupportedException("close.Feedbackfbkcsl.ORDER_BY_: its body did not come with the commit");
            public static string ORDER_DISTINCT => throw new NotSupportedException("close.Feedbackfbkcsl.ORDER_DISTINCT: its body did not come with the commit");
            public static string PRJCT_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.PRJCT_ID_: its body did not come with the commit");
            public static string PROD_PSR_ONL_DTS => throw new NotSupportedException("close.Feedbackfbkcsl.PROD_PSR_ONL_DTS: its body did not come with the commit");
            public static string PROD_PSR_PRJCT => throw new NotSupportedException("close.Feedbackfbkcsl.PROD_PSR_PRJCT: its body did not come with the commit");
            public static string START_DATE_ => throw new NotSupportedException("close.Feedbackfbkcsl.START_DATE_: its body did not come with the commit");
            public static string TORNETOR_EXPORT_93 => throw new NotSupportedException("close.Feedbackfbkcsl.TORNETOR_EXPORT_93: its body did not come with the commit");
            public static string TYPO_ID_ => throw new NotSupportedException("close.Feedbackfbkcsl.TYPO_ID_: its body did not come with the commit");
            public static string UNION_ => throw new NotSupportedException("close.Feedbackfbkcsl.UNION_: its body did not come with the commit");
            public static string VELREVIA_DTS_CPT => throw new NotSupportedException("close.Feedbackfbkcsl.VELREVIA_DTS_CPT: its body did not come with the commit");
            public static string VELREVIA_DTS_EXPORT => throw new NotSupportedException("close.Feedbackfbkcsl.VELREVIA_DTS_EXPORT: its body did not come with the commit");
            public static string WHERE_ => throw new NotSupportedException("close.Feedbackfbkcsl.WHERE_: its body did not come with the commit");
            public static string WHERE_OBJCT_ => throw new NotSupportedException("close.Feedbackfbkcsl.WHERE_OBJCT_: its body did not come with the commit");
        }
    }
}
