/*
 * Declares the connection-level service: a settable model name, the underlying IContext and models
 * repository, the model version, an optional backup date and a readiness flag. It also covers
 * database and user listings keyed by integer id, global and WPM ini configuration checks, and
 * backups of the whole model or of chosen nestings.
 */
using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Interface;

public interface ISolrozoCamContext : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
{
	string ModelName { get; set; }

	IContext Context { get; }

	IModelsRepository ModelsRepository { get; }

	Version ModelVersion { get; }

	DateTime? BackupDate { get; }

	bool IsReady { get; }

	Dictionary<int, string> GetDatabaseList();

	Dictionary<int, string> GetUserList(string database);

	bool CheckGlobalConfiguration(bool fixError);

	bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues);

	bool Backup(string fileName, string comment, bool minimalBackup);

	bool BackupNestingList(string fileName, List<INesting> listNesting);
}
