/*
 * Resolves per-part settings for the current nested part, identified by _nestdet_Row.PCE_ID: its
 * starting points from job metadata, whether a tooling type is excluded, the marking process the
 * workstation supports, and its auto-mark options. Several lookups cache their results in fields
 * (the chosen metadata info, isPniOrigin, markProcessesByWorkstation keyed by WsId, and
 * _autoMarkConf keyed by part id), so repeated calls during one run skip the lookup.
 * UsesAssemblyMarkNames builds on GetAutoMarkTypeOptions to test whether assembly-level names are
 * used in marks.
 */
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.PartAction.Actions;

using System;
using System.Collections.Generic;
using System.Linq;
using MarkProcess = Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.MarkProcess;
namespace Jalvavel.Processes.Plm.Met
{
	public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
	{
		private List<ValvoNia.Base.StartingPoint> GetPartStartingPoints()
		{
			List<StartingPoint> list = null;
			// The metadata lookup runs once; isPniOrigin caches whether the job is of PNI origin, so a
			// non-PNI job isn't checked again and _fabjobMetaDataInfoInfo stays null.
			if (_fabjobMetaDataInfoInfo == null && !isPniOrigin.HasValue && _Fabjob_Row != null)
			{
				isPniOrigin = new bool?(_Fabjob_Row.IsPniOrigin());
				if (isPniOrigin.Value)
				{
					FabjobMetaData metaData = _Fabjob_Row.MetaData;
					if (metaData != null && metaData.Count > 0)
					{
						// Takes the entry with the latest ProcessingDate; because
						// OrderByDescending is stable, entries with equal dates resolve to the one
						// that comes first in the metadata.
						_fabjobMetaDataInfoInfo = Enumerable.First<FabjobMetaDataInfo>(Enumerable.OrderByDescending<FabjobMetaDataInfo, DateTime>(metaData, (FabjobMetaDataInfo mdInfo) => mdInfo.ProcessingDate));
					}
				}
			}
			// Callers get null, not an empty list, when there is no metadata, no content, or no
			// matching part.
			if (_fabjobMetaDataInfoInfo == null || _fabjobMetaDataInfoInfo.Content == null || !Enumerable.Any<MetaDataItem>(_fabjobMetaDataInfoInfo.Content))
			{
				list = null;
			}
			else
			{
				// A PCE_ID that cannot be converted becomes 0, so it only matches a part entity
				// whose PartId is 0.
				int partId = ObjectExtensions.ToInt32(_nestdet_Row.PCE_ID, 0);
				// The first PartEntityBase with a matching PartId wins and later duplicates are
				// ignored; items of other types are skipped.
				foreach (MetaDataItem item in _fabjobMetaDataInfoInfo.Content)
				{
					PartEntityBase partEntity = item as PartEntityBase;
					if (partEntity == null || partEntity.PartId != partId)
					{
						continue;
					}
					list = partEntity.StartingPoints;
					break;
				}
			}
			return list;
		}

		/// <summary>
		/// With a usinages dictionary, a type is excluded when it is not one of the keys; without
		/// one, the check falls back to the part toolings of _cam; with neither, the result is
		/// false.
		/// </summary>
		private bool IsToolingTypeExcluded(ToolingType toolingType, Dictionary<ToolingType, List<Usinage>> usinages)
		{
			bool result = false;
			nz nzInstance = new nz();
			nzInstance.toolingType = toolingType;
			if (usinages != null)
			{
				// For example, if usinages has keys only for Contour, then asking about Marking
				// gives true.
				result = !usinages.ContainsKey(nzInstance.toolingType);
			}
			else if (_cam != null)
			{
				result = Enumerable.Any<PartToolings>(_cam.Toolings.Parts, nzInstance.fqf);
				if (result)
				{
					// Logging happens only in the fallback path, and only when the type is
					// excluded.
					ValvoNia.Base.Log.WriteLog(LogEventType.Debug, StringExtensions.SurroundWith(abc.lch(117371) + nzInstance.toolingType.ToString(), abc.lch(117268)));
				}
			}
			return result;
		}

		private MarkProcess GetMarkProcess(PartScribingProcess markProcess, PartScribingProcessQuality quality = default(PartScribingProcessQuality))
		{
			List<MarkProcess> availableProcesses;
			// The supported marking processes are read from the tool library once per WsId and
			// cached in markProcessesByWorkstation, so later calls skip the library lookup.
			if (!markProcessesByWorkstation.TryGetValue(WsId, out availableProcesses))
			{
				availableProcesses = new List<MarkProcess>();
				foreach (GenericTool tool in ActcutManager.GetRscEditorInstance(wsName, null).GetToolList(new ToolType[] { ToolType.Marking }))
				{
					// Tool codes that don't convert to a MarkProcess are recorded as Standard.
					availableProcesses.Add(ObjectExtensions.ToEnumType<MarkProcess>(tool.Code, MarkProcess.Standard));
				}
				markProcessesByWorkstation.Add(WsId, availableProcesses);
			}
			// Any scribing process not listed in the switch keeps Standard.
			MarkProcess result = MarkProcess.Standard;
			switch (markProcess)
			{
			case PartScribingProcess.Inkjet:
				result = MarkProcess.InkJet;
				break;
			case PartScribingProcess.Punching:
				result = MarkProcess.Punching;
				break;
			case PartScribingProcess.Plasma:
				// Quality only matters for plasma; the default quality gives plain Plasma unless
				// it equals Fine or Coarse.
				if (quality == PartScribingProcessQuality.Fine)
				{
					result = MarkProcess.PlasmaFine;
				}
				else if (quality == PartScribingProcessQuality.Coarse)
				{
					result = MarkProcess.PlasmaCoarse;
				}
				else
				{
					result = MarkProcess.Plasma;
				}
				break;
			case PartScribingProcess.Laser:
				result = MarkProcess.Laser;
				break;
			}
			// The mapped process must be one the workstation offers; for example Plasma with Fine
			// quality on a workstation listing only Plasma returns Standard, not Plasma.
			if (availableProcesses.Contains(result))
			{
				return result;
			}
			return MarkProcess.Standard;
		}

		internal override Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions GetAutoMarkTypeOptions(int pceId)
		{
			if (_autoMarkConf == null)
			{
				_autoMarkConf = new Dictionary<int, Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions>();
			}
			Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkTypeOptions autoMarkTypeOptions = null;
			// Options are cached per pceId, but only while _autoMarkOptions is set; otherwise every call
			// resolves them again.
			if (_autoMarkConf.ContainsKey(pceId))
			{
				autoMarkTypeOptions = _autoMarkConf[pceId];
			}
			else
			{
				// These defaults are what reach GetOptionsForPart when the stat list is missing,
				// the entry is null, or the lookup throws.
				NormeLin.Plm.Part.MasterPartState result = default(NormeLin.Plm.Part.MasterPartState);
				NormeLin.Plm.Part.FinishedPieceState result2 = default(NormeLin.Plm.Part.FinishedPieceState);
				bool result3 = false;
				try
				{
					if (autoMarkPartStatList != null)
					{
						// An exception from this indexer is caught and logged below, and the
						// defaults are used.
						NormeLin.Plm.Part.AutoMarkPartStat autoMarkPartStat = autoMarkPartStatList[pceId];
						if (autoMarkPartStat != null)
						{
							result = autoMarkPartStat.MasterPart;
							result2 = autoMarkPartStat.FinishedPiece;
							result3 = autoMarkPartStat.IsSubAssemblyComponent;
						}
					}
					else
					{
						OnLog(LogEventType.Warning, abc.lch(117207));
					}
				}
				catch (Exception ex)
				{
					OnLog(ex);
				}
				try
				{
					autoMarkTypeOptions = _autoMarkOptions.GetOptionsForPart(result, result2, result3);
					if (_autoMarkOptions != null)
					{
						_autoMarkConf[pceId] = autoMarkTypeOptions;
					}
				}
				catch (Exception ex2)
				{
					OnLog(ex2);
				}
			}
			return autoMarkTypeOptions;
		}

		private bool UsesAssemblyMarkNames(bool useNameAsParam = false)
		{
			// Uses the same PCE_ID conversion as GetPartStartingPoints, so both resolve the same
			// part.
			AutoMarkTypeOptions options = GetAutoMarkTypeOptions(ObjectExtensions.ToInt32(_nestdet_Row.PCE_ID, 0));
			if (options == null)
			{
				return false;
			}
			// In parameter mode only NameAsParam entries set to true count; otherwise any of the
			// seven assembly-level types appearing in NameOrder gives true.
			if (useNameAsParam)
			{
				return Enumerable.Any(options.NameAsParam, match => match.Value
					&& (match.Key == MarkNameType.Assembly
						|| match.Key == MarkNameType.Job
						|| match.Key == MarkNameType.Phase
						|| match.Key == MarkNameType.Drawing
						|| match.Key == MarkNameType.AssemblyComment1
						|| match.Key == MarkNameType.AssemblyComment2
						|| match.Key == MarkNameType.AssemblyComment3));
			}
			return Enumerable.Any(options.NameOrder, match => match == MarkNameType.Assembly
				|| match == MarkNameType.Job
				|| match == MarkNameType.Phase
				|| match == MarkNameType.Drawing
				|| match == MarkNameType.AssemblyComment1
				|| match == MarkNameType.AssemblyComment2
				|| match == MarkNameType.AssemblyComment3);
		}
	}
}
