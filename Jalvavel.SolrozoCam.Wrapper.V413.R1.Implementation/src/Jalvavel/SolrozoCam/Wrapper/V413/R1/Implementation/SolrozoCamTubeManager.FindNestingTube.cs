/*
 * Looks up tube nesting records in the CAM database and turns them into results the wrapper can
 * use. Every method here builds its database context from SolrozoCamContext.Context.
 * FindNestingTube gathers nesting-tube and workshop-tube-profile records that share one name and,
 * when given a machine id, keeps only the records whose Workshop field points at an allowed cell
 * of that machine. ReadNestingTube walks each plate nesting of a MaterialData: it wraps the tubes
 * of that nesting's engine, passes them to WriteNestingTubeFile and ExportEntityFiles, and merges
 * the machine-code maps those calls return before converting everything back to plate nestings.
 * GetMaterialDataAmperage resolves a cutting machine per workshop to collect the available
 * conditions for each material, and RestoreToCutNesting restores every nesting-tube record of one
 * name inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using ValvoNia.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Context = Wpm.Implement.Manager.Context;
using StringBuilder=System.Text.StringBuilder;
using MaterialData=Jalvavel.Solrozo.Base.Model.MaterialData;
using ActcutDependenciesConstants = Actcut.SolrozoCAMConstants.ActcutDependenciesConstants;
using NestingTube = Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.NestingTube;
using ActcutMachineConstants = Actcut.SolrozoCAMConstants.ActcutMachineConstants;
using MachineManager = Actcut.ResourceManager.MachineManager;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using INestingTubeEngine = Actcut.TubeNestingManager.INestingTubeEngine;
using RestoreNestingTubeStep = Actcut.TubeModelManager.RestoreNestingTubeStep;
using TubeModelManager = Actcut.TubeModelManager;
using IActcutWorkshopTubeManager = Actcut.TubeModelManager.IActcutWorkshopTubeManager;
using EntityList = Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.EntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
	{

		#region -- Find Nesting Tube --

		/// <summary>
		/// Find nesting tube from almacam database by tube name
		/// </summary>
		public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntityList FindNestingTube(string tubeName, long cutMachineId)
		{
			Wpm.Implement.Manager.IContext contextSolrozoCam = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
			Wpm.Implement.Manager.IEntityList nestingTubeEntityList = null;
			Wpm.Implement.Manager.IEntityList workshopTubeProfileEntityList=null;
			//cut 3d with flag need reprogram
			List<int> cut3DWithFlagNeedReprogram=new List<int>();
			// Only a real machine id builds the allowed list. It holds the Id32 of each cell whose
			// Id equals cutMachineId and whose IsReprogramNeeded field reads 0, and it stays empty
			// when no cell matches.
			if(cutMachineId!=-1)
			{
				IEnumerable<Wpm.Implement.Manager.IEntity> cut3DCellEntityList = Actcut.ResourceManager.MachineManager.GetCut3DCellEntityList(contextSolrozoCam);
				if (cut3DCellEntityList != null && cut3DCellEntityList.Count()>0)
				{
					foreach(Wpm.Implement.Manager.IEntity cut3DCellEntity in   cut3DCellEntityList.Where(cut3dCell => cut3dCell.Id == cutMachineId && cut3dCell.GetFieldValueAsInt(ActcutMachineConstants.Cut3DCell.FieldName.IsReprogramNeeded) == 0))
					{
						cut3DWithFlagNeedReprogram.Add(cut3DCellEntity.Id32);
					}
				}
			}
			// Both queries match the name exactly and are filled before use. The workshop-profile
			// records are then appended to the nesting-tube list, so the result mixes both record
			// types.
			nestingTubeEntityList = contextSolrozoCam.EntityManager.GetEntityList(ActcutDependenciesConstants.NestingTube.DatDescription, ActcutDependenciesConstants.NestingTube.FieldName.Name, ConditionOperator.Egal, tubeName);
			nestingTubeEntityList.Fill(false);
			workshopTubeProfileEntityList = contextSolrozoCam.EntityManager.GetEntityList(ActcutDependenciesConstants.WorkshopTubeProfile.DatDescription, ActcutDependenciesConstants.NestingTube.FieldName.Name, ConditionOperator.Egal, tubeName);
			workshopTubeProfileEntityList.Fill(false);
			if (workshopTubeProfileEntityList != null && workshopTubeProfileEntityList.Count > 0)
			{
				foreach (var workshopTubeProfileEntity in workshopTubeProfileEntityList)
				{
					nestingTubeEntityList.Add(workshopTubeProfileEntity);
				}
			}
			// With cutMachineId == -1 every record found by name is returned unfiltered; a machine
			// id that matched no cell returns none.
			if(cutMachineId!=-1)
			{
				if(nestingTubeEntityList!=null && nestingTubeEntityList.Count>0)
				{
					// Records are collected first and removed after the loop, so
					// nestingTubeEntityList is not changed while it is being enumerated.
					List<Wpm.Implement.Manager.IEntity> entitiesToRemove=new List<Wpm.Implement.Manager.IEntity>();
					foreach(Wpm.Implement.Manager.IEntity nestingTubeTypeEntity in nestingTubeEntityList)
					{
						// A record is kept only if its Workshop field, read as int, is in the
						// allowed list. For example, machine 12 with IsReprogramNeeded 0 keeps
						// records whose Workshop is 12, while a flag of 1 leaves the allowed list
						// empty and removes every record.
						var machineIdInNestingTube= nestingTubeTypeEntity.GetFieldValueAsInt(ActcutDependenciesConstants.NestingTube.FieldName.Workshop);
						if(!cut3DWithFlagNeedReprogram.Contains(machineIdInNestingTube))
						{
							entitiesToRemove.Add(nestingTubeTypeEntity);
						}
					}
					if(entitiesToRemove.Count>0)
					{
						entitiesToRemove.ForEach(e=> nestingTubeEntityList.Remove(e));
					}
				}
			}
			return new EntityList(nestingTubeEntityList);
		}

		#endregion

		#region Get Nesting Tube
		public System.Collections.Generic.List<PlateNesting> ReadNestingTube(MaterialData materialData)
		{
			// A null MaterialData, or one with no plate nestings, raises an error event and
			// returns null rather than an empty list.
			if( materialData == null || materialData.PlateNestings.Count ==0)
			{
				RaiseSolrozoCAMError(Traduction.TradWord("WPM_NESTINGLIST") + " " + Traduction.TradWord("KO"));
				return null;
			}
			RaiseSolrozoMessageEvent(Traduction.TradWord("WPM_NESTINGLIST") + " " + Traduction.TradWord("PROCESSING"));
			Wpm.Implement.Manager.IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
			List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube> nestingTubeList = null;
			Dictionary<string, string> dictOriginMachineCode = new Dictionary<string, string>();
			foreach (Solrozo.Base.Model.PlateNesting plateNesting in materialData.PlateNestings)
			{
				INestingTubeEngine nestingTubeEngine = null;
				// GetNestingTubeEntities sets nestingTubeEngine through ref. The engine's
				// NestingTubeList is read below only when entities were found.
				List<Wpm.Implement.Manager.IEntity> plateNestingTubeEntityList = GetNestingTubeEntities(ref nestingTubeEngine, plateNesting.Name);
				string originMachineCode = plateNesting.Name;
				// The origin machine code is the nesting name cut just before the first
				// Constant.NESTING_AUTO marker. For example, "X" + NESTING_AUTO + "2" gives "X",
				// and a name without the marker is used whole.
				if (originMachineCode.Contains(Constant.NESTING_AUTO))
				{
					originMachineCode = originMachineCode.Substring(0, originMachineCode.IndexOf(Constant.NESTING_AUTO));
				}
				if (plateNestingTubeEntityList != null && plateNestingTubeEntityList.Count > 0)
				{
					RaiseSolrozoMessageEvent(string.Format(Constant.FIND_NESTING_TUBE, plateNestingTubeEntityList.Count));
					List<Actcut.TubeNestingManager.INestingTube> tmpNestingTubeList = nestingTubeEngine.NestingTubeList.ToList();
					if (tmpNestingTubeList != null && tmpNestingTubeList.Any())
					{
						// nestingTubeList is shared by all plate nestings and is created only on
						// the first tube found. It therefore reaches ConvertToPlateNestings as
						// null when no plate nesting had tubes.
						if (nestingTubeList == null)
						{
							nestingTubeList = new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube>();
						}
						// firstTime is reset for each plate nesting, so WriteNestingTubeFile gets
						// true only for the first tube of each origin machine code.
						bool firstTime = true;
						foreach (var tmpNestingTube in tmpNestingTubeList)
						{
							nestingTubeList.Add(new Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam.NestingTube(tmpNestingTube));
							WriteNestingTubeFile(context, originMachineCode, tmpNestingTube, firstTime);
							firstTime = false;
						}
					}
				}
				else
				{
					RaiseSolrozoMessageEvent(Constant.NOT_NESTING_TUBE);
				}

				RaiseSolrozoMessageEvent(Traduction.TradWord("WPM_SOLID_IDENTIFIER") + " " + Traduction.TradWord("PROCESSING"));
				// The export runs even when no tube entities were found, with an empty list in
				// place of null. The returned maps are merged so that the first value seen for a
				// key wins across plate nestings.
				Dictionary<string, string> dictOriginMachineCodeTmp = ExportEntityFiles(context, originMachineCode, plateNestingTubeEntityList ?? new List<Wpm.Implement.Manager.IEntity>(), materialData.KeepSolrozoProgramName);
				if (dictOriginMachineCodeTmp != null)
				{
					foreach (var item in dictOriginMachineCodeTmp)
					{
						if (!dictOriginMachineCode.ContainsKey(item.Key))
						{
							dictOriginMachineCode.Add(item.Key, item.Value);
						}
					}
				}
			}
			return ConvertToPlateNestings(materialData, nestingTubeList, true, dictOriginMachineCode);
		}
		#endregion

		public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList)
		{
			Wpm.Implement.Manager.IContext contextSolrozoCam = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
			// The dictionary stays null when the input is null or no item yields conditions, so
			// callers get null rather than an empty dictionary.
			Dictionary<MaterialData, List<Tuple<int, string>>> dicMaterialDataAmperage = null;
			int workshopId = -1;
			ICut3DMachine solrozoCam3DMachine = null;
			if (materialDataList != null)
			{
				foreach (MaterialData materialData in materialDataList)
				{
					// The resolved machine is reused while consecutive items share a WsId and is
					// looked up again by WsName when the WsId changes. For example, WsIds 3, 3, 5
					// resolve twice. An item whose WsId is -1 is resolved every time.
					if (workshopId == -1 || materialData.WsId != workshopId)
					{
						SolrozoCamCuttingMachine solrozoCamCuttingMachine;
						if (!ResolveCuttingMachine(materialData.WsName, out solrozoCamCuttingMachine, out solrozoCam3DMachine))
						{

							RaiseSolrozoCAMError("N " + materialData.WsName + " MACHINE");
							// workshopId is reset on failure, so the next item resolves its
							// machine again.
							workshopId = -1;
							continue;
						}

						workshopId = materialData.WsId;
					}
					// If resolution succeeded but gave no 3D machine, the item is skipped without
					// any error event.
					if (solrozoCam3DMachine != null)
					{
						if (materialData.AutoMaterialCode)
						{
							// When AutoMaterialCode is set and the code is empty, the first
							// quality set's DefaultValue is written back into the caller's
							// MaterialData. If there is no quality set or its value is empty, the
							// code stays empty.
							if (string.IsNullOrEmpty(materialData.MaterialCode))
							{
								var settingValue = solrozoCam3DMachine.QualitySetEntityList?.FirstOrDefault()?.DefaultValue;
								if (!string.IsNullOrEmpty(settingValue))
								{
									materialData.MaterialCode = settingValue;
								}
							}
						}
						List<Tuple<int, string>> workshopThicknessAmperageList;
						// An item with no available conditions raises an error and is left out,
						// and processing moves on to the next item.
						if (!GetAvailableConditions(solrozoCam3DMachine, materialData, out workshopThicknessAmperageList))
						{
							RaiseSolrozoCAMError("N " + materialData.MaterialCode + " THK " + materialData.WsName + " NOT FOUND");
							continue;
						}
						//Add into dictionary
						if (dicMaterialDataAmperage == null)
						{
							dicMaterialDataAmperage = new Dictionary<MaterialData, List<Tuple<int, string>>>();
						}
						// A MaterialData already present as a key keeps its first condition list,
						// and later duplicates are ignored.
						if (!dicMaterialDataAmperage.ContainsKey(materialData))
						{
							dicMaterialDataAmperage.Add(materialData, workshopThicknessAmperageList);
						}
					}
				}
			}
			return dicMaterialDataAmperage;
		}

		public void RestoreToCutNesting(Wpm.Implement.Manager.IContext contextSolrozoCam, string nestingName)
		{
			// Records are looked up by nesting name. When none exist, no manager or transaction is
			// created and nothing is saved.
			IEnumerable<Wpm.Implement.Manager.IEntity> nestingTubeEntityList = FindEntityList(ActcutDependenciesConstants.NestingTube.DatDescription, nestingName);
			if (nestingTubeEntityList != null && nestingTubeEntityList.Count() > 0)
			{
				Actcut.TubeModelManager.IActcutWorkshopTubeManager actcutWorkshopTubeManager = Actcut.TubeModelManager.ActcutWorkshopTubeManager.Create();
				// The transaction is taken from the solrozoCamContext field, not from the
				// contextSolrozoCam parameter.
				Wpm.Implement.Manager.ITransaction transaction = SolrozoCamHelper.ToContext(solrozoCamContext.Context).CreateTransaction();
				// One error list is passed by ref to every restore, so messages from all records
				// collect in the same list.
				IErrorMessageList topErrorMessageList = null;
				foreach (var nestingTubeEntity in nestingTubeEntityList)
				{
					// Each record is restored at the Solid step within the same transaction.
					actcutWorkshopTubeManager.RestoreToCutNestingTube(transaction, nestingTubeEntity, TubeModelManager.RestoreNestingTubeStep.Solid, null, ref topErrorMessageList);
				}
				// The transaction is saved once, after every record has been restored.
				transaction.Save();
			}
		}
	}
}
