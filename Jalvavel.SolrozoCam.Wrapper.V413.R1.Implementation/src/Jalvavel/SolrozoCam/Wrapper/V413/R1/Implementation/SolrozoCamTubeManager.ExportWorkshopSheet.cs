/*
 * Exports workshop sheets for tube bars, writes processing states back onto reference tubes, and
 * holds helpers for the tube machining steps: resolving the cutting machine, finding the cutting
 * cell entity, syncing auto tooling and collecting tooling result files. Each public method opens
 * its own transaction from the shared SolrozoCam context and saves it once its edits are queued.
 * Failures go to the CAM error channel through RaiseSolrozoCAMError or to the log; only
 * UpdatePartReference and the private helpers report them through their return value. The private
 * helpers return false or null instead of throwing, so a caller can stop at the first failed step.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using Solrozo.BaseUI;
using Wpm.Implement.Manager;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Actcut.ActcutModelHelper;
using Actcut.SolrozoCAMConstants;
using Jalvavel.Solrozo.Base.Helpers;

using ValvoNia.Base;

using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using IEntity = Wpm.Implement.Manager.IEntity;
using IContext = Wpm.Implement.Manager.IContext;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
	public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager, ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
	{
		public List<string> ExportWorkshopSheet(List<string> barGuidList)
		{
			// A null or empty guid list returns null rather than an empty list, so callers must
			// tell "nothing asked" apart from "nothing exported".
			bool flag = barGuidList == null || barGuidList.Count == 0;
			List<string> result;
			if (flag)
			{
				result = default;
				return result;
			}
			List<string> list = new List<string>();
			IContext context = default;
			string text = default;
			IErrorMessageList errorMessageList = default;
			context = this.SolrozoCamContext.Context.ToContext();
			// The target folder is created before the loop so that every PDF export in it can
			// write without checking again.
			text = SolrozoPathHelper.GetTubeWorkshopSheetPath();
			bool flag2 = !Directory.Exists(text);
			if (flag2)
			{
				Directory.CreateDirectory(text);
			}
			// Any exception stops the remaining guids, is only logged, and the method still
			// returns the paths gathered before the failure.
			try
			{
				foreach (string text2 in barGuidList)
				{
					// The same guid is looked up twice: first as cutting bars to send to the
					// workshop, then as 1D nesting storage units whose PDFs are exported, and
					// either match may be empty on its own.
					IEnumerable<IEntity> entityListByField = this.FindEntityList(SolrozoEntityType.CUTTING_PART_STORAGEUNIT_BAR.ToEntityName(), text2);
					bool flag3 = entityListByField != null && Enumerable.Count<IEntity>(entityListByField) > 0;
					if (flag3)
					{
						IActcutWorkshopTubeManager actcutWorkshopTubeManager = ActcutWorkshopTubeManager.Create();
						BookNestingBarTubeData bookNestingBarTubeData = new BookNestingBarTubeData(context, entityListByField, false);
						// Each guid with bars gets its own transaction, so a failure on a later
						// guid does not undo bars already saved.
						ITransaction transaction = this.solrozoCamContext.Context.ToContext().CreateTransaction();
						// Errors are collected per bar group, and a group's errors are reported.
						errorMessageList = null;
						actcutWorkshopTubeManager.SendNestingTubeToWorkshop(transaction, entityListByField, bookNestingBarTubeData, null, ref errorMessageList);
						if (errorMessageList != null && errorMessageList.Count > 0)
						{
							this.RaiseSolrozoCAMError(BuildErrorSummary(errorMessageList).ToString());
						}
						transaction.Save();
					}
					IEnumerable<IEntity> entityListByField2 = this.FindEntityList(SolrozoEntityType.NESTING_1D_STORAGEUNIT.ToEntityName(), text2);
					bool flag4 = entityListByField2 != null && Enumerable.Count<IEntity>(entityListByField2) > 0;
					if (flag4)
					{
						// ExportTubePdfs appends the written file paths to list by reference, and
						// that list is the method's result.
						this.ExportTubePdfs(context, text, entityListByField2, ref list);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "EXPORT_WORKSHOPSHEET-ERROR", "", false);
			}
			return list;
		}

		public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
		{
			// An empty or null map counts as success, since there is nothing to update.
			bool flag = partReferenceList == null || partReferenceList.Count == 0;
			bool result;
			if (flag)
			{
				result = true;
			}
			else
			{
				// All updates share one transaction that is saved once at the end, so either every
				// queued change is saved or, if Save throws, the method returns false.
				Transaction transaction = (Transaction)this.SolrozoCamContext.Context.ToContext().CreateTransaction();
				foreach (KeyValuePair<int, int> keyValuePair in partReferenceList)
				{
					// The key is the reference tube id passed as a string; ids that resolve to no
					// tube or to a tube with no internal entity are skipped silently. For example
					// {12: 3} sets ProcessingState to 3 on tube 12.
					Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity referenceTube = FindReferenceTube(keyValuePair.Key.ToString(), -1L);
					bool flag2 = referenceTube == null;
					if (!flag2)
					{
						bool flag3 = referenceTube.InternalEntity == null;
						if (!flag3)
						{
							IEntity interEntity = referenceTube.ToEntity();
							bool flag4 = interEntity != null;
							if (flag4)
							{
								interEntity.SetFieldValue("ProcessingState", keyValuePair.Value);
								transaction.ModifyEntity(interEntity);
							}
						}
					}
				}
				try
				{
					transaction.Save();
					result = true;
				}
				catch (Exception ex)
				{
					Log.WriteLog(ex, "ExecuteCamTubeMachining-Error", "", false);
					base.RaiseSolrozoCAMError("ExecuteCamTubeMachining-Error" + ex.Message);
					result = false;
				}
			}
			return result;
		}

		private bool ResolveCuttingMachine(string machineId, out SolrozoCamCuttingMachine cnMachine, out ICut3DMachine cutMachine)
		{
			SolrozoCam3DCuttingMachineManager solrozoCam3DCuttingMachineManager = default;
			cutMachine = null;
			bool result;
			solrozoCam3DCuttingMachineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
			// The lookup runs in two steps, the wrapper machine by id and then its 3D machine, and
			// each failure names what was being searched for.
			cnMachine = solrozoCam3DCuttingMachineManager.GetCutMachine(machineId);
			bool flag2 = cnMachine == null;
			if (flag2)
			{
				base.RaiseSolrozoCAMError("ExecuteCamTubeMachining-GetCuttingMachine-Error:" + machineId);
				result = false;
			}
			else
			{
				// When this second step fails, cnMachine is already set while cutMachine stays
				// null and the method returns false.
				cutMachine = solrozoCam3DCuttingMachineManager.GetCut3DMachine(cnMachine.Id).ToCutMachine();
				bool flag3 = cutMachine == null;
				if (flag3)
				{
					base.RaiseSolrozoCAMError("ExecuteCamTubeMachining-Get3DMachine-Error:" + cnMachine.DefaultValue);
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		private bool FindCuttingEntity(IContext context, SolrozoCamCuttingMachine cnMachine, out IEntity hanger)
		{
			IEnumerable<IEntity> cut3DCellEntityList = default;
			SolrozoCamTubeManager.CuttingMachineFilter cuttingMachineFilter = new SolrozoCamTubeManager.CuttingMachineFilter();
			cuttingMachineFilter.cuttingMachine = cnMachine;
			cut3DCellEntityList = MachineManager.GetCut3DCellEntityList(context);
			// The first 3D cutting cell that the filter matches against cnMachine is taken; if
			// none matches, the error quotes the machine's DefaultValue.
			hanger = cut3DCellEntityList.FirstOrDefault(new Func<IEntity, bool>(cuttingMachineFilter.MatchesCuttingMachineId));
			bool flag2 = hanger == null;
			bool result;
			if (flag2)
			{
				base.RaiseSolrozoCAMError("无法从刀割机<" + cuttingMachineFilter.cuttingMachine.DefaultValue + ">中获取吊具");
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private bool SyncAutoTooling(IContext context, List<IEntity> cutEntityList)
		{
			IErrorMessageList errorMessageList = default;
			StringBuilder autoToolingErrorMessage = default;
			bool result = false;
			// An empty list returns false without syncing; a null list goes on to the sync call.
			bool flag = cutEntityList != null && cutEntityList.Count == 0;
			if (flag)
			{
				return result;
			}
			TubeAutoToolingData tubeAutoToolingData = new TubeAutoToolingData();
			// Force is false, so the sync is asked not to force tooling.
			tubeAutoToolingData.Force = false;
			result = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context, default(CamObjectType), cutEntityList, tubeAutoToolingData, false, ref errorMessageList);
			bool flag2 = errorMessageList != null;
			if (flag2)
			{
				bool flag3 = errorMessageList.Count > 0;
				if (flag3)
				{
					autoToolingErrorMessage = BuildErrorSummary(errorMessageList);
					base.RaiseSolrozoCAMError(autoToolingErrorMessage.ToString());
				}
			}
			return result;
		}

		private Dictionary<int, string> CollectTubeFileNames(IContext context, List<IEntity> cutEntityList)
		{
			bool flag = cutEntityList == null || cutEntityList.Count == 0;
			Dictionary<int, string> result;
			if (flag)
			{
				result = null;
			}
			else
			{
				Dictionary<int, string> dictionary = new Dictionary<int, string>();
				string solrozoTempRootDir = SolrozoHelper.GetSolrozoTempRootDir();
				foreach (IEntity entity in cutEntityList)
				{
					PropertyInfo property = entity.GetType().GetProperty("ActcutInfo");
					object obj;
					if (property == null)
					{
						obj = null;
					}
					else
					{
						obj = property.GetValue(entity);
					}
					// ProcessingState is read through reflection from an ActcutInfo property; a
					// missing property or value gives -1, and negative states skip the entity.
					int intValue = SolrozoCamWrapperHelper.GetIntValue(obj, "ProcessingState").GetValueOrDefault(-1);
					bool flag3 = intValue < 0;
					if (!flag3)
					{
						IEntity entity2 = this.solrozoCamContext.Context.ToContext().EntityManager.GetEntity(entity.Id32, "ToolingResult");
						// The file is named after the state, for example state 7 gives "7.xml"
						// under the temp root; the call may change key, and the stored path is
						// whatever it leaves there.
						string key = Path.Combine(solrozoTempRootDir, intValue.ToString()) + ".xml";
						bool flag2 = entity2 != null && entity2.GetFieldValueInFile("ResultData", ref key);
						if (flag2)
						{
							// Dictionary.Add throws on a repeated key, so two entities with the
							// same processing state make the method throw.
							dictionary.Add(intValue, key);
						}
					}
				}
				result = dictionary;
			}
			return result;
		}
	}
}
