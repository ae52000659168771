using System;

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    // Names the row reads whose values nothing in the tree shows.
    public partial class FeedbackFbkCsl_Row
    {
        private static string ImgFfcCutListKey => throw new NotSupportedException("FeedbackFbkCsl_Row.ImgFfcCutListKey: its body did not come with the commit");
        private static string AllDocLfTrac => throw new NotSupportedException("FeedbackFbkCsl_Row.AllDocLfTrac: its body did not come with the commit");
        // The archive state Jalvavel.Processes.Plm's FeedbackProcess reads (column chosen: the name itself).
        public object FFC_STATE { get => this["FFC_STATE"]; set => this["FFC_STATE"] = value; }
    }

    // The FFC_TYP codes displayName and CanDeleteObject compare with.
    internal static class ElementType
    {
        public static string Tou => throw new NotSupportedException("ElementType.Tou: its body did not come with the commit");
        public static string AutCyc => throw new NotSupportedException("ElementType.AutCyc: its body did not come with the commit");
        public static string AutCom => throw new NotSupportedException("ElementType.AutCom: its body did not come with the commit");
        public static string ManAdm => throw new NotSupportedException("ElementType.ManAdm: its body did not come with the commit");
        public static string ManKit => throw new NotSupportedException("ElementType.ManKit: its body did not come with the commit");
        public static string ManThn => throw new NotSupportedException("ElementType.ManThn: its body did not come with the commit");
        public static string ManMat => throw new NotSupportedException("ElementType.ManMat: its body did not come with the commit");
    }
}

namespace NormeLin.Plm.Feedback.FeedbackFbkCsl
{
    internal static class PicPropName
    {
        public static string ImageId => throw new NotSupportedException("PicPropName.ImageId: its body did not come with the commit");
    }
}
