/*
 * Moves tube nesting data between the Actcut nesting engine and Solrozo entities. Nesting tubes
 * are gathered from three entity classes, filtered by section code, into one shared engine that
 * the first class returning entities creates. Stock plates from material data are matched or
 * created as MTOLE entities per material quality, given an RTOLE resource record and added as bars
 * to a batch order. Nested part names and ids are written back onto job entities, and a temporary
 * marking folder can be prepared and emptied of .dosp files. Several steps log failures instead of
 * throwing.
 */
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        private static void AddFileMarking(IContext context, string dir, INestingTube tube, bool clearDir)
        {
            // A null tube returns before any folder is touched.
            if (tube == null)
                return;
            //Select .dosp to filter file list only on .dosp
            var markingDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), dir);
            // A newly created folder starts empty, so clearing only applies to a folder that
            // already existed.
            if (!Directory.Exists(markingDir))
                Directory.CreateDirectory(markingDir);
            else if (clearDir)
            {
                var di = new DirectoryInfo(markingDir);
                // GetFiles with a pattern searches only the top directory, so .dosp files in
                // subfolders and files with other extensions are kept.
                var files = di.GetFiles("*.dosp");

                for (var i = 0; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            try
            {
                // The tube entity's ID gives the .dosp file name, so ID 15 gives 15.dosp inside
                // the marking folder, but only when RESS_FILE_NAME is present and non-empty.
                var test = tube.NestingTubeEntity.GetFieldValueAsString("ID");
                string fileRess = null;
                if (tube.NestingTubeEntity.GetFieldValueInFile("RESS_FILE_NAME", ref fileRess) && !string.IsNullOrEmpty(fileRess))
                {
                    //assigner dossier de travail
                    fileRess = Path.Combine(markingDir, $"{test}.dosp");
                }
            }
            catch (Exception ex)
            {
                // Failures while reading the entity are only logged, and the caller carries on.
                Log.WriteLog(ex, "Error while generate marking file", "", false);
            }

        }
        /// <summary>  
        ///  This function return Actcut nesting tube list from entity    
        /// </summary>  
        /// <param name="sectionNumber">Section number</param>  
        /// <returns>Actcut nesting tube array.</returns>  
        private List<INestingTube> CreateNestingTubeListFromEntitys(string sectionNumber)
        {
            // One engine is shared across the three entity classes through the ref parameter: the
            // first class that yields entities creates and initialises it, and later classes add
            // their tubes to it.
            INestingTubeEngine nestingTubeEngine = null;

            ExportNestingTubes(ref nestingTubeEngine, "NESTING_TUBE_ENTITY_1", sectionNumber);
            ExportNestingTubes(ref nestingTubeEngine, "NESTING_TUBE_ENTITY_2", sectionNumber);
            ExportNestingTubes(ref nestingTubeEngine, "NESTING_TUBE_ENTITY_3", sectionNumber);
            // Null when none of the three classes had an entity matching the section, because the
            // engine is then never created.
            if (nestingTubeEngine == null)
                return null;

            //
            return nestingTubeEngine.NestingTubeList == null ? null : nestingTubeEngine.NestingTubeList.ToList();
        }
        /// <summary>
        /// Adds every entity of one class that matches the section code to the engine. It returns
        /// the engine's whole tube list at that point, which includes tubes added by earlier calls.
        /// An empty list means this class had no matches and left the engine untouched.
        /// </summary>
        private List<INestingTube> ExportNestingTubes(ref INestingTubeEngine nestingTubeEngine, string entityClass, string sectionNumber)
        {
            List<INestingTube> result = new List<INestingTube>();

            //récupération des modeles de section correspondant
            IEntityList nestingTubes = GetNestingTubeList(entityClass, sectionNumber);
            if (nestingTubes != null && nestingTubes.Count > 0)
            {
                if (nestingTubeEngine == null)
                {
                    // Init uses the first matching entity of whichever class first had results.
                    nestingTubeEngine = NestingTubeEngine.Create();
                    nestingTubeEngine.Init(SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context), nestingTubes.First());
                }

                string message;
                foreach (IEntity icmentity in nestingTubes)
                {
                    // Reset for each entity, so every AddNestingTube call starts from an empty
                    // message.
                    message = "";
                    nestingTubeEngine.AddNestingTube(icmentity, out message);
                }

                result = nestingTubeEngine.NestingTubeList.ToList();
            }

            //return
            return result;
        }

        /// <summary>
        /// Matches CODE against the section number with the Like operator, then fills the list so
        /// callers can count and enumerate it.
        /// </summary>
        private IEntityList GetNestingTubeList(string entityClass, string code)
        {
            var result = SolrozoCamHelper.ToContext(this.SolrozoCamContext.Context).EntityManager.GetEntityList(entityClass, "CODE", ConditionOperator.Like, code);
            result.Fill(false); //fill the list

            //
            return result;
        }

        /// <summary>
        /// Builds a one-item list describing MICRO_ID as a visible, non-editable string field.
        /// </summary>
        private List<ISolrozoCamCustomField> CreateCustomFieldList()
        {
            var result = new List<ISolrozoCamCustomField>();

            result.Add(new SolrozoCamCustomField("MICRO_ID", "", FieldDescriptionType.String, FieldDescriptionEditableType.NoEditable, FieldDescriptionVisibilityType.Visible, null));

            //
            return result;
        }

        #region Section Nesting Save

        /// <summary>
        /// Save given section nesting part into current solrozo data.
        /// </summary>
        /// <param name="nestPart">Nest part to save.</param>
        /// <param name="listJob">List of ordered job of the section.</param>
        private void SaveTubeNestPart(NestPart nestPart, List<IEntity> listJob, Encoder encoder)
        {
            // Null or empty job lists are ignored. Otherwise every job receives the same nest part
            // data and is saved, even if filling it reported an error.
            if (listJob == null || listJob.Count <= 0)
                return;

            foreach (var job in listJob)
            {
                FillJob(nestPart, job, encoder);
                job.Save();
            }
        }

        private void FillJob(NestPart nestPart, IEntity job, Encoder encoder)
        {
            try
            {
                // The part name is converted with ToASCII using the supplied encoder before it is
                // stored.
                job.SetFieldValue("PART_IDENTIFIER", nestPart.PartName.ToASCII(encoder));

                // A NestdetId of 0 leaves OPTIOJOB as it was instead of overwriting it with zero.
                if (nestPart.NestdetId != 0)
                {
                    job.SetFieldValue("OPTIOJOB", nestPart.NestdetId);
                }
            }
            catch (Exception e)
            {
                // Errors are both logged and raised as a CAM error, then swallowed, so the
                // caller's Save still runs.
                Log.WriteLog(e, "", "", false);
                RaiseSolrozoCAMError("Erreur Unknown: " + e.Message);
            }
        }

        /// <summary>
        /// Load and save tubmat
        /// </summary>
        /// <param name="context"></param>
        /// <param name="materialData"></param>
        /// <param name="popUpGenerateIncOrder"></param>
        /// <returns></returns>
        private bool LoadAndSaveNestStock(IContext context, MaterialData materialData, INestingTubeBatchOrder popUpGenerateIncOrder)
        {
            // Becomes true once any stock plate is accepted by the batch order; later plates that
            // fail or were already added do not reset it.
            bool result = false;

            var message = Traduction.TradWord("CREATION_D_UN_ORDRE_EN_COURS");
            // Falls back to an empty message when the translation lookup returns null.
            if (message == null)
                message = "";
            RaiseSolrozoMessageEvent(message);
            var solrozoCamMaterialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            foreach (var stockPlate in materialData.StockPlates)
            {
                var quality = solrozoCamMaterialManager.FindOrCreateQuality(stockPlate.MaterialCode);
                // A plate whose material cannot be found or created raises an error and is
                // skipped, and the loop moves to the next plate.
                if (quality == null)
                {
                    RaiseSolrozoCAMError("Unable to find or create matiere '" + stockPlate.MaterialCode + "'");
                }
                else
                {
                    //has already been imported
                    var exitingCamNestTolle = context.EntityManager.GetEntityListCount("MTOLE", LogicOperator.AND, "CODE", ConditionOperator.Equal, stockPlate.Id.ToString(), "RESSOURCETOLE", ConditionOperator.Equal, quality.Id) > 0;
                    IEntity camNestTolle = null;
                    // An existing MTOLE is matched on CODE equal to the plate id and RESSOURCETOLE
                    // equal to the quality id. For example, plate 42 of quality 7 is created once,
                    // and a second import reuses that entity.
                    if (!exitingCamNestTolle)
                    {
                        camNestTolle = context.EntityManager.CreateEntity("MTOLE");

                        camNestTolle.SetFieldValue("LISTEOPTION", stockPlate.Id.ToString());
                        camNestTolle.SetFieldValue("CODE", stockPlate.Id.ToString());
                        camNestTolle.SetFieldValue("LONGUEUR", stockPlate.Length);
                        camNestTolle.SetFieldValue("RESSOURCETOLE", quality.Id);

                        // The new stock is tied to the batch order's section entity.
                        camNestTolle.SetFieldValue("SECTIONSEEN", popUpGenerateIncOrder.SectionEntity);

                        FillStockSheet(stockPlate, camNestTolle, this.encoder);

                        // Marked complete before its first save.
                        camNestTolle.Complete = true;
                        camNestTolle.Save();
                    }
                    else
                    {
                        var moles = context.EntityManager.GetEntityList("MTOLE", LogicOperator.AND, "CODE", ConditionOperator.Equal, stockPlate.Id.ToString(), "RESSOURCETOLE", ConditionOperator.Equal, quality.Id);
                        moles.Fill(false);
                        // Takes the first match; when the query finds nothing, camNestTolle stays
                        // null and the plate is skipped.
                        camNestTolle = moles.FirstOrDefault();
                    }

                    if (camNestTolle != null)
                    {
                        // The resource record is refreshed for both new and reused stock, so its
                        // quantities follow the latest material data.
                        FillResourceData(context, stockPlate, camNestTolle);

                        // A null result from AddBatchBarTube is reported as already imported and
                        // leaves result unchanged.
                        if (popUpGenerateIncOrder.AddBatchBarTube(camNestTolle) != null)
                        {
                            RaiseSolrozoMessageEvent(string.Format("Création d'un nouveau stock {0} x {1} x {2}", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                            result = true;
                        }
                        else
                        {
                            RaiseSolrozoMessageEvent(string.Format("Un nouveau stock {0} x {1} x {2} à déjà été importé !", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Create or edit tole.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sheet"></param>
        /// <param name="entityMetalSheet"></param>
        private void FillResourceData(IContext context, StockPlate sheet, IEntity entityMetalSheet)
        {
            // The RTOLE record shares the MTOLE's id: it is searched by Id32 and, when absent,
            // created with Id. Quantity, used quantity and option list are then overwritten and
            // saved on every call.
            var mtles = context.EntityManager.GetEntityList("RTOLE", "ID", ConditionOperator.Equal, entityMetalSheet.Id32);
            mtles.Fill(false);
            var resourceRTOLE = mtles.FirstOrDefault();
            if (resourceRTOLE == null)
            {
                resourceRTOLE = context.EntityManager.CreateEntity("RTOLE");
                resourceRTOLE.SetFieldValue("ID", entityMetalSheet.Id);
            }

            resourceRTOLE.SetFieldValue("QUANTITE", sheet.Quantity);
            resourceRTOLE.SetFieldValue("QUANTITEUT", sheet.UsedQuantity);
            resourceRTOLE.SetFieldValue("LISTEOPTION", sheet.Id.ToString());
            resourceRTOLE.Save();
        }

        /// <param name="sheet"></param>
        /// <param name="camStockSheet"></param>
        /// <param name="param"></param>
        private static void FillStockSheet(StockPlate sheet, IEntity camStockSheet, Encoder param)
        {
            try
            {
                // Only the profile id is copied, and a failure is logged without stopping the
                // caller from saving the MTOLE.
                camStockSheet.SetFieldValue("MATIJOINT", sheet.ProfileId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SetFieldValue", "", false);
            }
        }

        #endregion Section Nesting Save
    }
}
