namespace Jalvavel.Processes.Plm
{
    using System;

    /// <summary>
    ///     The message texts and keys of another version that FeedbackCloudProcess reads (LNG.*). No part holds
    ///     them: the keys (a parameter name, the export-flag table names) are named after themselves (chosen); the
    ///     log texts did not come with the commit and throw NotSupportedException when read.
    /// </summary>
    internal static class LNG
    {
        internal static class Param
        {
            internal static class nom
            {
                public const string FeedbackService_BlocForCloud = "FeedbackService_BlocForCloud"; // chosen
            }
        }

        internal static class Feedback
        {
            public static string NOT_FEEDBACK_SCHEDULLED => throw new NotSupportedException("LNG.Feedback.NOT_FEEDBACK_SCHEDULLED: its text did not come with the commit");
            public static string FEEDBACK_PROCESS => throw new NotSupportedException("LNG.Feedback.FEEDBACK_PROCESS: its text did not come with the commit");
        }

        internal static class Licensing
        {
            public static string MANAGER_WITH_RMS_NOT_INITIALIZED => throw new NotSupportedException("LNG.Licensing.MANAGER_WITH_RMS_NOT_INITIALIZED: its text did not come with the commit");
        }

        internal static class Cloud
        {
            public const string ALR_SIG = "ALR_SIG"; // chosen
            public const string FBK_CSL = "FBK_CSL"; // chosen
            public const string FFC_CSL = "FFC_CSL"; // chosen

            public static string ERROR_TEST_TENANT => throw new NotSupportedException("LNG.Cloud.ERROR_TEST_TENANT: its text did not come with the commit");
            public static string MESSAGES_GETED => throw new NotSupportedException("LNG.Cloud.MESSAGES_GETED: its text did not come with the commit");
            public static string TENANT_ERROR => throw new NotSupportedException("LNG.Cloud.TENANT_ERROR: its text did not come with the commit");
            public static string COMPANY_ERROR => throw new NotSupportedException("LNG.Cloud.COMPANY_ERROR: its text did not come with the commit");
            public static string WORKSTATION_ERROR => throw new NotSupportedException("LNG.Cloud.WORKSTATION_ERROR: its text did not come with the commit");
            public static string ALR_ERROR => throw new NotSupportedException("LNG.Cloud.ALR_ERROR: its text did not come with the commit");
            public static string RTM_ERROR => throw new NotSupportedException("LNG.Cloud.RTM_ERROR: its text did not come with the commit");
            public static string FBK_ERROR => throw new NotSupportedException("LNG.Cloud.FBK_ERROR: its text did not come with the commit");
            public static string END_OF_PROCESS => throw new NotSupportedException("LNG.Cloud.END_OF_PROCESS: its text did not come with the commit");
        }
    }
}
