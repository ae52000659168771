using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    // The link type ids of the bundle and operation feedbacks that GetPsrFeedbackBundle lists; nothing in the tree shows their values.
    public static partial class FeedbackFbkTyp_Factory
    {
        public static int FFC_TYP_LNK_ID_BUNDLE_ON_MV_PA => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_PA: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_BUNDLE_ON_MV_NEST => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_ON_MV_NEST: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_STAND_WITH_ROLL => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STAND_WITH_ROLL: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_PREPA => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_PREPA: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_UNROLL => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_UNROLL: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_BUNDLE_OUT => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_BUNDLE_OUT: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_STACKING => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_STACKING: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_SW_OUT => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_OUT: its body did not come with the commit");
        public static int FFC_TYP_LNK_ID_SW_BUNDLE => throw new NotSupportedException("FeedbackFbkTyp_Factory.FFC_TYP_LNK_ID_SW_BUNDLE: its body did not come with the commit");
    }
}
