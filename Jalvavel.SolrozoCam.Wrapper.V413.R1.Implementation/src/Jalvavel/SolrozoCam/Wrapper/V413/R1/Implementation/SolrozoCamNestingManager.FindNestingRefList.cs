/*
 * Loads the nestings that match a file-name filter into a nesting engine, then edits or reads
 * them. Each operation follows the same path: GetNestingEntities finds the entities, the engine is
 * initialised with the first one, every entity is added, and the engine's NestingList is walked.
 * Edits go through a context transaction that is saved only after all the changes are made.
 * Failures are logged and passed to RaiseSolrozoCAMError, and the caller gets a false, empty or
 * null result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ActcutModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation;

public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
{
	/// <summary>
	/// Maps a production stage to a layout query filtered by agiName and returns the ids found. The
	/// Cut stage sets no query, so an empty list is returned for it.
	/// </summary>
	public List<long> FindNestingRefList(string agiName, SolrozoConstants.PlateNesting.NestingStage nestingStage)
	{
		// Stays null for Cut and for any stage not listed in the switch, and the return turns null
		// into an empty list.
		IEntityList entityList = null;
		switch (nestingStage)
		{
		case SolrozoConstants.PlateNesting.NestingStage.InProgress:
			entityList = FindEntities(StringResources.GetString(35194), agiName);
			break;
		case SolrozoConstants.PlateNesting.NestingStage.ToCut:
			entityList = FindEntities(StringResources.GetString(35128), agiName);
			break;
		case SolrozoConstants.PlateNesting.NestingStage.Closed:
			entityList = FindEntities(StringResources.GetString(35285), agiName);
			break;
		case SolrozoConstants.PlateNesting.NestingStage.Cut:
			break;
		}
		return (entityList == null) ? new List<long>() : entityList.Select(item => item.Id).ToList();
	}

	/// <summary>
	/// A null partGuidToRemove removes every nested part; otherwise only parts whose Name is in the
	/// list are removed. Returns true when no nesting matches the file name, and false only when an
	/// exception is caught.
	/// </summary>
	public bool RemovePartListFromNesting(string agiFileName, List<string> partGuidToRemove, bool deleteReference)
	{
		List<string> list = new List<string>();
		IEnumerable<IEntity> nestingEntities = GetNestingEntities(agiFileName).ToEntityEnumerable();
		if (nestingEntities != null && nestingEntities.Count() > 0)
		{
			INestingEngine nestingEngine = NestingEngine.Create();
			try
			{
				// Init needs an entity before any AddNesting call, so the first entity is used for
				// it and is then added again in the loop like the others.
				nestingEngine.Init(solrozoCamContext.Context.ToContext(), nestingEntities.First());
				foreach (IEntity item in nestingEntities)
				{
					nestingEngine.AddNesting(item);
				}
				// Created before the edits, but only saved after nestingEngine.Save has written
				// the changes into it.
				ITransaction transaction = solrozoCamContext.Context.ToContext().CreateTransaction();
				foreach (Nesting nesting in nestingEngine.NestingList)
				{
					// Part sets are collected first and positions are removed afterwards, so no
					// list is changed while it is being enumerated.
					List<IPartSet> partSetList = new List<IPartSet>();
					foreach (INestedPart nestedPart in nesting.NestedPartList)
					{
						if (partGuidToRemove != null && !partGuidToRemove.Contains(nestedPart.Part.Name))
						{
							continue;
						}
						partSetList.Add(nestedPart.Part.PartSet);
						// A part nested several times is added once per occurrence; Distinct at
						// the deletion loop drops the repeats.
						list.Add(nestedPart.Part.Name);
					}
					foreach (IPartSet partSet in partSetList)
					{
						// Matching positions are collected before any removal, because removing
						// from NestingItemPositionList during the loop would change the list being
						// iterated.
						List<INestingItemPosition> positionList = new List<INestingItemPosition>();
						foreach (INestingItemPosition position in nesting.NestingItemPositionList)
						{
							if (position.PartSet.Id == partSet.Id)
							{
								positionList.Add(position);
							}
						}
						foreach (INestingItemPosition position in positionList)
						{
							nesting.RemoveNestingItemPosition(position);
						}
					}
				}
				nestingEngine.Save(transaction);
				transaction.Save();
				if (list != null && list.Count > 0)
				{
					SolrozoCamPartManager partManager = new SolrozoCamPartManager(solrozoCamContext, null);
					// The parts are deleted after the nesting transaction is saved;
					// deleteReference widens the step from MachinablePart to All.
					Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep deleteAllReferencedPartInfo = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.MachinablePart;
					if (deleteReference)
					{
						deleteAllReferencedPartInfo = Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam.PartStep.All;
					}
					foreach (string partName in list.Distinct<string>())
					{
						partManager.DeleteMachinablePart(partName, deleteAllReferencedPartInfo, false);
					}
				}
			}
			catch (Exception e)
			{
				// An exception thrown during part deletion also lands here, so false can be
				// returned after the nesting changes have already been saved.
				Log.WriteLog(e, StringResources.GetString(36440) + agiFileName + StringResources.GetString(36477), "", false);
				RaiseSolrozoCAMError(e.Message);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns an empty string when no nesting loads or when the machine or material can't be
	/// found. Otherwise it returns the first non-empty cut-machine value read from the nestings
	/// before they are changed.
	/// </summary>
	public string ChangeNestingWS(MaterialData materialData, SolrozoCamCuttingMachine newCutMachine)
	{
		string result = string.Empty;
		// May be null for an unknown id; this is only checked after the nestings are loaded.
		ICutMachine cutMachine = MachineManager.Create().GetCutMachine(solrozoCamContext.Context.ToContext(), ((SolrozoCamBaseModel)newCutMachine).Id);
		INestingEngine nestingEngine = NestingEngine.Create();
		IEnumerable<IEntity> nestingEntities = LoadNestingEntities(materialData.GetFileBaseName(), ref nestingEngine);
		if (nestingEntities == null || nestingEntities.Count() <= 0)
		{
			return result;
		}
		IContext context = solrozoCamContext.Context.ToContext();
		IEntity machineEntity = (cutMachine == null) ? null : cutMachine.MachineEntity;
		IEntity materialEntity = SolrozoCamHelper.ToEntity(new SolrozoCamMaterialManager(solrozoCamContext).FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, true, false));
		if (materialEntity == null || cutMachine == null)
		{
			return result;
		}
		// The new machine's default condition for this material is applied to every nesting
		// through the shared changeNestingMachineData.
		IEntity defaultCondition = cutMachine.CutMachineInfo.GetDefaultCondition(materialEntity);
		IActcutNestingManager nestingManager = ActcutNestingManager.Create();
		ITransaction transaction = context.CreateTransaction();
		ChangeNestingMachineData changeNestingMachineData = new ChangeNestingMachineData(context, materialEntity, defaultCondition)
		{
			CutMachineId = machineEntity.Id
		};
		IErrorMessageList errorMessageList = null;
		foreach (Nesting nesting in nestingEngine.NestingList)
		{
			// Read before ChangeNestingMachine, so it holds the previous machine value. Example:
			// if the first nesting has no machine value and the second has one, the second one's
			// value is returned.
			if (result == string.Empty)
			{
				result = nesting?.NestingProperty?.CutMachineEntity?.DefaultValue ?? string.Empty;
			}
			nestingManager.ChangeNestingMachine(transaction, nesting.NestingEntity, changeNestingMachineData, ref errorMessageList);
			string nestingName = nesting.NestingEntity.GetFieldValueAsString(StringResources.GetString(35883));
			// Any result file already stored for this nesting's name under the result path is
			// deleted after the machine change.
			string resultFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), nestingName + StringResources.GetString(33528));
			if (File.Exists(resultFilePath))
			{
				File.Delete(resultFilePath);
			}
		}
		// All machine changes are saved together in one transaction after the loop.
		transaction.Save();
		return result;
	}

	/// <summary>
	/// Creates the engine if the caller passed null. An AddNesting error message is raised without
	/// stopping the loop, and an exception makes the method return null. Otherwise it returns the
	/// found entities, which may be empty.
	/// </summary>
	private IEnumerable<IEntity> LoadNestingEntities(string nesBonFilter, ref INestingEngine nestingEngine)
	{
		string nestingErrorMessage = null;
		IEnumerable<IEntity> nestingEntities = GetNestingEntities(nesBonFilter).ToEntityEnumerable();
		if (nestingEntities != null && nestingEntities.Count() > 0)
		{
			if (nestingEngine == null)
			{
				nestingEngine = NestingEngine.Create();
			}
			try
			{
				nestingEngine.Init(solrozoCamContext.Context.ToContext(), nestingEntities.First());
				foreach (IEntity item in nestingEntities)
				{
					nestingEngine.AddNesting(item, ref nestingErrorMessage);
					if (!string.IsNullOrEmpty(nestingErrorMessage))
					{
						RaiseSolrozoCAMError(nestingErrorMessage);
					}
				}
			}
			catch (Exception e)
			{
				Log.WriteLog(e, StringResources.GetString(33641) + nesBonFilter + StringResources.GetString(33558), "", false);
				RaiseSolrozoCAMError(e.Message);
				return null;
			}
		}
		return nestingEntities;
	}

	/// <summary>
	/// Records each nested part's reference value together with its nesting's field value. If
	/// nothing loads, an empty holder for agiFileName is returned.
	/// </summary>
	public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
	{
		PartsGuidUsedInAgi partsGuidUsedInAgi = new PartsGuidUsedInAgi(agiFileName);
		INestingEngine nestingEngine = NestingEngine.Create();
		IEnumerable<IEntity> val = LoadNestingEntities(nesBonFilter, ref nestingEngine);
		if (val != null && Enumerable.Count(val) > 0)
		{
			foreach (Nesting nesting in nestingEngine.NestingList)
			{
				string fieldValueAsString = nesting.NestingEntity.GetFieldValueAsString(StringResources.GetString(32996));
				foreach (INestedPart nestedPart in nesting.NestedPartList)
				{
					partsGuidUsedInAgi.AddPartGuidUsed(nestedPart.Part.ReferenceEntity.DefaultValue, fieldValueAsString);
				}
			}
		}
		return partsGuidUsedInAgi;
	}
}
