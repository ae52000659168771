using System;
using Jalvavel.Az.Model;
using PelneRen.Client;

namespace Jalvavel.AzClient.Client
{
	public static partial class SnitchHelper
	{
		public static bool IsLicenceDataNeeded(TENANT tenant, CloudConnectionVariant cloudCnx)
		{
			throw new NotSupportedException("SnitchHelper.IsLicenceDataNeeded: its body did not come with the commit");
		}
	}
}
