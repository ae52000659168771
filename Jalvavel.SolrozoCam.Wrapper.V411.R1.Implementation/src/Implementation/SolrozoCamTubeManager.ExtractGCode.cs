/*
 * Moves tube-cutting data between the Solrozo model and the Actcut/Wpm entity store. Nest entities
 * are looked up by nest code and loaded into a nesting tube engine, and each nesting tube's
 * program can be written out as a .nc file under the Solrozo temp root. Stock plates from a
 * material data set become bar tube entities with matching material stock records and are added to
 * a batch order. Nested-part name and id are copied onto bar entities, which are then saved. Most
 * failures are logged rather than thrown, and some are also raised as Solrozo errors.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    #region Solrozo Classes
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Enums;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    #endregion Solrozo Classes

    #region Actcut Classes
    using Actcut.TubeNestingManager;
    using Actcut.TubeModelManagerUI;
    using Wpm.Schema.Kernel;
    #endregion

    #region Framework Classes
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Directory = System.IO.Directory;
    using System.Linq;
    #endregion

    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region Private Static Function
        private static void ExtractGCode(Wpm.Implement.Manager.IContext wpmContext, string extractFilePath, INestingTube? nestingTube, bool bDeleteRootDirFiles)
        {
            // A null tube means nothing is written, and the extract folder is not created or
            // cleared either.
            if (nestingTube == null)
            {
                return;
            }

            // The extract folder is relative to the Solrozo temporary root, so the same
            // extractFilePath always resolves to the same folder.
            string tempFolder = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), extractFilePath);
            // The folder is created or cleared outside the try block, so file system errors here
            // reach the caller instead of being logged.
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }
            else if (bDeleteRootDirFiles)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(tempFolder);
                FileInfo[] array = directoryInfo.GetFiles();
                for (int i = 0; i < array.Length; i++)
                {
                    array[i].Delete();
                }
            }

            try
            {
                // The output name comes from the "pg" field, so pg "P12" gives tempFolder\P12.nc.
                // Two tubes with the same pg value write to the same file.
                string fieldValueAsString = nestingTube.NestingTubeEntity.GetFieldValueAsString("pg");
                string gcodeFile = Path.Combine(tempFolder, fieldValueAsString + ".nc");
                // The "pgdata" field is written to the file path passed by ref; a failure here or
                // on reading "pg" is only logged, so the caller cannot tell whether a file was
                // produced.
                nestingTube.NestingTubeEntity.GetFieldValueInFile("pgdata", ref gcodeFile);
            }
            catch (System.Exception ex)
            {
                // Errors are logged under the method name and not rethrown.
                Log.WriteLog(ex, "ExtractGCode");
            }
        }
        #endregion
        #region Private Functions
        private List<INestingTube>? GetNestingTubeList(string nestCode)
        {
            INestingTubeEngine? nestingTubeEngine = null;
            LoadNestingTubes(ref nestingTubeEngine, "", nestCode);
            LoadNestingTubes(ref nestingTubeEngine, "", nestCode);
            LoadNestingTubes(ref nestingTubeEngine, "", nestCode);
            // The engine stays null when no nest entity matched the code, which is reported as
            // null rather than an empty list.
            if (nestingTubeEngine == null)
            {
                return null;
            }

            var list = nestingTubeEngine.NestingTubeList;
            if (list is null)
            {
                return null;
            }

            // The engine's tube list is copied into a new list, so the caller's list is separate
            // from the engine's.
            return list.ToList();
        }
        /// <summary>
        /// Passing the engine by ref lets repeated calls share one engine. The first call that
        /// finds entities creates it, and later calls add their tubes to it. The result is the
        /// engine's whole tube list, not just the tubes added by this call, or an empty list when
        /// nothing matched.
        /// </summary>
        private List<INestingTube> LoadNestingTubes(ref INestingTubeEngine? nestingTubeEngine, string nestName, string nestCode)
        {
            string text = "";
            List<INestingTube> list = new List<INestingTube>();
            Wpm.Implement.Manager.IEntityList? entityList = GetNestEntityList(nestName, nestCode);
            bool flag;
            if (entityList != null)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }

            bool flag2 = flag;
            if (flag2 && entityList!.Count > 0)
            {
                if (nestingTubeEngine == null)
                {
                    // The engine is initialised with the first matching entity, so the list must
                    // not be empty here, which the Count check above guarantees.
                    nestingTubeEngine = NestingTubeEngine.Create();
                    nestingTubeEngine.Init(SolrozoCamHelper.ToContext(this.camContext.Context), entityList.First());
                }

                foreach (Wpm.Implement.Manager.IEntity item in entityList)
                {
                    // The message returned through the out parameter is ignored, so a tube that
                    // could not be added goes unreported.
                    nestingTubeEngine.AddNestingTube(item, out text);
                }

                list = nestingTubeEngine.NestingTubeList.ToList();
            }
            return list;
        }
        /// <summary>
        /// Matches "bpnestcodenc" with a Like condition, so nestCode may hold wildcard patterns.
        /// Fill loads the results before the list is returned.
        /// </summary>
        private Wpm.Implement.Manager.IEntityList? GetNestEntityList(string nestName, string nestCode)
        {
            Wpm.Implement.Manager.IEntityList entityList = SolrozoCamHelper.ToContext(this.camContext.Context)
                .EntityManager.GetEntityList(nestName, "bpnestcodenc", ConditionOperator.Like, nestCode);
            entityList.Fill();
            return entityList;
        }
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            // Defines one non-editable enum-string field, "as_diameter_cut_lc", on "bpprop".
            return new List<ISolrozoCamCustomField>
            {
                new SolrozoCamCustomField("bpprop", "as_diameter_cut_lc", SolrozoCam.FieldDescriptionType.EnumString, SolrozoCam.FieldDescriptionEditableType.NoEditable, SolrozoCam.FieldDescriptionVisibilityType.UseFieldDescription, null)
            };
        }
        /// <summary>
        /// A null or empty list does nothing. Each entity is saved even when setting its fields
        /// failed, because the inner method catches its own exceptions.
        /// </summary>
        private void SetNestingTubesNestPartFields(NestPart nestPart, List<Wpm.Implement.Manager.IEntity>? barEntityList, Encoder encoder)
        {
            bool flag;
            if (barEntityList != null)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }

            bool flag2 = flag;
            if (flag2 && barEntityList!.Count > 0)
            {
                foreach (Wpm.Implement.Manager.IEntity barEntity in barEntityList)
                {
                    SetNestingTubeNestPartFields(nestPart, barEntity, encoder);
                    barEntity.Save();
                }
            }
        }
        private void SetNestingTubeNestPartFields(NestPart nestPart, Wpm.Implement.Manager.IEntity nestingTubeEntity, Encoder encoder)
        {
            try
            {
                // The part name goes through ToASCII with the given encoder before it is stored.
                nestingTubeEntity.SetFieldValue("bpnestpartname", nestPart.PartName.ToASCII(encoder));
                // A zero NestdetId is treated as no id, so "bpnestpartid" keeps whatever value it
                // had.
                if (nestPart.NestdetId != 0)
                {
                    nestingTubeEntity.SetFieldValue("bpnestpartid", nestPart.NestdetId);
                }
            }
            catch (System.Exception e)
            {
                // The error is both logged and raised as an Solrozo error, then the method returns
                // normally so the caller can save the entity.
                Log.WriteLog(e, "SetNestingTubeNestPartFields");
                this.RaiseSolrozoCAMError("Error while setting custom fields to a emmaa dash nested part: " + e.Message);
            }
        }
        /// <summary>
        /// Returns true only if at least one stock plate's bar tube was accepted by the batch
        /// order. A plate whose material quality cannot be found or created is reported and
        /// skipped.
        /// </summary>
        private bool CreateBarTubes(Wpm.Implement.Manager.IContext wpmContext, Jalvavel.Solrozo.Base.Model.MaterialData materialData, INestingTubeBatchOrder actcutBatchOrder)
        {
            bool flag = false;
            string defaultString = Traduction.TradWord("Create bar tubes");
            RaiseSolrozoMessageEvent(defaultString.EmptyIfNull());
            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(this.camContext);
            foreach (StockPlate stockPlate in materialData.StockPlates)
            {
                Wpm.Implement.Manager.IEntity? quality = solrozoCamMaterialManager.FindOrCreateQuality(stockPlate.MaterialCode);
                if (quality == null)
                {
                    RaiseSolrozoCAMError("Material Quality '" + stockPlate.MaterialCode + "' of StockPlate is not in Elabel Material table.");
                    continue;
                }

                // A bar tube counts as existing when its part id equals the stock plate id and its
                // quality matches. Plates that share an id and quality therefore reuse one bar
                // tube entity instead of creating duplicates.
                bool flag2 = wpmContext.EntityManager.GetEntityListCount("bpstockplate", LogicOperator.And, "bpbartubepartid", ConditionOperator.Equal, stockPlate.Id.ToString(), "bpqualityid", ConditionOperator.Equal, quality.Id) > 0;
                Wpm.Implement.Manager.IEntity? barTubeEntity = null;
                if (!flag2)
                {
                    barTubeEntity = wpmContext.EntityManager.CreateEntity("bpstockplate");
                    barTubeEntity.SetFieldValue("bpbartubesectionid", actcutBatchOrder.SectionEntity);
                    barTubeEntity.SetFieldValue("bpbartubepartid", stockPlate.Id.ToString());
                    // The stock plate id is stored as both part id and nest id of the new bar
                    // tube.
                    barTubeEntity.SetFieldValue("bpbartubenestid", stockPlate.Id.ToString());
                    barTubeEntity.SetFieldValue("bpqualityid", quality.Id);
                    barTubeEntity.SetFieldValue("bpbartubelength_lc", stockPlate.Length);
                    SetStockPlatesFields(stockPlate, barTubeEntity, encoder);
                    barTubeEntity.Complete = true;
                    barTubeEntity.Save();
                }
                else
                {
                    Wpm.Implement.Manager.IEntityList entityList = wpmContext.EntityManager.GetEntityList("bpstockplate", LogicOperator.And, "bpbartubepartid", ConditionOperator.Equal, stockPlate.Id.ToString(), "bpqualityid", ConditionOperator.Equal, quality.Id);
                    entityList.Fill();
                    // If the count saw a match but the fresh query finds none, barTubeEntity stays
                    // null and the plate is skipped without a message.
                    barTubeEntity = entityList.FirstOrDefault();
                }
                if (barTubeEntity != null)
                {
                    // Material stock is updated before the batch add, so quantities are stored
                    // even when the batch rejects the bar.
                    UpdateStockPlates(wpmContext, stockPlate, barTubeEntity);
                    // A null result from AddBatchBarTube means the bar was not added. A message is
                    // raised, but the result flag is not set.
                    if (actcutBatchOrder.AddBatchBarTube(barTubeEntity) != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format("{0:0.#} bars of {1:0.#} x {2:0.#} mm are created", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                        flag = true;
                        continue;
                    }
                    RaiseSolrozoMessageEvent(string.Format("{0:0.#} bars of {1:0.#} x {2:0.#} mm are not added to current batch", stockPlate.Quantity, stockPlate.Length, stockPlate.Width));
                }
            }
            return flag;
        }
        private void UpdateStockPlates(Wpm.Implement.Manager.IContext actcutContext, StockPlate solrozoStockPlate, Wpm.Implement.Manager.IEntity barTubeEntity)
        {
            Wpm.Implement.Manager.IEntityList matStockEntityList;
            Wpm.Implement.Manager.IEntity? matStockEntity = null;

            // The first material stock record linked to the bar tube is reused. Otherwise a new
            // one is created and linked through "bpmatstockidnc".
            matStockEntityList = actcutContext.EntityManager.GetEntityList("bpmatstock", "bpmatstockidnc", ConditionOperator.Equal, barTubeEntity.Id32);
            matStockEntityList.Fill();
            if (matStockEntityList.Count > 0)
            {
                matStockEntity = matStockEntityList.First();
            }
            if (matStockEntity == null)
            {
                matStockEntity = actcutContext.EntityManager.CreateEntity("bpmatstock");
                matStockEntity.SetFieldValue("bpmatstockidnc", barTubeEntity.Id);
            }
            // Quantity, used quantity and stock id are overwritten on every call, so the record
            // always mirrors the latest Solrozo stock plate.
            matStockEntity.SetFieldValue("bpmatstockquantity", solrozoStockPlate.Quantity);
            matStockEntity.SetFieldValue("bpmatstockusedqty_lc", solrozoStockPlate.UsedQuantity);
            matStockEntity.SetFieldValue("bpmatstockstockid", solrozoStockPlate.Id.ToString());
            matStockEntity.Save();
        }
        private static void SetStockPlatesFields(StockPlate solrozoPartModel, Wpm.Implement.Manager.IEntity barTubeEntity, Encoder encoder)
        {
            try
            {
                // Only the profile id is copied as the feeding label. A failure is logged and
                // swallowed so bar tube creation continues.
                barTubeEntity.SetFieldValue("bpbartubefeedinglabel_lc", solrozoPartModel.ProfileId);
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e, "SetBarTubeCustomFields");
            }
        }
        #endregion
    }
}
