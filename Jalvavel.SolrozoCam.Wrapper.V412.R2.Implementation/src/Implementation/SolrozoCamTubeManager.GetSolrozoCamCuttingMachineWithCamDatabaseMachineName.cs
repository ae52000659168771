/*
 * Connects cutting machines, tube nesting and work-sheet data. It finds the 3D cutting cell whose
 * default value matches a requested machine. It runs auto-tooling sync on tubes and maps each
 * nested tube's optimized order to a machine output file. It also creates to-produce reference
 * tubes from work-sheet nest parts and picks a default cut condition for a material grade and
 * thickness. Problems are reported through RaiseSolrozoCAMError, and results come back as a bool,
 * an out value or a null return.
 */
using Actcut.ActcutModelHelper;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using Actcut.NestingManager;
using Actcut.CommonModelManager;
using Solrozo.BaseUI.ErrorMessage;
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Helpers;
using Wpm.Implement.Manager;
using Actcut.TubeModelManagerUI;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
	public partial class SolrozoCamTubeManager: SolrozoCamBase, ISolrozoCamTubeManager
	{
		/// <summary>
		/// Compares each cut cell's DefaultValue, as a string, with the requested machine's
		/// DefaultValue and keeps the first match; when the match is not valid it raises an error
		/// naming the machine and returns false.
		/// </summary>
		private bool GetSolrozoCamCuttingMachineWithCamDatabaseMachineName(IContext context,SolrozoCamCuttingMachine cuttingMachine,out IEntity matchMachine)
		{
            IEnumerable<IEntity> list = MachineManager.GetCut3DCellEntityList(context);
            matchMachine = list.FirstOrDefault((x) => 
            {
				return x.DefaultValue.ToString() == cuttingMachine.DefaultValue;
			});
             
            if (!matchMachine.IsValid())
            {
                RaiseSolrozoCAMError($"Cannot find '{cuttingMachine.DefaultValue}' machine");
                return false;
            }
			return true;
		}


		/// <summary>
		/// Returns whether the sync modified anything; a null or empty list returns false without
		/// calling the sync, and Force is left false.
		/// </summary>
		private bool CheckAndUpdateTubeAutoTooling (IContext context,List<IEntity> tubes)
		{
			
			IErrorMessageList autoToolingMessage = null;

			bool isModified = false;
			if (tubes != null && tubes.Count > 0)
			{
				TubeAutoToolingData tubeAutoToolingData = new TubeAutoToolingData
				{
					Force = false
				};

				isModified = TubeNestingMachineImpl.MachinableTubeAutoToolingSync(context, CamObjectType.Part, tubes.AsEnumerable(),tubeAutoToolingData, false, ref autoToolingMessage);

				// All returned messages are merged into one raised error, with repeated texts
				// counted rather than listed again.
				if (autoToolingMessage != null && autoToolingMessage.Count > 0)
				{
					StringBuilder autoToolingMessageText = SolrozoCamTubeManager.BuildAutoToolingMessage(autoToolingMessage);
					RaiseSolrozoCAMError(autoToolingMessageText.ToString());				
				}
			}
			return isModified;
		}

		/// <summary>
		/// Returns null for a null or empty list, which is distinct from the empty dictionary
		/// returned when no tube qualifies.
		/// </summary>
		private Dictionary<int,string> TubesToNestingCnc (IContext context,List<IEntity> tubes)
		{
			if (tubes == null || tubes.Count == 0)
				return null;

			Dictionary<int, string> dictionary = new Dictionary<int, string>();
			string clTempDir = SolrozoHelper.GetSolrozoTempRootDir();
			
			foreach(IEntity tube in tubes)
			{
				PropertyInfo nestGuidProp = tube.GetType().GetProperty(CommonModelNames.GuidNestTube);
				// The order is read from the value of the tube's nest-guid property, found by
				// reflection; a missing property or value gives -1, and such tubes are skipped
				// below. For order 3 the default path is the temp root joined with "3", then
				// CLFormatTag and the extension.
				int optimizedOrder = SolrozoCamWrapperHelper.GetIntValue(nestGuidProp != null ? nestGuidProp.GetValue(tube) : null, CommonModelNames.OptimizedOrder) ?? -1;
				string filePath = Path.Combine(clTempDir, optimizedOrder.ToString()) + CLFormatTag + 
					CategoryStrings.Extension;
				if (optimizedOrder < 0)
					continue;

				// When several tubes share an order, only the first one keeps its path.
				if(dictionary.ContainsKey(optimizedOrder))
				{					
					continue;
                }

				// The info tube is fetched through the wrapper's SolrozoCamContext, not through
				// the context parameter.
				IEntity nestInfoTube = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntity(tube.Id32,CategoryStrings.Table_InfoTube);

                if (nestInfoTube == null)
                    continue;
                // filePath is passed by ref, so the stored path is whatever the call leaves in it;
                // an entry is added only when the call returns true.
                if (nestInfoTube.GetFieldValueInFile(CommonModelNames.BindedToMachineOutput, ref filePath))

                    dictionary.Add(optimizedOrder, filePath);
            }
            return dictionary;
		}


		
		/// <summary>
		/// Creates a to-produce reference tube for each nest part of the work sheet
		/// </summary>
		private bool InitReferenceParts(IContext context, MaterialData data,out List<IEntity> returnParts)
        {
            // A nest part whose Guid does not parse as a long is skipped without a message and
            // does not advance numero; the method returns true in every case.
            returnParts = new List<IEntity>();
			int numero = 1;
			foreach (NestPart nestPart in data.NestParts)
			{
				if (long.TryParse(nestPart.Guid, out long sourceTubeId))
				{					
					IEntity sourceInternalTube = context.EntityManager.GetEntity(sourceTubeId,CategoryStrings.Table_Tube);
					if (sourceInternalTube==null)
					{
						RaiseSolrozoCAMError($"Cannot find tube ID {sourceTubeId} for {data.WsName} WS");
					}

					// Create ToProduce tube
					IEntity newInternalTube = EntityCreationHelper.CreateToProduceReferenceTube(context, sourceInternalTube, nestPart.Quantity);
					if (newInternalTube != null)
					{
						// Transfer fields
						UpdateEntityWithNestPart(nestPart, newInternalTube, encoder);

						// Add to returned parts
						returnParts.Add(newInternalTube);

						// Messages
						RaiseSolrozoMessageEvent($"Ws N°{numero} of {data.NestParts.Count}; creating reference tube : " + newInternalTube.DefaultValue);
						newInternalTube.Save();
					}
					else
					{
						RaiseSolrozoMessageEvent($"Ws N°{numero} of {data.NestParts.Count}; creating reference tube : " + ValvoNia.Base.Traduction.TradWord("Aucune matière trouvé"));
					}

					// numero counts only parsed parts, so the "N° x of Count" messages can stop
					// short of Count.
					numero++;
				}
			}				

            return true;
        }

		/// <summary>
		/// Groups messages by text and counts each group; for messages A, A, B the result is a
		/// leading newline, then "  [x 2] A" and "  [x 1] B".
		/// </summary>
		private static StringBuilder BuildAutoToolingMessage(IErrorMessageList autoToolingMessage)
		{
			IErrorMessageList s = autoToolingMessage;
			Func<IErrorMessage, string> keySelector = (IErrorMessage x) => {
				return x.Message;
			};

			IEnumerable<IGrouping<string, IErrorMessage>> errorMessages = s.GroupBy(keySelector);
			Func<IGrouping<string, IErrorMessage>, string> keySelector2 = (IGrouping<string, IErrorMessage> x) => {
				return x.Key;
			};

			Func<IGrouping<string, IErrorMessage>, int> elementSelector = (IGrouping<string, IErrorMessage> x) => x.Count();
			Dictionary<string, int> messageCounts = errorMessages.ToDictionary(keySelector2, elementSelector);
			StringBuilder stringBuilder = new StringBuilder(Environment.NewLine);
			foreach (KeyValuePair<string, int> keyValuePair in messageCounts)
			{
				stringBuilder.AppendLine(string.Format("  [x {0}] {1}",keyValuePair.Value, keyValuePair.Key));
			}
			return stringBuilder;
		}

		/// <summary>
		/// If no material matches the grade and thickness, no condition lookup happens and the
		/// method returns false.
		/// </summary>
		private bool GetMostSuitableCutCondition(ICut3DMachine machine, MaterialData data, out IEntity defaultCondition)
		{
			defaultCondition = null;
			SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
			Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity material = materialManager.FindMaterialFromGradeAndThickness(data.MaterialCode, data.Thickness, false, true);
			IEntity internalMaterial = material != null ? SolrozoCamHelper.ToEntity(material) : null;
   
			if (internalMaterial != null)
			{
				try
				{
					defaultCondition = machine.Cut3DMachineInfo.GetDefaultCondition(internalMaterial);
				}
				catch
				{
					// After any exception, the machine info is initialized with the wrapper
					// context and the lookup is retried once; an exception from the retry
					// propagates to the caller.
					machine.Cut3DMachineInfo.Init(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), machine.MachineEntity);
					defaultCondition = machine.Cut3DMachineInfo.GetDefaultCondition(internalMaterial);
				}
			}
			return defaultCondition != null;
		}
	}
}
