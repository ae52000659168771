/*
 * Keeps per-nesting entities in the CAM context up to date. RenameNestingList gives each listed
 * nesting a new MET name derived from an AGI name and writes its MET field out to a file.
 * ExportPreviewNestingList writes that field out under each nesting's current name. The class also
 * raises the optimize and document viewer events, defines the custom MET field set, and fills
 * those fields from a plate nesting's results. Both list methods look entities up by id in the
 * context's entity manager and build output paths as the MET result folder plus a name plus the
 * MET extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Windows.Forms;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {

        #region Methods


        /// <summary>
        /// Records agiName and a new MET name on each listed nesting, saves it, then writes its MET
        /// field to a file named after the new name. An id with no entity is skipped before a name
        /// is generated, so it does not use up a counter value.
        /// </summary>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            // Null or empty input does nothing. Count() enumerates the sequence once here, and the
            // foreach enumerates it again.
            if (idNestings == null || idNestings.Count() <= 0)
            {
                return;
            }

            // This is a snapshot of the names already used by nesting entities for agiName, taken
            // once before the loop. If ToEntityEnumerable returns null, the list stays null and
            // every generated name is accepted without checking. Names assigned inside this loop
            // are not added to it.
            var customFieldsNames = GetNestingEntities(agiName).ToEntityEnumerable()?.Select(item => item.DefaultValue).ToList();

            // One counter is shared across the whole loop and passed by reference to the name
            // helper. Any change the helper makes therefore carries over to the next entity
            // instead of restarting at 1.
            int iMetName = 1;

            foreach (var idNesting in idNestings)
            {
                #region Edit entity

                var nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(idNesting, CONST_ENTITY_CUSTOMFIELDS_NAME);
                if (nestingEntity == null)
                {
                    continue;
                }

                #region Generate new name

                string metName = IncrementEntityDefaultValue(agiName, ref iMetName);

                // When the candidate is already in the snapshot, more candidates are drawn from
                // the same counter until one is not.
                if (customFieldsNames != null && customFieldsNames.Exists(item => item == metName))
                {
                    do
                    {
                        metName = IncrementEntityDefaultValue(agiName, ref iMetName);
                    } while (customFieldsNames.Exists(item => item == metName));
                }

                #endregion

                // Both fields are set before Save, so a single save persists them together.
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_AGIFILENAME, agiName);
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET_NAME, metName);

                nestingEntity.Save();

                #endregion

                #region Copy output file

                #region Generate output file name

                // The target file is the MET result folder plus the new MET name and the MET
                // extension.
                string metNameWithExt = Path.Combine(SolrozoPathHelper.GetMetResulPath(), metName + CONST_EXT_MET);

                #endregion

                // The path is passed by reference, so the call may replace it; the variable is not
                // read again afterwards.
                nestingEntity.GetFieldValueInFile(CONST_FIELD_CUSTOM_MET, ref metNameWithExt);

                #endregion
            }
        }

        /// <summary>
        /// Writes the MET field of each listed nesting to a file named after the entity's stored
        /// name field, without renaming or saving anything. Null or empty input does nothing.
        /// </summary>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                foreach (var idNesting in idNestings)
                {

                    #region Get entity

                    var nestingEntity = solrozoCamContext.Context.ToContext().EntityManager.GetEntity(idNesting, CONST_ENTITY_CUSTOMFIELDS_NAME);

                    string name = nestingEntity.GetFieldValueAsString(CONST_FIELD_CUSTOM_NAME);

                    #endregion

                    #region Copy output file

                    #region Generate output file name

                    // This uses the stored name field, whereas RenameNestingList uses the freshly
                    // generated MET name.
                    string metNameWithExt = Path.Combine(SolrozoPathHelper.GetMetResulPath(), name + CONST_EXT_MET);

                    #endregion

                    nestingEntity.GetFieldValueInFile(CONST_FIELD_CUSTOM_MET, ref metNameWithExt);

                    #endregion
                }
            }

        }

        /// <summary>
        /// Each raise method invokes its event through a null-conditional call, so nothing happens
        /// when there are no subscribers.
        /// </summary>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            this.BeforeOptimize?.Invoke(agiFilePath, materialData);
        }

        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            this.OptimizeCompleted?.Invoke(agiFilePath, materialData);
        }

        protected void RaiseDocViewerCompletedEvent(string message)
        {
            this.DocViewerCompleted?.Invoke(message);
        }

        /// <summary>
        /// Builds the custom field definitions for nesting entities. All 25 are text, not editable
        /// and visible, with null as the last argument. Most pass the same constant twice, but
        /// CONST_FIELD_CUSTOM_AGIFILENAME, THICKNESS, DIMENSION01, DIMENSION02 and DEF_OPT pass a
        /// different second constant. The list keeps the order written below.
        /// </summary>
        private List<ISolrozoCamCustomField> CreateListCustomMetField()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField(CONST_BUNDLE_ID, CONST_BUNDLE_ID, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_MET_NAME, CONST_FIELD_CUSTOM_MET_NAME, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FILED_CUSTOM_CAD_NAME, CONST_FILED_CUSTOM_CAD_NAME, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_AGIFILENAME, CONST_FIELD_CUSTOM_AGIFILEPATH, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_THICKNESS, CONST_FIELD_CUSTOM_THICKNESS_CODE, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_QUALITY, CONST_FIELD_CUSTOM_QUALITY, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FILED_CUSTOM_LOCATION, CONST_FILED_CUSTOM_LOCATION, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_WORKUNIT, CONST_FIELD_CUSTOM_WORKUNIT, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_DIMENSION01, CONST_FIELD_CUSTOM_DIMENSION01_CODE, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_DIMENSION02, CONST_FIELD_CUSTOM_DIMENSION02_CODE, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_DEF_OPT, CONST_FIELD_CUSTOM_DEF_OPT_CODE, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_MET_RUN, CONST_FIELD_CUSTOM_MET_RUN, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_MET_RUN_DATE, CONST_FIELD_CUSTOM_MET_RUN_DATE, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_MET_RUN_TIME, CONST_FIELD_CUSTOM_MET_RUN_TIME, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_MET, CONST_FIELD_CUSTOM_MET, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),//from sites is VISIBILITY_LIST
                //offcut fields
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_FILENAME, CONST_FIELD_CUSTOM_STOCKPLATE_FILENAME, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_THK, CONST_FIELD_CUSTOM_STOCKPLATE_THK, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_QUALITY, CONST_FIELD_CUSTOM_STOCKPLATE_QUALITY, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_SIZEX, CONST_FIELD_CUSTOM_STOCKPLATE_SIZEX, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_SIZEY, CONST_FIELD_CUSTOM_STOCKPLATE_SIZEY, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_PLATENO, CONST_FIELD_CUSTOM_STOCKPLATE_PLATENO, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_STOCKPLATE_USEINFO, CONST_FIELD_CUSTOM_STOCKPLATE_USEINFO, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),

                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_WEIGHTNET, CONST_FIELD_CUSTOM_WEIGHTNET, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                /** Waste Information */
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_RUN_WICONLINEMM_T, CONST_FIELD_CUSTOM_RUN_WICONLINEMM_T, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
                /** Material Utilization */
                new SolrozoCamCustomField(CONST_FIELD_CUSTOM_RUN_MU, CONST_FIELD_CUSTOM_RUN_MU, FieldDescriptionType.Text, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Visible, null),
            };
        }

        /// <summary>
        /// Writes a nesting's result values onto its entity, converting most strings with ToASCII
        /// using the given encoder. It does not call Save, so persisting the entity is left to the
        /// caller.
        /// </summary>
        private static void SetCustomFieldData(IEntity nestingEntity, PlateNesting cadPlateParams, string name, string metName, string metRun, string runDate, int runTime, string metNameWithExt, string agiName, Encoder encoder)
        {
            // Any exception is caught and discarded. A failure part way through keeps the fields
            // already written and skips the rest without telling the caller.
            try
            {
                #region Set result files path


                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_NAME, name.ToASCII(encoder));
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET_NAME, metName.ToASCII(encoder));

                // The CAD name is written only when MefName is non-empty; otherwise the field
                // keeps whatever it already held.
                if (!string.IsNullOrEmpty(cadPlateParams.MefName))
                {
                    nestingEntity.SetFieldValue(CONST_FILED_CUSTOM_CAD_NAME, cadPlateParams.MefName.ToASCII(encoder));
                }
                // A run time of -1 means absent and is skipped. Any other value, including 0, is
                // written as its decimal string.
                if (runTime != -1)
                {
                    nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET_RUN_TIME, runTime.ToString().ToASCII(encoder));
                }
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET_RUN_DATE, runDate.ToASCII(encoder));
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET_RUN, metRun.ToASCII(encoder));
                // A BundleId of 0 is treated as unset and skips the work unit field.
                if (cadPlateParams.BundleId != 0)
                {
                    nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_WORKUNIT, cadPlateParams.BundleId.ToString().ToASCII(encoder));
                }


                #endregion

                #region Set Agi Path

                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_AGIFILENAME, agiName.ToASCII(encoder));

                #endregion
                SetCustomFieldDataForOffcut(nestingEntity, cadPlateParams.StockPlate, encoder);
                // The MET path is stored as given, without the ToASCII conversion applied to the
                // other fields.
                nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_MET, metNameWithExt);
                // This runs after the offcut helper, so its value is the one left in the stock
                // plate file name field. With no stock plate or no file name, it writes
                // string.Empty through ToASCII rather than leaving the field untouched.
                if (cadPlateParams.StockPlate !=null && !string.IsNullOrEmpty(cadPlateParams.StockPlate.FileName))
                {
                    // CompleteOffcutFileName turns the raw stock plate file name into the value
                    // that is stored.
                    string offcutMatName = SolrozoCamWrapperHelper.CompleteOffcutFileName(cadPlateParams.StockPlate.FileName);
                    nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_STOCKPLATE_FILENAME, offcutMatName.ToASCII(encoder));
                }
                else
                {
                    nestingEntity.SetFieldValue(CONST_FIELD_CUSTOM_STOCKPLATE_FILENAME, string.Empty.ToASCII(encoder));
                }

            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
