/*
 * Loads work orders through the stored procedure PlmAlnelixScriptGetWorkOrder and saves them back.
 * GetNotProcess passes the last id and the string forms of four AlnelixHelper.WorkOrderCode
 * values. It then keeps the data adapter it receives in a static field and wraps the rows in an
 * ERPOrder_Table. Save reuses that adapter, so a load must come before a save, and the shared
 * field holds only the adapter from the latest load.
 */
using System;
using System.Data.Common;
using NormeLin;
using Jalvavel.Interfaces.Alnelix.Base;

namespace Jalvavel.Interfaces.Alnelix.Data
{
	static public class ERPOrder_Factory
	{
		static DbDataAdapter da;

		/// <summary>
		/// Any failure, including a missing connection, is caught and turned into a null result, so
		/// callers must check for null.
		/// </summary>
		static public ERPOrder_Table GetNotProcess( long lastId )
		{
			DbCommand cmd = null;
			ERPOrder_Table result;
			SP_DataTable dt = null;
			try
			{
				var nomeProceduraArmazenada = "PlmAlnelixScriptGetWorkOrder";

				cmd = ConnectionSQLServer.CurrentConnection.GetCommand( nomeProceduraArmazenada );
				ConnectionSQLServer.CurrentConnection.AddInt64Parameter( cmd, "LastId", lastId );
				ConnectionSQLServer.CurrentConnection.AddStringParameter( cmd, "chassisNumber"
					, AlnelixHelper.WorkOrderCode.ChassisNumber.ToString() );
				ConnectionSQLServer.CurrentConnection.AddStringParameter( cmd, "holePatternNumber"
					, AlnelixHelper.WorkOrderCode.HolePatternNumber.ToString() );
				ConnectionSQLServer.CurrentConnection.AddStringParameter( cmd, "sequenceNumber"
					, AlnelixHelper.WorkOrderCode.SequenceNumber.ToString() );
				ConnectionSQLServer.CurrentConnection.AddStringParameter( cmd, "data"
					, AlnelixHelper.WorkOrderCode.HolePatternData.ToString() );

				// The rows come back through the ref argument, and the adapter is stored for the
				// later Save.
				da = ConnectionSQLServer.CurrentConnection.GetSPTableEtDataAdapter( cmd, ref dt );
				result = new ERPOrder_Table( dt );
			}
			catch
			{
				result = null;
			}
			return result;
		}

		static public void Save( ERPOrder_Table tbl )
		{
			if( ConnectionSQLServer.CurrentConnection != null )
			{
				ConnectionSQLServer.CurrentConnection.SaveTable( da, tbl );
			}
			else
			{
				throw new ArgumentNullException( nameof( tbl ) );
			}
		}
	}
}
