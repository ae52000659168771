/*
 * Reads the nesting entities of an AGI name from four entity tables and uses them to load a
 * nesting engine, then turns the engine's nestings into the part GUIDs used per bar name. Other
 * methods act on the same entity manager, reached through the shared context: they export the
 * documents and offcut files attached to nestings, join program names per bar GUID, and undo
 * nestings when an AGI is deleted. Errors are reported through RaiseSolrozoCAMError, and
 * exceptions are logged rather than rethrown where they are caught.
 */
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// SolrozoCamNestingManager
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
		#region - composant -	

		#region - Private Functions -

		/// <summary>
		/// Get Entities from NestingEntity, Init NestingEngine
		/// </summary>
		/// <param name="agiRootName"></param>
		/// <param name="nestingEngine"></param>
		/// <returns></returns>
		private IEnumerable<IEntity> GetNestingEntitiesWithEngine(string agiRootName, ref INestingEngine nestingEngine)
		{
			string errorMessage = "";
			// The entities come from the four tables read by GetNestingEntities, in that order, so
			// the first one used to initialise the engine is from tbnest whenever that table has a
			// match.
			IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiRootName));
			if (nestingEntities != null && nestingEntities.Count() > 0)
			{
				// A caller may pass an engine it already created; a new one is made only when it
				// passes null, and the ref parameter hands it back.
				if (nestingEngine == null)
					nestingEngine = Actcut.NestingManager.NestingEngine.Create();
				try
				{
					// Init must run before any AddNesting call, and it takes the first entity as
					// its reference.
					nestingEngine.Init(SolrozoCamHelper.ToContext(_solrozoCamContext.Context), nestingEntities.First());
					foreach (var nestingEntity in nestingEntities)
					{
						nestingEngine.AddNesting(nestingEntity, ref errorMessage);
						// A message from AddNesting is reported but does not stop the loop, so the
						// remaining entities are still added.
						if (!string.IsNullOrEmpty(errorMessage))
							RaiseSolrozoCAMError(errorMessage); ;
					}

				}
				catch (Exception ex)
				{
					Log.WriteLog(ex, "GetNestingListPartsUsed error for " + agiRootName, "", false);
					RaiseSolrozoCAMError(ex.Message);
					// Null tells the caller that the engine load failed, which differs from an
					// empty or non-empty list returned below.
					return null;
				}

			}
			// When nothing was found, this returns the empty or null enumerable unchanged and the
			// engine is left uninitialised.
			return nestingEntities;
		}


               #endregion

		#endregion



		#region - public redirect function -

		/// <summary>
		/// Get PartGuidNeeded nestings used by nesting in file agi
		/// </summary>
		/// <param name="nesBonFilter"></param>
		/// <param name="agiFileName"></param>
		/// <returns></returns>
		public PartsGuidUsedInAgi GetNestingListPartsUsed(string nesBonFilter, string agiFileName)
		{
            PartsGuidUsedInAgi retList = new PartsGuidUsedInAgi(agiFileName);
			INestingEngine nestingEngine = Actcut.NestingManager.NestingEngine.Create();
			// The engine is filled through the ref parameter, and its NestingList, not the
			// returned entities, is read below.
			IEnumerable<IEntity> nestingEntities = GetNestingEntitiesWithEngine(nesBonFilter, ref nestingEngine);
			// Null from a failed load and an empty result both give back a list with no part
			// GUIDs.
			if (nestingEntities != null &&  nestingEntities.Count() > 0)
			{
				foreach (var nesting in nestingEngine.NestingList)
				{
					// The cast assumes each engine nesting is the concrete Nesting type, so
					// another type would throw here.
					string barName = ((Nesting)nesting).NestingEntity.GetFieldValueAsString("NestingBarName");

					foreach (var nestedpart in nesting.NestedPartList)
					{
						// A part is recorded once per nesting that holds it, each time with that
						// nesting's bar name.
						retList.AddPartGuidUsed(nestedpart.Part.ReferenceEntity.DefaultValue, barName);
					}
				}
			}
			return retList;
		}



		/// <summary>
		/// Return nesting entities from AGI file
		/// </summary>
		/// <param name="agiName"></param>
		/// <returns></returns>
		public IEnumerable<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IEntity> GetNestingEntities(string agiName)
		{
			// Concat is lazy, so the four lookups run only when the result is enumerated.
			return SolrozoCamHelper.FromEntityEnumerable(
				GetEntitiesList("tbnest", agiName)
				.Concat(GetEntitiesList("tbnesse", agiName))
				.Concat(GetEntitiesList("tbnesha", agiName))
				.Concat(GetEntitiesList("tbnesma", agiName))
			);
		}



		/// <summary>
		///  Delete Agi File without solid identification
		/// </summary>
		/// <param name="agiRootName"></param>
		/// <param name="deleteReference"></param>
		public void DeleteAgiFile(string agiRootName, bool deleteReference)
		{
			int count = 0;

			IErrorMessageList errorMessageList = null;

			IActcutWorkshopManager actcutWorkshopManager = ActcutWorkshopManager.Create();

			//remove Sequenced
			while (RestoreToCutNesting(agiRootName, actcutWorkshopManager, ref errorMessageList) && count < 500)
			{
                count++;
			}

            count = 0;
            while (RestoreSequencedNesting(agiRootName, actcutWorkshopManager, ref errorMessageList) && count < 500)
            {
                count++;
            }

            //remove nestings

            if (RemovePartListFromNesting(agiRootName, null, deleteReference))
            {
                IActcutNestingManager actcutNestingManager = ActcutNestingManager.Create();
                //remove tubenesting
                count = 0;
                while (RestoreNestingNotSequenced(agiRootName, actcutNestingManager) && count < 500)
                {
                    count++;
                }
            }
		}

		/// <summary>
		/// Export all document in nesting list ordered by barname order
		/// </summary>
		/// <param name="nestingSolrozoRefList"></param>
		public void ExportDocumentList(List<long> nestingSolrozoRefList)
		{
			// A null or empty list exports nothing.
			if (nestingSolrozoRefList == null || nestingSolrozoRefList.Count == 0)
				return;

			foreach (long solrozoRef in nestingSolrozoRefList)
			{
				IEntity nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(solrozoRef, "tbnest");
				// An id with no tbnest entity is skipped without any message.
				if (nesting != null)
				{
					IEntityList refNestingList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("tbnestref", "nestrefnesidnest", ConditionOperator.Equal, nesting.Id);
					// Fill(false) loads the list so that it can be enumerated below.
					refNestingList.Fill(false);
					foreach (IEntity refNesting in refNestingList)
					{

						object objA = refNesting.GetFieldValue("nestreffadocax");
						string fileName = ((objA == null) ? null : objA.ToString());

						// A document without a file name is skipped.
						if (string.IsNullOrEmpty(fileName))
							continue;
						string fileToExport = Path.Combine(SolrozoPathHelper.GetMetCnPath(), fileName);
						// The path is passed by ref, so this call may change which file is copied.
						refNesting.GetFieldValueInFile("nestrefmadocax", ref fileToExport);

						string folderDest = refNesting.GetFieldValueAsString("nestrefadirdocax");

						// Only a destination folder that begins with a double backslash, a network
						// share path, is copied to; any other folder is skipped without a message.
						if (!string.IsNullOrEmpty(folderDest) && folderDest.StartsWith(@"\\"))
						{
							try
							{
								string fileDest = Path.Combine(folderDest, fileName);
								// This checks that the target folder can be reached before copying.
								if (System.IO.Directory.Exists(Path.GetDirectoryName(fileDest)))
								{
									// An existing file at the destination is overwritten.
									File.Copy(fileToExport, fileDest, true);
								}
								else
								{
                                    RaiseSolrozoCAMError(@"network error: file can not be coped to "+ fileDest); ;
									Log.WriteLog(LogEventType.Error, @"network error: file can not be coped to " + fileDest, "", "");
								}
								
							}
							catch (Exception ex)
							{
								// A copy failure is logged and reported, and the remaining documents are
								// still exported.
								Log.WriteLog(ex, "Can't export Solrozo Document file  " + fileToExport, "", false);
								RaiseSolrozoCAMError("Can't export Solrozo Document file  " + fileToExport + " : " + ex.Message);
							}
						}
					}

					// The bar nest of the nesting is passed with each item below as the second
					// argument of the export.
					IEntity barNest = nesting.GetFieldValueAsEntity("nesidbarnest");
					IEntityList barNestList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("nesidbarnest", "nestrefnesidnest", ConditionOperator.Equal, nesting.Id);
					barNestList.Fill(false);
					foreach (IEntity barNestItem in barNestList)
					{
						string destFileName = ExportOffcutDprAndPreview(barNestItem, barNest);
						// A message is raised only when the returned path points to an existing
						// file, so an empty result gives no message.
						if (System.IO.File.Exists(destFileName))
						{
							RaiseSolrozoMessageEvent("export DPR file" + destFileName);
						}
					}
				}
			}
		}

        /// <summary>
        /// return a dictionary with program name by barName guid 
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            Dictionary<string, string> retDic = new Dictionary<string, string>();
            // A null or empty list gives an empty dictionary.
            if (barGuids != null && barGuids.Count > 0)
            {
                foreach (var barGuid in barGuids)
                {
                    // Each bar GUID is used as the AGI name for the same four-table lookup.
                    IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(barGuid));
                    if (nestingEntities != null && nestingEntities.Count() > 0)
                    {
                        foreach (IEntity entityNesting in nestingEntities)
                        {
                            IEntityList nestpartEntityList = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList("netsp", "netspidnesting", ConditionOperator.Equal, entityNesting.Id);
                            nestpartEntityList.Fill(false);
                            foreach (IEntity nestpartEntity in nestpartEntityList)
                            {
                                object objA = nestpartEntity.GetFieldValue("netspprogram");
                                // A part with no program gives null, which is stored as the value
                                // or joins as an empty piece.
                                string pgmName = ((objA == null) ? null : objA.ToString());
                                // Program names for one GUID are joined with " ; ": parts with
                                // "P1" and then "P2" give "P1 ; P2". A GUID with no nested parts
                                // gets no key.
                                if (retDic.ContainsKey(barGuid))
                                    retDic[barGuid] = retDic[barGuid] + " ; " + pgmName;
                                else
                                    retDic.Add(barGuid, pgmName);


                            }
                        }
                    }
                }

            }
            return retDic;
        }

		/// <summary>
		/// Export Dpr and Preview from Barname Guid. Return true if reference doesn't exist in solrozo database 
		/// </summary>
		/// <param name="offcutGuid"></param>
		public bool ExportOffcutDprAndPreviewFromGuid(string offcutGuid)
		{
			bool correctExportation = false;

			SolrozoCamStockManager stockManager = new SolrozoCamStockManager(_solrozoCamContext);
			// The offcut is found through a stock manager that shares this context.
			IEntity barRefEntity = SolrozoCamHelper.ToEntity(stockManager.GetSolrozoCamOffcutEntity(offcutGuid));

			// An unknown GUID gives false, and a found offcut gives true only when the export
			// returns a non-empty path.
			if (barRefEntity != null)
				correctExportation = !string.IsNullOrEmpty(ExportOffcutDprAndPreview(barRefEntity, null));

			return correctExportation;
		}
              

        #endregion
    }
}
