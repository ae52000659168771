/*
 * Delegate returning WorkloadAndMonitors for a list of resource ids over a date range, with a flag
 * to force a reload.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Sequencing
{
	public delegate WorkloadAndMonitors WorkloadTableProviderDelegate(List<int> resIdList, DateTime startDateTime, DateTime endDateTime, bool forceReload);
}
