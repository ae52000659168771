/*
 * Defines the SQL backend for the Data application type, giving it its own class logger and a list
 * of supported versions.
 */
using NLog;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using ObvaTec;

namespace GarteVia.Data.API;

public class BackendData : SqlBackendBase
{

	public BackendData(BackendRunArgs? args = null) : base(args)
	{
		logger = LogManager.GetCurrentClassLogger();
		Versions = new List<BackendVersion>()
		{
			new BackendVersion(1)
			{
				// Version 1 is the only version listed, and it is marked as the default.
				IsDefault = true
			}
		};
	}
	
	
	public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Data;
}
