/*
 * Holds welder approval renewal rows and defines their columns and key. It rates approval expiry
 * from the latest WAPR_VALID and saves itself through the factory.
 */
using System;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace NormeLin.Plm.WelderApprovalRenewal
{
	public class WelderApprovalRenewal_Table : Table<WelderApprovalRenewal_Row>
	{
		public WelderApprovalRenewal_Table(SP_DataTable dt) : base(dt)
		{
		}
		public WelderApprovalRenewal_Table()
		{
		}

		/// <summary>
		/// Expiry of the approval is judged on the latest validity date: overdue, within six months,
		/// or neither.
		/// </summary>
		public Core.Base.Enums.ExpiryLevel GetExpiryLevel()
        {
			DateTime? dateExpiry = null;
			var result = Core.Base.Enums.ExpiryLevel.None;

            if (Count > 0)
            {
				// Rows with no WAPR_VALID do not count toward the maximum, and if no date results
				// the level stays None.
				dateExpiry = Compute("max(WAPR_VALID)", null).ToDateTimeNullable();

				if (dateExpiry != null)
				{
					// The test is strictly later, so a validity equal to now still counts as
					// DueToExpire. Example: a latest validity four months ahead, minus six months,
					// lies two months back, so now passes the second test and the result is
					// DueToExpire.
					if (DateTime.Now > dateExpiry)
					{
						result = Core.Base.Enums.ExpiryLevel.Expired;
					}
					else if(DateTime.Now >= dateExpiry.Value.AddMonths(-6))
					{
						result = Core.Base.Enums.ExpiryLevel.DueToExpire;
					}
				}
            }

			return result;
        }

		protected override void SetDescription()
		{
            nomTable = "Cd-0ÐèRþ’Q-Ú¦żp ÈËž>Rê’R???¬*<ù¶Lªµc}ÕÕþ(”ò3¶¯Uð}§ÏÛríîÞY";
			CreateStandardColumn("WAPR_ID","WAPP_ID","WAPR_DATE","WAPR_VALID");
			CreateKey("WAPR_ID");
			sChampId = "WAPR_ID";
			CreateColumn("WAPR_DATE","WAPR_VALID","WAPP_ID","WAPR_NAME");
		}

		protected override void GoFactorySave()
		{
			WelderApprovalRenewal_Factory.Save(this);
		}
	}

}
