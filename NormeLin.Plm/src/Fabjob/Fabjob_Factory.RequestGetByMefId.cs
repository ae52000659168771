/*
 * Forwards a lookup by mef id to RequestGetByCpyId and returns its string unchanged.
 */
using System.Linq;
using NormeLin;
using ValvoNia.Base;
using NormeLin.Plm.Fabjob;
using Jalvavel.Logic.Objects;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Fabjob
{
	public static partial class Fabjob_Factory
	{
		#region public static string RequestGetByMefId(int mefId,int prfId,int comId,int cliId,int nestSta)

		public static string RequestGetByMefId(int mefId,int prfId,int comId,int cliId,int nestSta, bool withProjectsList = false)
		{
			// Fixes the cpy id at -1, passes null for the third and last arguments, sets both
			// trailing flags to false and uses the All archive filter.
			return RequestGetByCpyId(-1, mefId, null, prfId, comId, cliId, nestSta, withProjectsList, false, false, NormeLin.Base.Enums.MefArchiveStatusFilter.All, null);
		}
		#endregion
	}
}
