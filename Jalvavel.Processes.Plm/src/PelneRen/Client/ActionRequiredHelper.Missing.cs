using System;
using PelneRen.Common.Model;

namespace PelneRen.Client
{
    /// <summary>
    /// The cloud client's poll of the actions the cloud asks a tenant to run, and the report of their results, that
    /// FeedbackCloudProcess calls. No part holds it and nothing shows its calls: each member throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class ActionRequiredHelper
    {
        public static void SetProxy(string userName, string password)
        {
            throw new NotSupportedException("ActionRequiredHelper.SetProxy: its body did not come with the commit");
        }

        public static void ClearProxy()
        {
            throw new NotSupportedException("ActionRequiredHelper.ClearProxy: its body did not come with the commit");
        }

        public static ACTIONS_REQUIRED PollActionRequired(TENANT tenant, CloudConnectionVariant cloudCnx)
        {
            throw new NotSupportedException("ActionRequiredHelper.PollActionRequired: its body did not come with the commit");
        }

        public static void ReportActionRequired(TENANT tenant, ACTIONS_REQUIRED actions, CloudConnectionVariant cloudCnx)
        {
            throw new NotSupportedException("ActionRequiredHelper.ReportActionRequired: its body did not come with the commit");
        }
    }
}
