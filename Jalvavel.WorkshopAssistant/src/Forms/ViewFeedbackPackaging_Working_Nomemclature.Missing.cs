using System.Data;
using NormeLin.Plm.Feedback.ViewFeedbackPackaging;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (in no part; written from FormPackagingManager, which builds its parts grid from it): the columns of
    /// the shipping screen's parts view. Where this tree's packaging view holds the column, the descriptor names it
    /// (drawing DWG_NAM, steel grade ACIER_NAME, length FBK_LEN, width FBK_WDT, weight PCE_PDS, unit FBK_UNI); the others
    /// (revision, assembly type, level, task, routing, location, package image) are in no view of this tree: each reads
    /// the view's column of its own name, which stays empty.
    /// </summary>
    internal static class ViewFeedbackPackaging_Working_Nomemclature
    {
        public static readonly DataColumn PAR_DWG_NUM_Col = new DataColumn(nameof(ViewFeedbackPackaging_Row.DWG_NAM));
        public static readonly DataColumn MAT_COD_Col = new DataColumn("ACIER_NAME");
        public static readonly DataColumn PAR_DBX_LGT_Col = new DataColumn(nameof(ViewFeedbackPackaging_Row.FBK_LEN));
        public static readonly DataColumn PAR_DBX_WID_Col = new DataColumn(nameof(ViewFeedbackPackaging_Row.FBK_WDT));
        public static readonly DataColumn PCE_PDS_Col = new DataColumn(nameof(ViewFeedbackPackaging_Row.PCE_PDS));
        public static readonly DataColumn LIBUNITE_MM_Col = new DataColumn(nameof(ViewFeedbackPackaging_Row.FBK_UNI));
        public static readonly DataColumn PAR_DWG_REV_Col = new DataColumn("PAR_DWG_REV");
        public static readonly DataColumn ASS_TYPE_Col = new DataColumn("ASS_TYPE");
        public static readonly DataColumn FLO_NUM_Col = new DataColumn("FLO_NUM");
        public static readonly DataColumn TSK_NAM_Col = new DataColumn("TSK_NAM");
        public static readonly DataColumn ROU_NUM_Col = new DataColumn("ROU_NUM");
        public static readonly DataColumn GR_LOC_Col = new DataColumn("GR_LOC");
        public static readonly DataColumn PAC_IMG_70x60_PATH_CALC_Col = new DataColumn("PAC_IMG_70x60_PATH_CALC");
    }
}
