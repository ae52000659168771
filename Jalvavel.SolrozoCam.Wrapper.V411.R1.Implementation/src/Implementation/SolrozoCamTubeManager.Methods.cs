/*
 * Sends tube bar nestings to the workshop and collects the workshop sheet report files, and
 * provides helpers for cutting setup. The helpers resolve the current cutting machine and its 3D
 * machine, look up a default cut condition by machine or by material grade and thickness, create
 * to-produce tube references for nest parts, and run automatic tooling on them. Problems are
 * mostly reported through RaiseSolrozoCAMError, and the bool helpers that check lookups return
 * false after raising. CreateGroupedErrorMessage builds the summary text used by both the workshop
 * export and auto tooling.
 */
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using IContext = Wpm.Implement.Manager.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
using Directory = System.IO.Directory;
using ICut3DMachine = Actcut.ResourceManager.ICut3DMachine;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
	public partial class SolrozoCamTubeManager
	{
		/// <summary>
		/// For each bar guid, nestings found under the first key are sent to the workshop in their
		/// own transaction, and sheets found under the second key are passed to GenerateReports,
		/// which adds file paths to fileList. Null or empty input returns null. Any exception is
		/// logged and ends the loop, so the caller gets only the files gathered before the failure.
		/// </summary>
		public List<string> ExportWorkshopSheet(List<string> barGuidList)
		{
			IErrorMessageList errorMessageList = null;
			if (barGuidList == null || barGuidList.Count == 0)
			{
				return null;
			}
			List<string> fileList = new List<string>();
			IContext context = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context);
			string path = SolrozoPathHelper.GetTubeWorkshopSheetPath();
			// The output folder is created once, before the loop, so every report generation can
			// write into it.
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			try
			{
				foreach (string barGuid in barGuidList)
				{
					IEnumerable<IEntity> nestings = this.GetNestEntityList("PLACEHOLDER_KEY_A", barGuid);
					if (nestings != null && nestings.Count<IEntity>() > 0)
					{
						IActcutWorkshopTubeManager workshopTubeManager = ActcutWorkshopTubeManager.Create();
						BookNestingBarTubeData bookData = new BookNestingBarTubeData(context, nestings, false);
						Wpm.Implement.Manager.ITransaction transaction = SolrozoCamHelper.ToContext(this.camContext.Context).CreateTransaction();
						// The list is reset for each bar, so errors from an earlier send are not
						// reported again for this one.
						errorMessageList = null;
						workshopTubeManager.SendNestingTubeToWorkshop(transaction, nestings, bookData, (ProgressWorkerMessage)null, ref errorMessageList);
						if (errorMessageList != null && errorMessageList.Count > 0)
						{
							// Raising the error does not stop the flow; the transaction below is
							// still saved.
							RaiseSolrozoCAMError(CreateGroupedErrorMessage(errorMessageList).ToString());
						}
						transaction.Save();
					}
					IEnumerable<IEntity> sheets = this.GetNestEntityList("PLACEHOLDER_KEY_B", barGuid);
					if (sheets != null && sheets.Count<IEntity>() > 0)
					{
						this.GenerateReports(context, path, sheets, ref fileList);
					}
				}
			}
			catch (Exception exception)
			{
				ValvoNia.Base.Log.WriteLog(exception, "SolrozoCamTubeManager.ExportWorkshopSheet", "", false);
			}
			return fileList;
		}

		public bool UpdatePartReference(Dictionary<int, int> partReferenceList)
		{
			return false;
		}

		/// <summary>
		/// Looks up the machine by its default value, then the 3D machine by that machine's id. It
		/// raises an error and returns false at the first lookup that gives null; on failure
		/// cut3DMachine stays null.
		/// </summary>
		private bool GetCurrentCuttingMachine(string defaultValue, out SolrozoCamCuttingMachine cuttingMachine, out ICut3DMachine cut3DMachine)
		{
			cut3DMachine = null;
			SolrozoCam3DCuttingMachineManager solrozoCam3DCuttingMachineManager = new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext);
			cuttingMachine = solrozoCam3DCuttingMachineManager.GetCutMachine(defaultValue);
			if (cuttingMachine == null)
			{
				this.RaiseSolrozoCAMError("SolrozoField.CuttingMachine.DefaultValue:" + defaultValue);
				return false;
			}
			ICut3DMachine tmp = SolrozoCamHelper.ToCutMachine(solrozoCam3DCuttingMachineManager.GetCut3DMachine(cuttingMachine.Id));
			cut3DMachine = tmp;
			if (cut3DMachine == null)
			{
				this.RaiseSolrozoCAMError("Impossible de recupérer la config générique (3d) associé au poste : " + cuttingMachine.DefaultValue);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Picks the first 3D cutting cell whose EntityMachine field equals the machine's
		/// DefaultValue. If no cell matches, it raises an error and returns false.
		/// </summary>
		private bool GetDefaultCondition(IContext context, SolrozoCamCuttingMachine cuttingMachine, out IEntity defaultCondition)
		{
			IEnumerable<IEntity> enumerable = null;
			defaultCondition = null;
			enumerable = MachineManager.GetCut3DCellEntityList(context);
			defaultCondition = enumerable.FirstOrDefault(x => x.GetFieldValueAsString("EntityMachine") == ((SolrozoCamBaseModel)cuttingMachine).DefaultValue);
			if (defaultCondition == null)
			{
				this.RaiseSolrozoCAMError("Impossible de recupérer la condition de coupe pour le poste " + cuttingMachine.DefaultValue + " dans le cadre de la génération des gammes.");
				return false;
			}
			return true;
		}

		/// <summary>
		/// An empty list returns false at once, but a null list still goes on to the tooling call.
		/// The result is whatever tooling returns, and any errors are raised as one grouped
		/// message.
		/// </summary>
		private bool AutoTooling(IContext context, List<IEntity> parts)
		{
			IErrorMessageList errorMessageList = null;
			StringBuilder stringBuilder = null;
			bool result = false;
			if (parts != null && parts.Count == 0)
			{
				return result;
			}
			TubeAutoToolingData settings = new TubeAutoToolingData
			{
				Force = false
			};
			result = TubeAutoToolManager.Instance.MachinableTubeAutoToolingSync(context, 0L, parts, settings, false, out errorMessageList);
			if (errorMessageList != null)
			{
				if (errorMessageList.Count > 0)
				{
					stringBuilder = SolrozoCamTubeManager.CreateGroupedErrorMessage(errorMessageList);
				}
				if (stringBuilder != null)
				{
					this.RaiseSolrozoCAMError(stringBuilder.ToString());
				}
			}
			return result;
		}

		/// <summary>
		/// Nest parts whose guid is not numeric are skipped and do not advance num, while the total
		/// shown is the count of all parts. For example, with three parts where the second guid is
		/// not a number, the messages read (1/3) and (2/3). The method returns true in every case.
		/// </summary>
		private bool AssignMaterialCuttingInfo(IContext context, MaterialData materialData, out List<IEntity> parts)
		{
			parts = new List<IEntity>();
			int num = 1;
			foreach (NestPart nestPart in materialData.NestParts)
			{
				long guidLong;
				if (long.TryParse(nestPart.Guid, out guidLong))
				{
					IEntity rscEntity = context.EntityManager.GetEntity(guidLong, "NPart");
					// After the error is raised, processing carries on to the reference creation.
					if (rscEntity == null)
					{
						this.RaiseSolrozoCAMError(string.Format("Impossible de recupérer la pièce (guid={0}) NestParts dans SolrozoCAm (WsName={1}) dans le cadre de l'affectation du material cutting info des pièces.", guidLong, materialData.WsName));
					}
					IEntity tubeRef = EntityCreationHelper.CreateToProduceReferenceTube(context, rscEntity, (long)nestPart.Quantity);
					if (tubeRef != null)
					{
						this.SetNestingTubeNestPartFields(nestPart, tubeRef, encoder);
						this.RaiseSolrozoMessageEvent(string.Format("      ({0}/{1}) Lier le material cutting info à la pièce {2}", num, materialData.NestParts.Count, tubeRef.DefaultValue));
						parts.Add(tubeRef);
						tubeRef.Save();
					}
					else
					{
						this.RaiseSolrozoMessageEvent(string.Format("      ({0}/{1}) Lier le material cutting info à la pièce {2}", num, materialData.NestParts.Count, ValvoNia.Base.Traduction.TradWord("Pas de forme externe")));
					}
					num++;
				}
			}
			return true;
		}

		/// <summary>
		/// Groups errors by message text and writes one count line per distinct message after a
		/// leading newline. For example, three "A" errors and one "B" error give the lines "3 x A"
		/// and "1 x B".
		/// </summary>
		private static StringBuilder CreateGroupedErrorMessage(IErrorMessageList errors)
		{
			IGrouping<string, IErrorMessage>[] array = (from x in errors
			group x by x.Message).ToArray<IGrouping<string, IErrorMessage>>();
			Dictionary<string, int> dictionary = (from x in array
			select x).ToDictionary(id => id.Key, number => number.Count<IErrorMessage>());
			StringBuilder stringBuilder = new StringBuilder(Environment.NewLine);
			foreach (KeyValuePair<string, int> current in dictionary)
			{
				stringBuilder.AppendLine(string.Format("{0} x {1}", current.Value, current.Key));
			}
			return stringBuilder;
		}

		/// <summary>
		/// Resolves the material from the grade and thickness and asks the 3D machine for its
		/// default condition for that material. If no material is found, the method returns false
		/// without querying the machine.
		/// </summary>
		private bool FindCutCondition(ICut3DMachine cut3DMachine, MaterialData materialData, out IEntity cutCondition)
		{
			cutCondition = null;
			SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
			Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = solrozoCamMaterialManager.FindMaterialFromGradeAndThickness(materialData.MaterialCode, materialData.Thickness, false, true);
			IEntity materialEntity;
			if (material == null)
			{
				materialEntity = null;
			}
			else
			{
				materialEntity = SolrozoCamHelper.ToEntity(material);
			}
			IEntity entity = materialEntity;
			bool noMaterial = entity == null;
			if (!noMaterial)
			{
				try
				{
					cutCondition = cut3DMachine.Cut3DMachineInfo.GetDefaultCondition(entity);
				}
				catch
				{
					cut3DMachine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), cut3DMachine.MachineEntity);
					cutCondition = cut3DMachine.Cut3DMachineInfo.GetDefaultCondition(entity);
				}
			}
			return cutCondition != null;
		}
	}
}
