/*
 * Saves an ERPOrderAttribute table through the current SQL Server connection using the shared
 * adapter field, and fails with an exception when there is no connection.
 */
using System;
using System.Data.Common;
using NormeLin;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	static public class ERPOrderAttribute_Factory
	{
		static DbDataAdapter da;

		static public void Save(ERPOrderAttribute_Table tbl)
		{
			// The connection is checked before use, so a missing connection raises an exception
			// instead of reaching SaveTable.
			if (ConnectionSQLServer.CurrentConnection != null)
			{
				ConnectionSQLServer.CurrentConnection.SaveTable(da, tbl);
			}
			else
			{
				throw new ArgumentNullException(nameof(tbl));
			}
		}
	}
}
