using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The pieces of this version's tube manager that no 4.1.2 piece holds: the batch's bars and the deletion of a group's
    /// tube nesting (as the 4.1.1 wrapper (040) has them), and the name tables the pieces read (values chosen).
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        /// <summary>
        /// Returns true if at least one stock plate was added to the batch order. Plates whose
        /// material quality cannot be found or created are reported and skipped.
        /// </summary>
        private bool CreateBarTubes(IContext wpmContext, MaterialData materialData, INestingTubeBatchOrder actcutBatchOrder)
        {
            bool flag = false;
            RaiseSolrozoMessageEvent(Traduction.TradWord("Create bar tubes") ?? "");
            SolrozoCamMaterialManager solrozoCamMaterialManager = new SolrozoCamMaterialManager(this.SolrozoCamContext);
            foreach (StockPlate stockPlate in materialData.StockPlates)
            {
                IEntity quality = solrozoCamMaterialManager.FindOrCreateQuality(stockPlate.MaterialCode);
                if (quality == null)
                {
                    RaiseSolrozoCAMError("Material Quality '" + stockPlate.MaterialCode + "' of StockPlate is not in Elabel Material table.");
                    continue;
                }

                // A bar record is identified by the stock plate id together with the quality id.
                bool exists = wpmContext.EntityManager.GetEntityListCount("bpstockplate", LogicOperator.And, "bpbartubepartid", ConditionOperator.Equal, stockPlate.Id.ToString(), "bpqualityid", ConditionOperator.Equal, quality.Id) > 0;
                IEntity barTubeEntity = null;
                if (!exists)
                {
                    barTubeEntity = wpmContext.EntityManager.CreateEntity("bpstockplate");
                    barTubeEntity.SetFieldValue("bpbartubesectionid", actcutBatchOrder.SectionEntity);
                    barTubeEntity.SetFieldValue("bpbartubepartid", stockPlate.Id.ToString());
                    barTubeEntity.SetFieldValue("bpbartubenestid", stockPlate.Id.ToString());
                    barTubeEntity.SetFieldValue("bpqualityid", quality.Id);
                    barTubeEntity.SetFieldValue("bpbartubelength_lc", stockPlate.Length);
                    SetStockPlatesFields(stockPlate, barTubeEntity);
                    barTubeEntity.Complete = true;
                    barTubeEntity.Save();
                }
                else
                {
                    IEntityList entityList = wpmContext.EntityManager.GetEntityList("bpstockplate", LogicOperator.And, "bpbartubepartid", ConditionOperator.Equal, stockPlate.Id.ToString(), "bpqualityid", ConditionOperator.Equal, quality.Id);
                    entityList.Fill();
                    barTubeEntity = entityList.FirstOrDefault();
                }
                if (barTubeEntity != null)
                {
                    UpdateStockPlates(wpmContext, stockPlate, barTubeEntity);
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

        /// <summary>Keeps one material stock record per bar: the first one linked to the bar is updated, or one is created.</summary>
        private void UpdateStockPlates(IContext actcutContext, StockPlate solrozoStockPlate, IEntity barTubeEntity)
        {
            IEntityList matStockEntityList = actcutContext.EntityManager.GetEntityList("bpmatstock", "bpmatstockidnc", ConditionOperator.Equal, barTubeEntity.Id32);
            matStockEntityList.Fill();
            IEntity matStockEntity = matStockEntityList.Count > 0 ? matStockEntityList.First() : null;
            if (matStockEntity == null)
            {
                matStockEntity = actcutContext.EntityManager.CreateEntity("bpmatstock");
                matStockEntity.SetFieldValue("bpmatstockidnc", barTubeEntity.Id);
            }
            matStockEntity.SetFieldValue("bpmatstockquantity", solrozoStockPlate.Quantity);
            matStockEntity.SetFieldValue("bpmatstockusedqty_lc", solrozoStockPlate.UsedQuantity);
            matStockEntity.SetFieldValue("bpmatstockstockid", solrozoStockPlate.Id.ToString());
            matStockEntity.Save();
        }

        /// <summary>A failure to set the label is only logged, so the bar is still saved without it.</summary>
        private static void SetStockPlatesFields(StockPlate solrozoPartModel, IEntity barTubeEntity)
        {
            try
            {
                barTubeEntity.SetFieldValue("bpbartubefeedinglabel_lc", solrozoPartModel.ProfileId);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "SetBarTubeCustomFields");
            }
        }

        /// <summary>
        /// Deletes the tube nesting of a group (its bars, and with deleteReferences the produced references and cut bars).
        /// No nesting on the group is not a failure.
        /// </summary>
        private bool DeleteCurrentNestingTube(string groupPath, bool deleteReferences)
        {
            bool result = true;
            INestingTubeEngine nestingPlan = null;
            global::Solrozo.BaseUI.ErrorMessage.IErrorMessageList errors = null;
            Actcut.TubeModelManager.DeleteNestingTubeResult deletedResult = null;

            RestoreToCutNesting(SolrozoCamHelper.ToContext(SolrozoCamContext.Context), groupPath);
            AddNestingTubesOfEntityType(ref nestingPlan, "Lecture du workshop de nesting", groupPath);

            if (nestingPlan != null && nestingPlan.NestingTubeList?.Count() > 0)
            {
                List<IEntity> nestingTubeEntityList = nestingPlan.NestingTubeList.Select(bar => bar.NestingTubeEntity).ToList();
                IContext context = SolrozoCamHelper.ToContext(SolrozoCamContext.Context);
                Transaction transaction = (Transaction)context.CreateTransaction();

                Actcut.TubeModelManager.IActcutNestingTubeManager nestingTubeManager = Actcut.TubeModelManager.ActcutNestingTubeManager.Create();
                if (deleteReferences)
                    nestingTubeManager.DeleteNestingTube(transaction, nestingTubeEntityList, false, ref deletedResult, ref errors);
                else
                    nestingTubeManager.DeleteNestingTube(transaction, nestingTubeEntityList, false, ref errors);
                transaction.Save();

                if (deleteReferences && deletedResult != null)
                {
                    // '&', not '&&': the cut bars are still cleaned when the references fail.
                    if (deletedResult.ToProduceReferenceTubeEntityList != null)
                        result = result & DeleteProduceReferences(context, transaction, deletedResult.ToProduceReferenceTubeEntityList.Select(prt => prt.Id32).ToList());
                    if (deletedResult.BarEntityList != null)
                        result = result & DeleteCutTubes(context, deletedResult.BarEntityList.Select(bar => bar.Id32).ToList());
                }

                if (errors != null && errors.Count > 0)
                {
                    RaiseSolrozoCAMError(SolrozoCamMessages(errors).ToString());
                    RaiseSolrozoMessageEvent($"{Traduction.TradWord("DeleteNesting")} {Traduction.TradWord("OK")} {groupPath}");
                    result = false;
                }
                else
                {
                    RaiseSolrozoMessageEvent($"{Traduction.TradWord("DeleteNesting")} {groupPath}");
                }
            }
            else
            {
                RaiseSolrozoMessageEvent($"{groupPath} {Traduction.TradWord("No nesting")}");
            }
            return result;
        }

        /// <summary>Deletes the nesting's cut bars that are not joinable; an error stops the loop and gives false.</summary>
        private bool DeleteCutTubes(IContext context, List<int> wojsList)
        {
            try
            {
                foreach (int wojId in wojsList)
                {
                    IEntity bar = context.EntityManager.GetEntity(wojId, "BAR");
                    if (bar != null && bar.GetFieldValueAsInt("BAR_JOINABLE") == 0)
                        bar.DeleteCascaded();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Suppression barres ", "", false);
                return false;
            }
            return true;
        }

        /// <summary>Deletes the reference tubes of the produced parts, each saved on its own; a failed save is logged and dropped.</summary>
        private bool DeleteProduceReferences(IContext context, ITransaction transaction, List<int> list)
        {
            bool result = true;
            try
            {
                List<int> tubeReferences = new List<int>();
                foreach (int id in list)
                {
                    IEntity prt = context.EntityManager.GetEntity(id, "PRT");
                    if (prt != null)
                        tubeReferences.Add(prt.GetFieldValueAsInt("PRT_BAR_ID"));
                }
                foreach (int tubeToDelete in tubeReferences)
                {
                    IEntity tube = context.EntityManager.GetEntity(tubeToDelete, "PRT_BAR_ID");
                    if (tube == null)
                        continue;
                    Actcut.TubeModelManager.ReferenceTubeHelper.DeleteReferenceTube(transaction, tube);
                    try
                    {
                        transaction.Save();
                    }
                    catch (Exception saveException)
                    {
                        Log.WriteLog(saveException, $"Suppression référence {tube.Id32}", "", false);
                        transaction.ResetModifiedEntity();
                        transaction.ResetDeletedEntity();
                        result = false;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Suppression position barres chutes", "", false);
                return false;
            }
            return result;
        }

        /// <summary>The tube manager's message texts; the texts did not come with the commit (empty).</summary>
        private static class Resources
        {
            internal static class Messages
            {
                internal static string ErrorMessageParameterIsNull => "";
                internal static string ErrorMessageFileNotFound => "";
            }

            internal static class Errors
            {
                internal static string TubeImportErrorStepFile => "";
            }
        }

        /// <summary>The text put before an unexpected error's message (chosen).</summary>
        private static class Global_SolrozoCamConstants
        {
            internal const string DefaultErrorMsg = "Error: ";
        }

        /// <summary>The machine program's code in a tube nesting's temporary file name (chosen).</summary>
        private static class Constants
        {
            internal const string TUF = "TUF";
        }
    }
}
