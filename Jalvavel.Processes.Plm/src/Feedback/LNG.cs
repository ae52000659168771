namespace Jalvavel.Processes.Plm
{
    /// <summary>
    ///     The message texts and keys of another version that FeedbackCloudProcess reads (LNG.*). No part holds
    ///     them: the keys (a parameter name, the export-flag table names) are named after themselves (chosen); the
    ///     log texts did not come with the commit: each its own name in words (chosen), with the placeholders its
    ///     caller formats.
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
            public static string NOT_FEEDBACK_SCHEDULLED => "No feedback scheduled";
            public static string FEEDBACK_PROCESS => "Feedback process";
        }

        internal static class Licensing
        {
            public static string MANAGER_WITH_RMS_NOT_INITIALIZED => "The licence manager is not initialized";
        }

        internal static class Cloud
        {
            public const string ALR_SIG = "ALR_SIG"; // chosen
            public const string FBK_CSL = "FBK_CSL"; // chosen
            public const string FFC_CSL = "FFC_CSL"; // chosen

            public static string ERROR_TEST_TENANT => "Error while testing the tenant";
            public static string MESSAGES_GETED => "{0} messages got errors";
            public static string TENANT_ERROR => "Tenant {0}: {1}";
            public static string COMPANY_ERROR => "Tenant {0}, company {1}: {2}";
            public static string WORKSTATION_ERROR => "Tenant {0}, company {1}, workstation {2}: {3}";
            public static string ALR_ERROR => "Alarm {0} (tenant {1}, company {2}, workstation {3}): {4}";
            public static string RTM_ERROR => "Real-time message {0} (tenant {1}, company {2}, workstation {3}): {4}";
            public static string FBK_ERROR => "Feedback {0} (tenant {1}, company {2}, workstation {3}): {4}";
            public static string END_OF_PROCESS => "End of process";
        }
    }
}
