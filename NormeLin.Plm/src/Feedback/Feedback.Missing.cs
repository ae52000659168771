using System;

namespace NormeLin.Plm.Feedback
{
    // Names that the feedback rows and tables of another version read and that nothing in the tree shows:
    // each throws NotSupportedException when reached.
    internal static class FeedbackBoxExpand
    {
        public static object UpdateActive => throw new NotSupportedException("FeedbackBoxExpand.UpdateActive: its body did not come with the commit");
    }

    internal static class FeedbackTypeTable
    {
        internal static class RW
        {
            public static string TypeGuid => throw new NotSupportedException("FeedbackTypeTable.RW.TypeGuid: its body did not come with the commit");
            public static string TypeCode => throw new NotSupportedException("FeedbackTypeTable.RW.TypeCode: its body did not come with the commit");
        }

        internal static class LONE
        {
            public static string TypeCode => throw new NotSupportedException("FeedbackTypeTable.LONE.TypeCode: its body did not come with the commit");
        }
    }

    // The column names ProcessingBarLabel.GetFromProcessingCncRow reads the cnc row by.
    internal static class Feedback_Block_Man
    {
        public static string MEF_NAM => throw new NotSupportedException("Feedback_Block_Man.MEF_NAM: its body did not come with the commit");
    }

    internal static class Remnant_Label
    {
        public static string NES_BON => throw new NotSupportedException("Remnant_Label.NES_BON: its body did not come with the commit");
        public static string BAR_IDT => throw new NotSupportedException("Remnant_Label.BAR_IDT: its body did not come with the commit");
        public static string BAR_ID => throw new NotSupportedException("Remnant_Label.BAR_ID: its body did not come with the commit");
        public static string PRF_NAM => throw new NotSupportedException("Remnant_Label.PRF_NAM: its body did not come with the commit");
    }
}
