/*
 * Loads every row of the nesting synthesis view for one nesting id into a table through the main
 * PLM connection, binding the id as a named Int32 parameter.
 */
using NormeLin;
using System.Data;
using System.Data.Common;

namespace Jalvavel.Interfaces.Garvevan.Sap.FabJobExport
{
	public static class DataFactory
	{
		public static DataTable GetNestingSynthesis(int nesid)
		{
			var table = new SP_DataTable();
			var command = default(DbCommand);

			var sql = @"select * from Nesting_NestingSynthesis_VIEW_CSHARP t where t.Nesting_NestingId = :nesid";

			command = ConnexionManager.PlmMain.GetCommand(sql);

			ConnexionManager.PlmMain.AddParameter(command, "nesid", DbType.Int32, nesid);

			ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref table);

			return table;
		}
	}
}
