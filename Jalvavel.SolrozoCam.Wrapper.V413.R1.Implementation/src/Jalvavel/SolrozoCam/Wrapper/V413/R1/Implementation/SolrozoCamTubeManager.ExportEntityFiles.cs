/*
 * Exports files stored on part items and nesting-tube entities into a folder under the Solrozo
 * temp root, and copies item files back to UNC paths when the item names one. It also builds one
 * nesting-tube engine shared across three nesting-detail entity types, writes nest-part fields
 * onto model entities, and turns stock plates into bar/tube orders added to a batch order. The
 * export helpers clear old "*.file" files before writing, but only in one of their two modes.
 * Errors are mostly logged and raised as events rather than thrown, so loops carry on past a
 * failing item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Actcut.CommonModelManager;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;

using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;

using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

using Jalvavel.Solrozo.Base.Model;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Returns null when fillCorrespondence is false; otherwise it returns a map from each
        /// entity's "id" to the NAME of its first item that has a non-empty NAME.
        /// </summary>
        private Dictionary<string, string> ExportEntityFiles(IContext context, string folderName, IList<IEntity> entities, bool fillCorrespondence)
        {
            Dictionary<string, string> dico = fillCorrespondence ? new Dictionary<string, string>() : null;
            // Returns before the folder is touched, so empty input leaves any earlier export in
            // place.
            if (entities == null || entities.Count == 0) return dico;

            string rootDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), folderName);

            // Old "*.file" exports are deleted only in id-based mode; in correspondence mode files
            // are named by item NAME and are replaced one by one below.
            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }
            else if (!fillCorrespondence)
            {
                DirectoryInfo di = new DirectoryInfo(rootDir);
                FileInfo[] fileinfos = di.GetFiles("*.file");

                for (int i = 0; i < fileinfos.Length; i++)
                {
                    fileinfos[i].Delete();
                }
            }

            foreach (IEntity entity in entities)
            {
                string id = entity.GetFieldValueAsString("id");

                // Items are matched on their "partEntity" field equal to the entity's database Id,
                // not the "id" string read above.
                IEntityList items = context.EntityManager.GetEntityList("item", "partEntity", ConditionOperator.Equal, entity.Id);
                items.Fill();
                foreach (IEntity item in items)
                {
                    string fileName;
                    string name;

                    // Items with no NAME are skipped entirely: no file is written and nothing is
                    // copied back. Only the first name per id goes into the map, which keeps Add
                    // from throwing on a duplicate key.
                    if (fillCorrespondence)
                    {
                        name = item.GetFieldValue("NAME")?.ToString();
                        if (string.IsNullOrEmpty(name)) continue;
                        if (!dico.ContainsKey(id))
                            dico.Add(id, name);
                        fileName = Path.Combine(rootDir, name);
                        // Deletes any earlier copy so the file fetched below is the only one under
                        // that name.
                        File.Delete(fileName);
                    }
                    else
                    {
                        name = item.GetFieldValue("id")?.ToString();
                        // Entity id "12" with item id "7" gives "12-7.file" in rootDir.
                        fileName = Path.Combine(rootDir, id + "-" + name + ".file");
                    }

                    // fileName is passed by ref, so the copy below uses whatever path the call
                    // leaves in it.
                    item.GetFieldValueInFile("file", ref fileName);

                    string pathDest = item.GetFieldValueAsString("path");

                    if (!string.IsNullOrEmpty(pathDest))
                    {
                        // Only UNC paths get a copy; a local or drive-letter "path" value is
                        // ignored.
                        if (pathDest.StartsWith(@"\\"))
                        {
                            try
                            {
                                string dest = Path.Combine(pathDest, name);
                                // For "\\server\share\dir\x" the root is "\\server\share", so this
                                // checks that the share can be reached, not the full folder.
                                if (Directory.Exists(Path.GetPathRoot(dest)))
                                    File.Copy(fileName, dest, true);
                                else
                                {
                                    RaiseSolrozoCAMError("Can't find folder to write back file : " + dest);
                                    Log.WriteLog(LogEventType.Error, "Can't find folder to write back file : " + dest);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Copy failures are only logged, and the loop goes on with the
                                // next item.
                                Log.WriteLog(ex, "Failed to write back file: " + fileName);
                            }
                        }
                    }
                }
            }
            return dico;
        }

        /// <summary>
        /// Stores the nesting tube's "file" field as "&lt;id&gt;-parameter.file" in the folder.
        /// Here old "*.file" files are cleared when fillCorrespondence is true, the opposite of the
        /// condition in ExportEntityFiles.
        /// </summary>
        private static void WriteNestingTubeFile(IContext context, string folderName, INestingTube nestingTube, bool fillCorrespondence)
        {
            if (nestingTube == null) return;

            string rootDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), folderName);

            if (!Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }
            else if (fillCorrespondence)
            {
                DirectoryInfo di = new DirectoryInfo(rootDir);
                FileInfo[] fileinfos = di.GetFiles("*.file");

                for (int i = 0; i < fileinfos.Length; i++)
                {
                    fileinfos[i].Delete();
                }
            }

            try
            {
                string sid = nestingTube.NestingTubeEntity.GetFieldValueAsString("id");
                string file = Path.Combine(rootDir, sid + "-parameter.file");
                nestingTube.NestingTubeEntity.GetFieldValueInFile("file", ref file);
            }
            catch (Exception ex)
            {
                // The log label is kept as it stands; any failure while reading the id or writing
                // the file ends here.
                Log.WriteLog(ex, "DeleteParameterFile");
            }
        }

        /// <summary>
        /// The engine starts as null and is passed by ref, so the first type with matches creates
        /// it and later types add to the same engine. Returns null when none of the three types has
        /// entities of typePart.
        /// </summary>
        private List<INestingTube> LoadNestingTubes(string typePart)
        {
            INestingTubeEngine nestingTubeEngine = null;

            AddNestingTubes(ref nestingTubeEngine, "PRIMA_NESTDET", typePart);
            AddNestingTubes(ref nestingTubeEngine, "PRIMA_BRAKE_NESTDET", typePart);
            AddNestingTubes(ref nestingTubeEngine, "LASERCUT_NESTDET", typePart);

            if (nestingTubeEngine == null)
                return null;

            IEnumerable<INestingTube> nestingTubes = nestingTubeEngine.NestingTubeList;
            if (nestingTubes != null)
                return nestingTubes.ToList();

            return null;
        }

        /// <summary>
        /// Creates and initialises the engine only if it is still null, using the first entity
        /// found. Returns the engine's whole list so far, which includes tubes added by earlier
        /// calls, or an empty list when nothing matched.
        /// </summary>
        private List<INestingTube> AddNestingTubes(ref INestingTubeEngine nestingTubeEngine, string entity, string propertyValue)
        {
            List<INestingTube> returnValue = new List<INestingTube>();
            IEntityList list = FindEntityList(entity, propertyValue);
            if (list != null && list.Count > 0)
            {
                if (nestingTubeEngine == null)
                {
                    nestingTubeEngine = NestingTubeEngine.Create();
                    nestingTubeEngine.Init(SolrozoCamHelper.ToContext(solrozoCamContext.Context), list.First());
                }

                string error = null;
                foreach (IEntity ent in list)
                {
                    // The error output is overwritten on each call and is not read afterward.
                    nestingTubeEngine.AddNestingTube(ent, out error);
                }

                returnValue = nestingTubeEngine.NestingTubeList.ToList();
            }
            return returnValue;
        }

        private IEntityList FindEntityList(string entity, string aValue)
        {
            // Matches entities whose "type" field is Like aValue, so wildcard rules follow the
            // entity manager's Like operator.
            var returnValue = SolrozoCamHelper.ToContext(solrozoCamContext.Context).EntityManager.GetEntityList(entity, "type", ConditionOperator.Like, aValue);
            returnValue.Fill();

            return returnValue;
        }

        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            List<ISolrozoCamCustomField> returnValue = new List<ISolrozoCamCustomField>();
            // One read-only, visible text field named "Comments", labelled with user message 51.
            returnValue.Add(new SolrozoCamCustomField("Comments", UserMessage.ToString(51), FieldDescriptionType.TypeFieldText,
                            FieldDescriptionEditableType.NoEdition, FieldDescriptionVisibilityType.Show, null));
            return returnValue;
        }

        /// <summary>
        /// Each entity is saved even when setting its fields failed, because SetNestPartFields
        /// catches its own exceptions.
        /// </summary>
        private void SaveNestParts(NestPart part, List<IEntity> modelList, Encoder encoder)
        {
            if (modelList != null && modelList.Count > 0)
            {
                foreach (IEntity entity in modelList)
                {
                    SetNestPartFields(part, entity, encoder);
                    entity.Save();
                }
            }
        }

        private void SetNestPartFields(NestPart part, IEntity entity, Encoder encoder)
        {
            try
            {
                entity.SetFieldValue("part",
                    part.PartName.ToASCII(encoder));
                // A zero NestdetId leaves the entity's existing nestId as it is.
                if (part.NestdetId != 0)
                {
                    entity.SetFieldValue("nestId", part.NestdetId);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and raised as an event, not rethrown, so the caller's save
                // still runs.
                Log.WriteLog(ex, "WriteCustomFields");
                RaiseSolrozoCAMError("Write custom fields error : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true if at least one stock plate's order was accepted by the batch. Database
        /// lookups use the SolrozoCamContext parameter, while the material manager is built from
        /// the solrozoCamContext field.
        /// </summary>
        private bool AddStockPlatesToBatchOrder(IContext SolrozoCamContext, MaterialData materialData, INestingTubeBatchOrder batchOrder)
        {
            bool foundOrder = false;
            string message = UserMessage.ToString(53);
            // Guards against a missing user message so the event always gets a string.
            if (message == null) message = "";
            RaiseSolrozoMessageEvent(message);

            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(solrozoCamContext);

            foreach (StockPlate stockPlate in materialData.StockPlates)
            {
                IEntity material = materialManager.FindOrCreateQuality(stockPlate.MaterialCode);
                if (material == null)
                {
                    RaiseSolrozoCAMError(UserMessage.ToString(54) + stockPlate.MaterialCode + UserMessage.ToString(55));
                    // A plate whose material cannot be found or created is reported and skipped.
                    continue;
                }

                // Orders are keyed by the plate Id as a string plus the material entity, so a
                // second plate with the same Id and material reuses the first order.
                bool existOrder = SolrozoCamContext.EntityManager.GetEntityListCount("barTubeOrder", LogicOperator.And, "purchaseOrderId", ConditionOperator.Equal, stockPlate.Id.ToString(), "materialEntity", ConditionOperator.Equal, material.Id) > 0;

                IEntity order = null;
                if (!existOrder)
                {
                    order = SolrozoCamContext.EntityManager.CreateEntity("barTubeOrder");
                    order.SetFieldValue("qualityEntity", material.Id);
                    order.SetFieldValue("purchaseOrderId", stockPlate.Id.ToString());
                    order.SetFieldValue("wantedLengthUsed", stockPlate.Length);
                    order.SetFieldValue("materialEntity", material.Id);
                    order.SetFieldValue("sectionNestDetEntity", batchOrder.SectionEntity);
                    SetProfileId(stockPlate, order, encoder);
                    // Marked complete before saving so the new order is stored as finished.
                    order.Complete = true;
                    order.Save();
                }
                else
                {
                    IEntityList orders = SolrozoCamContext.EntityManager.GetEntityList("barTubeOrder", LogicOperator.And, "purchaseOrderId", ConditionOperator.Equal, stockPlate.Id.ToString(), "materialEntity", ConditionOperator.Equal, material.Id);
                    orders.Fill();
                    // If the lookup returns no rows, order stays null and the plate is skipped
                    // without a message.
                    order = orders.FirstOrDefault();
                }

                if (order != null)
                {
                    // The plate entity is saved for both new and reused orders, before the batch
                    // is asked to take the order.
                    SavePlateEntity(SolrozoCamContext, stockPlate, order);

                    // A non-null result means the batch accepted the order; messages 49 and 48
                    // report acceptance or refusal and are formatted with quantity, length and
                    // width.
                    if (batchOrder.AddBatchBarTube(order) != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format(UserMessage.ToString(49), stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                        foundOrder = true;
                    }
                    else
                        RaiseSolrozoMessageEvent(string.Format(UserMessage.ToString(48), stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                }
            }

            return foundOrder;
        }
    }
}
