using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actcut.CommonModelManager;
using Actcut.ResourceModel;
using Actcut.TubeModelManager;
using Actcut.TubeModelManagerUI;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Directory = System.IO.Directory;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        /// <summary>
        /// Clears the generated files of a tube from the TempRootDir and exports the preview file of the nesting tube.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="tubeCode">The tube code.</param>
        /// <param name="nestingTube">The nesting tube.</param>
        /// <param name="recursive">if set to <c>true</c> [recursive].</param>
        private static void DeletePreviewImageOfTube(IContext context, string tubeCode, INestingTube nestingTube, bool recursive)
        {
            if (nestingTube == null)
                return;

            var tempTubeDir = Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), tubeCode);
            // A new directory has nothing to clear. Old "*.p" files are removed only when the
            // directory already existed and recursive is set. Other file types, including earlier
            // PDFs, are always kept.
            if (!Directory.Exists(tempTubeDir))
                Directory.CreateDirectory(tempTubeDir);
            else if (recursive)
            {
                // First remove all generated files from this tube directory.
                DirectoryInfo di = new DirectoryInfo(tempTubeDir);
                FileInfo[] files = di.GetFiles("*.p");
                foreach (FileInfo fi in files)
                    fi.Delete();
            }

            // Write the preview file for this Nesting tube.
            try
            {
                // The label becomes the file name, so a tube with label "A12" exports to "<temp
                // root>\<tubeCode>\A12.pdf". Two tubes with the same label overwrite each other's
                // preview.
                string label = nestingTube.NestingTubeEntity.GetFieldValueAsString("Label");
                string previewfileName;
                previewfileName = Path.Combine(tempTubeDir, label + ".pdf");
                nestingTube.NestingTubeEntity.GetFieldValueInFile("Preview", ref previewfileName);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "SolrozoCamTubeManager.DeletePreviewImageOfTube");
            }
        }

        /// <summary>
        /// Gets all nesting tubes.
        /// </summary>
        /// <param name="tubeCode">The tube code.</param>
        /// <returns>The list of nesting tubes.</returns>
        private List<INestingTube> GetNestingTubes(string tubeCode)
        {
            INestingTubeEngine tubeEngine = null;

            // All three layout types feed one engine. The first type that returns any layout
            // creates and initialises it, and later types only add their tubes to it.
            GetTubeEngine(ref tubeEngine, "TubeLayoutType1", tubeCode);
            GetTubeEngine(ref tubeEngine, "TubeLayoutType2", tubeCode);
            GetTubeEngine(ref tubeEngine, "TubeLayoutType3", tubeCode);

            // The result is null, not an empty list, when no layout type matched the tube code or
            // the engine has no tube list. Callers must check for null.
            if (tubeEngine == null)
                return null;

            var nestingTubes = tubeEngine.NestingTubeList;
            if (nestingTubes == null)
                return null;
            return nestingTubes.ToList();
        }

        /// <summary>
        /// Gets tube engine
        /// </summary>
        /// <param name="tubeEngine">The nesting tube engine.</param>
        /// <param name="typeName">The entity type to query.</param>
        /// <param name="tubeCode">The tube code to query by.</param>
        /// <returns>The list of nesting tubes.</returns>
        private List<INestingTube> GetTubeEngine(ref INestingTubeEngine tubeEngine, string typeName, string tubeCode)
        {
            var nestingTubes = new List<INestingTube>();

            var layOutEnt = GetTubeLayout(typeName, tubeCode);
            if (layOutEnt != null && layOutEnt.Count > 0)
            {
                if (tubeEngine == null)
                {
                    tubeEngine = NestingTubeEngine.Create();
                    // The engine is initialised from the first layout of the first type that has
                    // any layouts. Every later layout is added on top of that base.
                    tubeEngine.Init(SolrozoCamContext.Context.ToContext(), layOutEnt.First());
                }

                foreach (IEntity sourceEnt in layOutEnt)
                {
                    string err = null;
                    // A failure reported through err is dropped. A layout that cannot be added
                    // simply does not appear in NestingTubeList.
                    tubeEngine.AddNestingTube(sourceEnt, out err);
                }

                // This holds the engine's whole list, including tubes added by earlier layout
                // types, not just those of this type. GetNestingTubes ignores the return value and
                // reads the engine directly.
                nestingTubes = tubeEngine.NestingTubeList.ToList();
            }

            return nestingTubes;
        }

        /// <summary>
        /// Gets entities of the tube layout.
        /// </summary>
        /// <param name="typeName">The entity type to query.</param>
        /// <param name="tubeCode">The tube code to query by.</param>
        /// <returns>The nesting tube entities.</returns>
        private IEntityList GetTubeLayout(string typeName, string tubeCode)
        {
            // The Like operator matches on the config id field. Whatever pattern semantics the
            // tube code carries apply here.
            var layOutEnt = SolrozoCamContext.Context.ToContext().EntityManager.GetEntityList(
                typeName,
                SpecialTubeLayout.FIELDNAMEOFCONFIGID,
                ConditionOperator.Like, tubeCode);
            layOutEnt.Fill();

            return layOutEnt;
        }

        /// <summary>
        /// Gets custom fields.
        /// </summary>
        /// <returns>List of custom field informations.</returns>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField("TestCustomField", "TestValue", FieldDescriptionType.TextBox, FieldDescriptionEditableType.ALL, FieldDescriptionVisibilityType.Visible, null),
            };
        }

        /// <summary>
        /// Updates nesting part.
        /// </summary>
        /// <param name="nestPart">The nesting part.</param>
        /// <param name="nestedCutEntity">The nested cut entity.</param>
        /// <param name="enc">The Localisation.</param>
        private void UpdateNestingPart(NestPart nestPart, List<IEntity> nestedCutEntity, Encoder enc)
        {
            if (nestedCutEntity != null && nestedCutEntity.Count > 0)
            {
                foreach (var cutEnt in nestedCutEntity)
                {
                    UpdateEntityWithNestPart(nestPart, cutEnt, enc);
                    // Each entity is saved right after it is updated. An earlier entity stays
                    // saved even if a later one fails.
                    cutEnt.Save();
                }
            }
        }

        /// <summary>
        /// Updates nesting part with the nested cut entity.
        /// </summary>
        /// <param name="nestPart">The nesting part.</param>
        /// <param name="nestedCutEntity">The nested cut entity.</param>
        /// <param name="enc">The Localisation</param>
        private void UpdateEntityWithNestPart(NestPart nestPart, IEntity nestedCutEntity, Encoder enc)
        {
            try
            {
                nestedCutEntity.SetFieldValue(IndividualNestedPartField.PARTNAME, nestPart.PartName.ToASCII(enc));

                // A zero id is treated as "not set", and the field on the entity keeps its
                // previous value.
                if (nestPart.NestdetId != 0)
                    nestedCutEntity.SetFieldValue(IndividualNestedPartField.NESTDETID, nestPart.NestdetId);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "SolrozoCamTubeManager.UpdateNestingPart");
                RaiseSolrozoCAMError("An error occured" + e.Message);
            }
        }

        /// <summary>
        /// Sends a single tube order to SolrozoTube to perform the cut.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="material">The material with the stock tubes.</param>
        /// <param name="cutOrder">The cut order. The raw, profile and quality information.</param>
        /// <returns>True if at least one work entity was added to the cut order.</returns>
        private bool CreateSingleTubeOrder(IContext context, MaterialData material, INestingTubeBatchOrder cutOrder)
        {
            // This flag becomes true once any bar is added to the batch, and stays true even if
            // later bars fail.
            bool first = false;
            var msg = Traduction.TradWord("Creating the nested cut entity for each nested part");
            msg = msg ?? "";
            RaiseSolrozoMessageEvent(msg);
            SolrozoCamMaterialManager materialManager = new SolrozoCamMaterialManager(SolrozoCamContext);
            foreach (var stockTube in material.StockPlates)
            {
                var qualityEntity = materialManager.FindOrCreateQuality(stockTube.MaterialCode);
                // A quality that cannot be found or created skips only this bar. The remaining
                // stock bars are still processed.
                if (qualityEntity == null)
                {
                    RaiseSolrozoCAMError("Quality entity for code" + stockTube.MaterialCode + "is not an instance of IEntity.");
                    continue;
                }

                // A bar already recorded as a work entry for the same stock id and quality is
                // reused rather than duplicated. The lookup below repeats this exact filter, so
                // the two conditions must be kept in step.
                var count = context.EntityManager.GetEntityListCount(
                                    MatnestWork.TypeName,
                                    LogicOperator.And,
                                    MatnestWork.MatBlockId,
                                    ConditionOperator.EqualTo,
                                    stockTube.Id.ToString(),
                                    MatnestWork.QualityId,
                                    ConditionOperator.EqualTo,
                                    qualityEntity.Id) > 0;
                IEntity matnestWorkEntity = null;
                if (!count)
                {
                    matnestWorkEntity = context.EntityManager.CreateEntity(MatnestWork.TypeName);
                    matnestWorkEntity.SetFieldValue("StockId", stockTube.Id.ToString());
                    matnestWorkEntity.SetFieldValue(MatnestWork.MatBlockId, stockTube.Id.ToString());
                    matnestWorkEntity.SetFieldValue("Length", stockTube.Length);
                    matnestWorkEntity.SetFieldValue(MatnestWork.QualityId, qualityEntity.Id);
                    matnestWorkEntity.SetFieldValue("Section", cutOrder.SectionEntity);
                    UpdateEntityWithStockTube(stockTube, matnestWorkEntity, encoder);
                    // The entity is marked complete only after all fields, including the profile
                    // id, are set, and it is saved before it is added to the cut order.
                    matnestWorkEntity.Complete = true;
                    matnestWorkEntity.Save();
                }
                else
                {
                    IEntityList entityList = context.EntityManager.GetEntityList(MatnestWork.TypeName, LogicOperator.And, MatnestWork.MatBlockId, ConditionOperator.EqualTo, stockTube.Id.ToString(), MatnestWork.QualityId, ConditionOperator.EqualTo, qualityEntity.Id);
                    entityList.Fill();
                    // Several matching entries are possible, and only the first one is used.
                    matnestWorkEntity = entityList.FirstOrDefault();
                }

                if (matnestWorkEntity != null)
                {
                    // The quantities are refreshed on every call, for both new and reused work
                    // entries, before the bar is added to the order.
                    UpdateNestData(context, stockTube, matnestWorkEntity);
                    // A null result means the batch rejected the bar. Control then falls through
                    // to the failure message instead of setting the flag.
                    if (cutOrder.AddBatchBarTube(matnestWorkEntity) != null)
                    {
                        RaiseSolrozoMessageEvent(string.Format("Created work entity for {0} bar(s) of ({1} * {2})", stockTube.Quantity, stockTube.Length, stockTube.Width));
                        first = true;
                        continue;
                    }

                    // Write a message in the message window.
                    RaiseSolrozoMessageEvent(string.Format("Failed to create work entity. Please check. {0} bar(s) of ({1} * {2})", stockTube.Quantity, stockTube.Length, stockTube.Width));
                }
            }

            return first;
        }

        /// <summary>
        /// Update nest workEntity.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="StockPlate">The stock plate.</param>
        /// <param name="workEntity">The work entity.</param>
        private void UpdateNestData(IContext context, StockPlate StockPlate, IEntity workEntity)
        {
            IEntity matworkDetEntity = null;

            // The lookup uses Id32, but a new det is linked with Id. Both must refer to the same
            // work entity for the reuse to find it next time.
            IEntityList detEntityList = context.EntityManager.GetEntityList(MatworkDet.TypeName, MatworkDet.WorkId, ConditionOperator.EqualTo, workEntity.Id32);
            detEntityList.Fill();
            // Only the first det per work entity is updated. Any extra dets keep their old
            // quantities.
            if (detEntityList.Count > 0)
            {
                matworkDetEntity = detEntityList.First();
            }

            // Create det if not exist.
            if (matworkDetEntity == null)
            {
                matworkDetEntity = context.EntityManager.CreateEntity(MatworkDet.TypeName);
                matworkDetEntity.SetFieldValue(MatworkDet.WorkId, workEntity.Id);
            }

            matworkDetEntity.SetFieldValue(MatworkDet.QuantityField, StockPlate.Quantity);
            // The completed quantity is taken from UsedQuantity, so a bar of 5 with 2 used stores
            // 5 and 2.
            matworkDetEntity.SetFieldValue(MatworkDet.QuantityCompletedField, StockPlate.UsedQuantity);
            matworkDetEntity.SetFieldValue(MatworkDet.StockPositionIdField, StockPlate.Id.ToString());
            matworkDetEntity.Save();
        }

        /// <summary>
        /// Update stock tube entity with material info
        /// </summary>
        /// <param name="StockPlate">The stock tube.</param>
        /// <param name="entity">The entity to be updated.</param>
        /// <param name="enc">The Localisation.</param>
        private static void UpdateEntityWithStockTube(StockPlate StockPlate, IEntity entity, Encoder enc)
        {
            try
            {
                entity.SetFieldValue(MatnestWork.ProfileIdField, StockPlate.ProfileId);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "SolrozoCamTubeManager.UpdateEntityWithStockTube");
            }
        }
    }
}
