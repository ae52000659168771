/*
 * Reads a database's GUID from SQL Server through SMO using SQL login credentials. All four inputs
 * are checked up front, the connection is disconnected in a finally block, and Guid.Empty comes
 * back when no database of that name exists.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Diagnostics;

namespace ValvoNia.Base.Tools
{
	public class SqlServerTools
	{
		/// <summary>
		/// DebuggerStepThrough makes the debugger step over this method's body.
		/// </summary>
		[DebuggerStepThrough]
		public static Guid GetDataBaseGuid(String serverName,String userName, String password, String dataBaseName)
		{
			if(String.IsNullOrWhiteSpace(serverName))
			{ throw new ArgumentNullException("serverName"); }

			if(String.IsNullOrWhiteSpace(userName))
			{ throw new ArgumentNullException("userName"); }

			if(String.IsNullOrWhiteSpace(password))
			{ throw new ArgumentNullException("password"); }

			if(String.IsNullOrWhiteSpace(dataBaseName))
			{ throw new ArgumentNullException("dataBaseName"); }

			Guid result = Guid.Empty;

			ServerConnection sqlServerConnection = null;

			try
			{
				sqlServerConnection = new ServerConnection(serverName, userName, password);

				Server sqlServer = new Server(sqlServerConnection);

				// The indexer yields null for an unknown name, leaving result as Guid.Empty.
				if(sqlServer.Databases[dataBaseName] != null)
				{
					result = sqlServer.Databases[dataBaseName].DatabaseGuid;
				}
			}
			finally
			{
				if(sqlServerConnection != null)
				{
					sqlServerConnection.Disconnect();
				}
			}

			return result;
		}
	}
}
