/*
 * Deletes cached macro image files from the base macro image folder while holding all macro locks.
 * OnRun chooses one of three paths from the args: forced deletion wipes and recreates the whole
 * folder; with no id collection it looks up rows for the workstation and technologies and deletes
 * one file per row id; otherwise it works from the given id collection. File deletions run in
 * parallel over round-robin buckets and report progress. A failed deletion is logged and turns the
 * result false without stopping the run, and the finally block releases the locks and reports 100.
 */
namespace Jalvavel.Processes.Plm.Macro;

using Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Base;

public partial class MacroImageBaseFolderRemoverProcess : ApplicationProcess<
	MacroImageBaseFolderRemoverProcessArgs
	, bool
>
{
	private bool _writeLog = false;

	private Exception? _exception = default!;

	private ConnectionMsSql _connectionMsSql = default!;

	private string _macroLockKey = default!;

	public override string Name
	{
		get {
			return "Remove the macro images from the BaseMacroImageFolder";
		}
	}

	public Exception? Exception
	{
		get {
			return _exception;
		}
	}

	protected override void OnRun(
		RunParam<
			MacroImageBaseFolderRemoverProcessArgs
			, bool
		> param
	)
	{
		try
		{
			if (!(param is not null))
			{
				throw new ArgumentNullException("The param is null");
			}

			// NB! We need in this case all locks, independent of which journal cards Id we have
			// so we set the journal card id to null.
			_macroLockKey = MacroProcessHelper.AddLocks(null, null);

			// Progress is reported as -1 before any work starts and as 100 in the finally,
			// whatever the outcome.
			OnProgressChanged(-1);

			// ForceDeletion takes precedence over the other args, because RemoveMacroImages(-1,
			// null) always takes its whole-folder branch.
			if (param.Args.ForceDeletion)
			{
				param.Result = RemoveMacroImages(-1, null);
			}
			else if ((param.Args.WsmacdIdCollection is null ? 0 : 1) == 0)
			{
				param.Result = RemoveMacroImages(
					param.Args.WorkstationId
					, param.Args.SelectedMacroTechnologies
				);
			}
			else
			{
				param.Result = RemovingMacroImagesBasedOnWsMacdIdCollection(
					param.Args.WsmacdIdCollection
				);
			}
			Log(LogEventType.StartEnd, "Ending Process: " + Name);
		}
		catch (Exception ex)
		{
			Log(LogEventType.Error, Name + " process error!");
			_exception = ex;

			param.Result = false;
			Log(LogEventType.Error, "Error message: " + ex.Message);
		}
		finally
		{
			// The key is null when the exception was thrown before AddLocks ran, so only locks
			// that were actually taken are released.
			if (_macroLockKey is not null)
			{
				MacroProcessHelper.ReleaseAllLocks(_macroLockKey);
			}
			OnProgressChanged(100);
		}
	}

	private bool RemoveMacroImages(int workstationId, MacroTechnology[] macroTechnologies)
	{
		var success = default(Boolean);
		var wsmactIds = new HashSet<int>();
		success = false;
		Log(LogEventType.Debug, "Macro image folder name: " + MacroProcessHelper.MacroImageFolderName);

		// The whole folder is removed only when the workstation id is -1 and no real technology is
		// chosen. For example, (-1, [TECH_UNDEFINED, X]) still wipes the folder.
		if (
			workstationId == -1
			&& (
				macroTechnologies is null
				|| macroTechnologies.Count() == 0
				|| macroTechnologies.Contains(MacroTechnology.TECH_UNDEFINED)
			)
		)
		{
			return RemoveMacroImageBaseFolder();
		}

		var wsMacroTechRows = WsMacroTechnology_Factory.GetByWsIdAndMacroTechnology(
			workstationId
			, macroTechnologies
			, _connectionMsSql
		);
		// The HashSet drops duplicate ids, so each file is deleted at most once.
		wsmactIds.UnionWith(
			wsMacroTechRows.Select(wsMacTechRow =>
				wsMacTechRow.WSMACT_ID.ToInt32()
			)
		);
		success = RemoveMacroImageBasedOnWsmactIdCollection(wsmactIds);

		return success;
	}

	private bool RemoveMacroImageBasedOnWsmactIdCollection(
		HashSet<int> wsmactIds
	)
	{
		var macroImageFolderPath = default(String);
		var progress = 0;
		var success = false;

		success = true;
		macroImageFolderPath = MacroProcessHelper.BaseMacroImageFolderPath;

		// A missing folder and an empty id set both count as success with nothing deleted.
		if (
			!Directory.Exists(macroImageFolderPath)
		)
		{
			return success;
		}
		if (
			!(
				wsmactIds.Count() > 0
			)
		)
		{
			return success;
		}
		// The ids are split into ProcessorCount buckets, and each bucket is handled by one
		// parallel iteration; each file is named by its bare id.
		Parallel.ForEach(
			source: SplitIntoParts(wsmactIds, Environment.ProcessorCount)
			, parallelOptions: new ParallelOptions
			{
				MaxDegreeOfParallelism = Environment.ProcessorCount
			},
			wsmactIdList =>
			{
				foreach (var wsmactId in wsmactIdList)
				{
					string macroImagePath = Path.Combine(macroImageFolderPath, wsmactId.ToString());
					try
					{
						if (
							File.Exists(macroImagePath)
						)
						{
							OnWorking($"Removing: {macroImagePath}");
							File.Delete(macroImagePath);
						}
						else
						{
							OnWorking($"Macro image raster: {wsmactId}, does not exist in the folder: {macroImagePath}");
						}
					}
					catch (Exception ex)
					{
						// One failure makes the whole result false, but the loop continues with
						// the remaining ids.
						success = false;
						Log(LogEventType.Error, $"Removing {macroImagePath} " + "| Msg: " + ex.Message);
					}
					finally
					{
						// Interlocked keeps the shared counter correct across threads. The
						// percentage is done*100/total with integer division, so 3 of 8 gives 37.
						OnProgressChanged(Interlocked.Increment(ref progress) * 100 / wsmactIds.Count());
					}
				}
			});

		return success;
	}

	/// <summary>
	/// Returns false when the folder did not exist and true after it is deleted and recreated;
	/// exceptions from Directory.Delete propagate to the catch in OnRun.
	/// </summary>
	private bool RemoveMacroImageBaseFolder()
	{
		bool success = false;
		var macroImageFolderPath = MacroProcessHelper.BaseMacroImageFolderPath;
		if (Directory.Exists(macroImageFolderPath))
		{
			Log(LogEventType.Debug, "Removing BaseMacroImage Folder: " + macroImageFolderPath);
			Directory.Delete(macroImageFolderPath, recursive: true);

			Log(LogEventType.Debug, "Recreating BaseMacroImage Folder: " + macroImageFolderPath);
			Directory.CreateDirectory(macroImageFolderPath);
			success = true;
		}
		return success;
	}

	/// <summary>
	/// Works round-robin: item k goes into bucket k % parts, so 5 ids in 2 parts give the first,
	/// third and fifth ids, then the second and fourth. Some buckets stay empty when there are
	/// fewer ids than parts.
	/// </summary>
	private static List<List<T>> SplitIntoParts<T>(HashSet<T> wsmactIds, int parts)
	{
		var x = default(Int32);
		var parts_temp = new List<List<T>>(parts);
		for(int i = 0; i < parts; i++) parts_temp.Add(new());
		x = 0;
		foreach (var wsmactId in wsmactIds)
		{
			parts_temp[x % parts].Add(wsmactId);
			x++;
		}
		return parts_temp;
	}

	private void Log(
		LogEventType type
		, string message
		, Boolean exclusive = false
	)
	{
		// Performance events are emitted only when _writeLog or exclusive is set, and _writeLog
		// starts false; every other type is always logged with a newline appended.
		if (
			type == LogEventType.PerformanceMark
			|| type == LogEventType.PerformanceMeasure
			|| type == LogEventType.PerformanceReset
		)
		{
			if (
				_writeLog
				|| exclusive
			)
			{
				OnLog(type, message + Environment.NewLine);
				return;
			}
			return;
		}
		OnLog(type, message + Environment.NewLine);
	}
}
