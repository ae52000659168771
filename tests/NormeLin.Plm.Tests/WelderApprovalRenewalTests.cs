using System;
using NormeLin.Plm.WelderApprovalRenewal;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class WelderApprovalRenewalTests
    {
        // A renewal table holding one row per given validity date, each renewal dated today as a
        // new renewal row is.
        private static WelderApprovalRenewal_Table Renewals(params DateTime[] validityDates)
        {
            var dt = new SP_DataTable("WELDER_APPROVAL_RENEWAL");
            dt.Columns.Add("WAPR_DATE", typeof(DateTime));
            dt.Columns.Add("WAPR_VALID", typeof(DateTime));
            foreach (DateTime valid in validityDates)
                dt.Rows.Add(DateTime.Now, valid);
            return new WelderApprovalRenewal_Table(dt);
        }

        [Fact]
        public void ExpiryLevelFollowsTheLatestValidityDate()
        {
            Assert.Equal(ExpiryLevel.None, Renewals().GetExpiryLevel());
            Assert.Equal(ExpiryLevel.Expired, Renewals(DateTime.Now.AddYears(-2), DateTime.Now.AddDays(-1)).GetExpiryLevel());
            Assert.Equal(ExpiryLevel.DueToExpire, Renewals(DateTime.Now.AddYears(-3), DateTime.Now.AddMonths(2)).GetExpiryLevel());
            Assert.Equal(ExpiryLevel.None, Renewals(DateTime.Now.AddYears(1)).GetExpiryLevel());
        }
    }
}
