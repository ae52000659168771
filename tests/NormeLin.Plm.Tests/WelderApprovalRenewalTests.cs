using System;
using NormeLin.Plm.WelderApprovalRenewal;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WelderApprovalRenewalTests
    {
        // A renewal table holding one row per given latest-renewal date.
        private static WelderApprovalRenewal_Table Renewals(params DateTime[] dates)
        {
            var dt = new SP_DataTable("WELDER_APPROVAL_RENEWAL");
            dt.Columns.Add("WAPR_DATE", typeof(DateTime));
            foreach (DateTime date in dates)
                dt.Rows.Add(date);
            return new WelderApprovalRenewal_Table(dt);
        }

        [Fact]
        public void ExpiryLevelFollowsTheLatestRenewalDate()
        {
            Assert.Equal(ExpiryLevel.None, Renewals().GetExpiryLevel());
            Assert.Equal(ExpiryLevel.Expired, Renewals(DateTime.Now.AddYears(-2), DateTime.Now.AddDays(-1)).GetExpiryLevel());
            Assert.Equal(ExpiryLevel.DueToExpire, Renewals(DateTime.Now.AddYears(-3), DateTime.Now.AddMonths(2)).GetExpiryLevel());
            Assert.Equal(ExpiryLevel.None, Renewals(DateTime.Now.AddYears(1)).GetExpiryLevel());
        }
    }
}
