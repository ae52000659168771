using System;
using PelneRen.Common.Model;
using PelneRen.Common.Model.Error;

namespace PelneRen.Client
{
    /// <summary>
    /// The cloud client's feedback sender that FeedbackCloudProcess calls (proxy, then one tenant cluster of alarms,
    /// real-time or feedback rows per call, answered with the rows the cloud refused). No part holds it and nothing
    /// shows its calls: each member throws NotSupportedException when reached.
    /// </summary>
    internal static class FeedbackHelper
    {
        public static void SetProxy(string userName, string password)
        {
            throw new NotSupportedException("FeedbackHelper.SetProxy: its body did not come with the commit");
        }

        public static void ClearProxy()
        {
            throw new NotSupportedException("FeedbackHelper.ClearProxy: its body did not come with the commit");
        }

        public static DataError SendFeedback(TENANT tenantCluster, CloudConnectionVariant cloudCnx)
        {
            throw new NotSupportedException("FeedbackHelper.SendFeedback: its body did not come with the commit");
        }
    }
}
