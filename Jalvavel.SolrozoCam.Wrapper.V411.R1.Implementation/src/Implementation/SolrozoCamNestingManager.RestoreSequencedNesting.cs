/*
 * Restores or clears the nestings tied to an AGI root name, and writes nesting XML to the result
 * folder. RestoreSequencedNesting looks up the nestings, deletes their matching offcut XML files,
 * and hands the entities to the workshop manager inside one saved transaction.
 * RestoreNestingNotSequenced deletes the nestings through a nesting manager, then removes any of
 * their formats that no longer point to a nesting. RenameNestingList gives each nesting a numbered
 * name that is not already taken, saves it, and exports its XML under that name.
 * ExportPreviewNestingList exports preview XML under the name already stored on each entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Wpm.Implement.Manager;
using Solrozo.NetKernel;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using System.IO;
using Actcut.ResourceManager;
using System.Windows.Forms;
using ValvoNia.Cad;
using Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter;
using Solrozo.BaseUI.ErrorMessage;
using System.Runtime.InteropServices;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    #region ISolrozoCamNestingManager

    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager, IDisposable
    {
        #region Internal Methods
        /// <summary>
        /// Restores the sequenced nesting.
        /// </summary>
        /// <param name="agiRootName">Name of the agi root.</param>
        /// <param name="workshopManager">The workshop manager.</param>
        /// <param name="errorMessageList">The error message list.</param>
        internal bool RestoreSequencedNesting(string agiRootName, IActcutWorkshopManager workshopManager, ref IErrorMessageList errorMessageList)
        {
            // The engine starts null and is passed by ref so the lookup can fill it. The trailing
            // out flag is discarded.
            INestingEngine nestingEngine = null;
            var nestingList = GetNestingOnAgiList(ref nestingEngine, SolrozoCamInputDataKeys.AGI_ROOT_NAME, agiRootName, out bool _);

            // Returns false when no nesting matches the root name, before any file or database
            // change is made.
            if (nestingList == null || (nestingList.Count == 0)) return false;

            var context = SolrozoCamHelper.ToContext(_solrozoCamContext.Context);
            var nestingEntities = nestingList.Select(nest => nest.NestingEntity).ToList();

            // Offcut cleanup runs only when the offcuts folder exists, because Directory.GetFiles
            // throws on a missing directory.
            if (System.IO.Directory.Exists(SolrozoPathHelper.GetMetOffcutsPath()))
            {
                var deleteMetOffcutTargetFiles = new List<string>();
                foreach (var nest in nestingEntities)
                {
                    // The search pattern is the nesting's DefaultValue with every occurrence of
                    // the AGI extension text removed, plus the offcut XML extension. GetFiles
                    // searches only the top level of the folder.
                    var targetFileName = nest.DefaultValue.Replace(GeneralExtensions.AGI, string.Empty) + ModelFiles.XML_OFFCUT_EXT;
                    deleteMetOffcutTargetFiles.AddRange(System.IO.Directory.GetFiles(SolrozoPathHelper.GetMetOffcutsPath(), targetFileName));
                }

                // All matches are collected before any file is deleted. TryDeleteFile is used so
                // that one undeletable file does not stop the rest.
                deleteMetOffcutTargetFiles.ForEach(file => SolrozoHelper.TryDeleteFile(file));
            }

            // One transaction covers the whole restore and is saved even if the workshop manager
            // adds entries to errorMessageList. The method returns true once the save is done,
            // whatever errors were reported.
            ITransaction transaction = context.CreateTransaction();
            if ((nestingEntities != null) && (nestingEntities.Count > 0))
                workshopManager.RestoreSequencedNesting(transaction, nestingEntities, ref errorMessageList);

            transaction.Save();
            return true;
        }

        private bool RestoreNestingNotSequenced(string agiRootName, IActcutNestingManager nestingConverter)
        {
            // Works like RestoreSequencedNesting but finds its nestings through
            // GetNestingsOnActcut, and returns false when there are none.
            var nestingList = GetNestingsOnActcut(agiRootName, out var _);
            if (nestingList == null || (nestingList.Count == 0)) return false;

            var context = SolrozoCamHelper.ToContext(_solrozoCamContext.Context);
            var nestingEntity = new List<IEntity>();
            var idFormat = new List<long>();

            // Format ids are captured alongside the entities so that the formats can still be
            // looked up after their nestings are deleted.
            foreach (INesting nest in nestingList)
            {
                nestingEntity.Add(nest.NestingEntity);
                idFormat.Add(nest.Format.Id);
            }

            ITransaction transaction = context.CreateTransaction();
            // The error list starts null and is not read afterwards, so deletion errors are not
            // returned to the caller.
            IErrorMessageList errorMessageList = null;
            nestingConverter.DeleteNesting(transaction, nestingEntity, false, ref errorMessageList);
            // The deletion is saved before the formats are checked, so ID_NESTING reflects the
            // deleted nestings.
            transaction.Save();

            foreach (long id in idFormat)
            {
                // A format that is already gone is skipped. A format whose ID_NESTING is still
                // nonzero is kept because another nesting still uses it. Any other format is
                // deleted with its dependents.
                var entityFormat = context.EntityManager.GetEntity(id, GeneralFieldSolrozoEntity.FORMAT);
                if (entityFormat == null) continue;
                if (entityFormat.GetFieldValueAsLong(GeneralFieldSolrozoEntity.ID_NESTING) != 0) continue;
                entityFormat?.DeleteCascaded();
            }

            return true;
        }

        /// <summary>
        /// Builds the name as agiName, an underscore, then the counter padded to at least two
        /// digits, and increments the caller's counter. With agiName "A" and progBar 3, it returns
        /// "A_03" and progBar becomes 4. A counter of 100 gives "A_100".
        /// </summary>
        private static string GetMetXMLNestingName(string agiName, ref int progBar)
        {
            return (string.Format("{0}_{1:00}", agiName, progBar++));
        }

        /// <summary>
        /// Renames the nesting list.
        /// </summary>
        /// <param name="idNestings">The id nestings.</param>
        /// <param name="agiName">Name of the agi.</param>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            // Count() enumerates the sequence. A null or empty input returns without changing
            // anything.
            if (idNestings == null || idNestings.Count() <= 0)
                return;

            IEnumerable<IEntity> nestingEntities = SolrozoCamHelper.ToEntityEnumerable(GetNestingEntities(agiName));
            // Holds the names already used by this AGI's nestings. If the lookup gives null, the
            // collision check below is skipped.
            List<string> metNameList = nestingEntities?.Select(item => item.DefaultValue).ToList();

            // One counter is shared by all ids, so the numbers run on across the list. Ids whose
            // entity is missing do not use up a number.
            int progBar = 1;

            foreach (long id in idNestings)
            {
                IEntity entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(id, ModelSchema.DXF_NESTING_LIST);
                if (entity == null) continue;
                string metName = GetMetXMLNestingName(agiName, ref progBar);

                // Moves the counter past names that are already taken. If "A_01" and "A_02" exist,
                // the first entity gets "A_03". Because the counter only goes up, names given in
                // this call never repeat each other.
                while (metNameList != null && metNameList.Exists(item => item == metName))
                {
                    metName = GetMetXMLNestingName(agiName, ref progBar);
                }
                
                // The production order and item name are saved before the XML is written, so the
                // stored name matches the file name.
                entity.SetFieldValue(ModelSchema.DXF_ID_PRODUCTION_ORDER, agiName);
                entity.SetFieldValue(ModelSchema.DXF_ITEM_NAME, metName);
                entity.Save();

                string outFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + GeneralExtensions.XML);
                // Writes the nesting XML field to the result folder as metName plus the XML
                // extension. The path is passed by ref, so the call may change it.
                entity.GetFieldValueInFile(ModelSchema.DXF_XML_NESTING, ref outFilePath);
            }                        
        }

        /// <summary>
        /// Exports the preview nesting list.
        /// </summary>
        /// <param name="idNestings">The id nestings.</param>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            // Null or empty input exports nothing.
            if (idNestings == null || idNestings.Count() <= 0)
                return;

            foreach (long id in idNestings)
            {
                IEntity entity = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(id, ModelSchema.DXF_PREVIEW_LIST);
                // The file name comes from the item name already stored on the preview entity, not
                // from a newly generated one.
                string metName = entity.GetFieldValueAsString(ModelSchema.DXF_ITEM_NAME);

                string outFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + GeneralExtensions.XML);

                entity.GetFieldValueInFile(ModelSchema.DXF_XML_PREVIEW, ref outFilePath);
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Raises the before optimize event.
        /// </summary>
        /// <param name="agiFilePath">The agi file path.</param>
        /// <param name="materialData">The material data.</param>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave it null.
            AgiFileEventHandler handler = BeforeOptimize;
            if (handler != null)
            {
                handler(agiFilePath, materialData);
            }
        }
        /// <summary>
        /// Raises the optimize completed event.
        /// </summary>
        /// <param name="agiFilePath">The agi file path.</param>
        /// <param name="materialData">The material data.</param>
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            // Same local-copy pattern as the before-optimize event, with the same arguments passed
            // through.
            AgiFileEventHandler handler = OptimizeCompleted;
            if (handler != null)
            {
                handler(agiFilePath, materialData);
            }
        }
        /// <summary>
        /// Raises the doc viewer completed event.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void RaiseDocViewerCompletedEvent(string message)
        {
            // Passes the message unchanged to all subscribers. With no subscribers, nothing
            // happens.
            SolrozoMessageEventHandler handler = DocViewerCompleted;
            if (handler != null)
            {
                handler(message);
            }
        }
        #endregion

        /// <summary>
        /// Builds a new list on each call. Each entry pairs a display caption with a field key,
        /// followed by two zero values, Visible, and null.
        /// </summary>
        private List<ISolrozoCamCustomField> GetDefaultCsvDataPreview()
        {

            return new List<ISolrozoCamCustomField>{
                new SolrozoCamCustomField("Consumption", "ConsumptionT", 0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                    new SolrozoCamCustomField("Item Type", "ItemType",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                    new SolrozoCamCustomField("Height", "H",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Letter", "Letter",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Thickness", "Thickness",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Material", "Material",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Operational Nesting", "OperationalName",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Optimated Area", "OptimatedArea",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Operation Name", "ItemName",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Quantity", "QuantityS",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Consumption in Operation", "ConsumptionAsOperationM",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Consumption in Operation T", "ConsumptionAsOperationT",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("NameOrigin", "NameOrigin",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Width", "W",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Index", "Index",0,0,
                    FieldDescriptionVisibilityType.Visible,null),

                 new SolrozoCamCustomField("Consumption", "ConsumptionT",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                    new SolrozoCamCustomField("Item Type", "ItemType",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                    new SolrozoCamCustomField("Height", "H",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Letter", "Letter",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Thickness", "Thickness",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Material", "Material",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Operational Nesting", "OperationalName",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Optimated Area", "OptimatedArea",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Operation Name", "ItemName",0,0,
                    FieldDescriptionVisibilityType.Visible,null),
                     new SolrozoCamCustomField("Quantity", "QuantityS",0,0,
                    FieldDescriptionVisibilityType.Visible,null),};
        }
    }

    #endregion
}
