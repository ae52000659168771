/*
 * Fires the before-optimize, optimize-completed and doc-viewer-completed events, and maintains
 * PlateNesting entities for the nesting manager. RenameNestingList and ExportPreviewNestingList
 * both load each PlateNesting entity by id through the shared context's entity manager. Both build
 * a result file path from the MET result folder, the entity's MET name and the result file
 * extension, and pass it to GetFieldValueInFile for NEST_ResultFile. GetNestingCustomFieldList
 * supplies the nesting field definitions. SetNesting writes optimization results into an entity in
 * a fixed order inside one try block, so an exception stops the remaining writes but keeps the
 * earlier ones.
 */
using Actcut.SolidIdentifierManager;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <seealso cref="Jalvavel.SolrozoCam.Wrapper.Base.SolrozoCamBase" />
    /// <seealso cref="Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamNestingManager" />
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Raises a specific event before applying an optimization to a AGI file.
        /// </summary>
        /// <param name="agiFilePath">agi file path.</param>
        /// <param name="materialData">MaterialData considered.</param>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            // fire event.
            BeforeOptimize?.Invoke(agiFilePath, materialData);
        }

        /// <summary>
        /// Raises a specific event when the optimization for the AGI file is completed.
        /// </summary>
        /// <param name="agiFilePath">agi file path.</param>  
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            // fire event
            OptimizeCompleted?.Invoke(agiFilePath, materialData);
        }

        /// <summary>
        /// Raise a specific event when doc viewer is completed.
        /// </summary>
        /// <param name="message">error message</param>
        protected void RaiseDocViewerCompletedEvent(string message)
        {
            // fire event
            DocViewerCompleted?.Invoke(message);
        }

        /// <summary>
        /// Rename all Nestings in a list with the new agi name provided.
        /// </summary>
        /// <param name="idNestings"> The nestings ids </param>
        /// <param name="agiName"> The new agi file name </param>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            // Count() walks the whole sequence; a null or empty id list returns before any entity
            // or name work is done.
            if (idNestings == null || idNestings.Count() <= 0)
                return;

            // Get child list.
            IEnumerable<IEntity> childEntities = GetNestingEntities(agiName).ToEntityEnumerable();
            // Names already used by children of this AGI file are collected once, before the loop;
            // if GetNestingEntities yields null, the null-conditional chain leaves childList null
            // and the collision check below is skipped.
            List<string> childList = childEntities?.Select(item => item.DefaultValue).ToList();

            // The seed lives outside the loop, so generated names keep advancing across nestings
            // instead of restarting at 1 for each entity.
            int seed = 1;

            // Each id is handled on its own; a missing entity does not stop the rest of the list.
            foreach (int nestingId in idNestings)
            {
                // Looks the entity up in the "PlateNesting" table of the shared context's entity
                // manager; ids with no matching entity are skipped.
                IEntity nestingEntity = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(nestingId, "PlateNesting");

                if (nestingEntity == null)
                    continue;

                // The new AGI name is set first, and Save below persists it together with the new
                // MET name.
                nestingEntity.SetFieldValue("NEST_File", agiName);

                // GetMetFileName advances the seed through ref, so each call gives the next candidate
                // name.
                string nestName = GetMetFileName(agiName, ref seed);

                // Draws further candidates while the current one matches a child name. For
                // example, if the first and second candidates both match, the loop calls
                // GetMetFileName twice more and keeps the third. Names given to earlier nestings
                // in this loop are not in childList; the advancing seed keeps them from being
                // drawn again.
                while (childList != null && childList.Exists(childName => childName == nestName))
                    nestName = GetMetFileName(agiName, ref seed);

                // Stores the chosen name, which ExportPreviewNestingList later reads back from
                // NEST_Met to build the same result path.
                nestingEntity.SetFieldValue(PlateNestingTableFieldNames.NEST_Met, nestName);

                // Saves before the result-file step, so the AGI and MET names are persisted even
                // if that step throws.
                nestingEntity.Save();

                // The result path is the MET result folder joined with the new MET name plus the
                // result file extension.
                string metResultFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(),
                    $"{nestName}{SolrozoCFileExtensions.ResultFileExtension}");

                // Handles NEST_ResultFile for the path built from the new name; the path is passed
                // by ref, so the call may replace it.
                nestingEntity.GetFieldValueInFile(PlateNestingTableFieldNames.NEST_ResultFile, ref metResultFile);
            }
        }

        /// <summary>
        /// Export all previews.
        /// </summary>
        /// <param name="idNestings"> The nestings ids </param>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            // Same guard as RenameNestingList: null or empty input does nothing.
            if (idNestings == null || idNestings.Count() <= 0)
                return;

            foreach (int nestingId in idNestings)
            {
                // Same lookup as RenameNestingList, but there is no null check before the entity
                // is used below.
                IEntity nestingEntity = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(nestingId, "PlateNesting");

                // Uses whatever MET name is stored now, so after RenameNestingList this is the
                // renamed value.
                string resultMetName = nestingEntity.GetFieldValueAsString(PlateNestingTableFieldNames.NEST_Met);
                // Built the same way as in RenameNestingList, so both methods agree on the result
                // file path for a given MET name.
                string metResultFile = Path.Combine(SolrozoPathHelper.GetMetResulPath(), $"{resultMetName}{SolrozoCFileExtensions.ResultFileExtension}");

                // Same call as in RenameNestingList, for NEST_ResultFile with the rebuilt path.
                nestingEntity.GetFieldValueInFile(PlateNestingTableFieldNames.NEST_ResultFile, ref metResultFile);
            }
        }

        /// <summary>
        /// Insert the custom field for Nesting. 
        /// </summary>
        /// <returns> custom field to be inserted in model manager </returns>
        private List<ISolrozoCamCustomField> GetNestingCustomFieldList()
        {
            // Builds a new list on every call with 25 PlateNesting field definitions. Each pairs a
            // PlateNestingTableFieldNames constant with a literal of the same spelling and marks
            // it Custom, ReadOnly and Protected, with null as the last argument.
            return new List<ISolrozoCamCustomField>
            {
                /*** PlateNesting ***/

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_Code,                       "NEST_Code",                     FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_Date,                       "NEST_Date",                     FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_WasteRatio,                 "NEST_WasteRatio",               FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_LeadTime,                   "NEST_LeadTime",                 FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_LeadTimeDaily,              "NEST_LeadTimeDaily",            FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_WeightGross,                "NEST_WeightGross",              FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_WeightLoss,                 "NEST_WeightLoss",               FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_NestPerSheet,               "NEST_NestPerSheet",             FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_Parts,                      "NEST_Parts",                    FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_PartCountPerSheet,          "NEST_PartCountPerSheet",        FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_RequiredSheets,             "NEST_RequiredSheets",           FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileCsv,                    "NEST_FileCsv",                  FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_CsvFileRotated,             "NEST_CsvFileRotated",           FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileData,                   "NEST_FileData",                 FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_DataFileRotated,            "NEST_DataFileRotated",          FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileResult,                "NEST_FileResult",               FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_ResultFileRotated,         "NEST_ResultFileRotated",        FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileThumbnail,             "NEST_FileThumbnail",            FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_ThumbnailFileRotate,        "NEST_ThumbnailFileRotate",      FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileText,                   "NEST_FileText",                 FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileError,                  "NEST_FileError",                FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileEps,                   "NEST_FileEps",                  FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_EpsFileRotated,             "NEST_EpsFileRotated",           FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_FileBoards,                "NEST_FileBoards",               FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),

                new SolrozoCamCustomField(PlateNestingTableFieldNames.NEST_BoardFileRotated,           "NEST_BoardFileRotated",         FieldDescriptionType.Custom,
                FieldDescriptionEditableType.ReadOnly, FieldDescriptionVisibilityType.Protected, null),
            };
        }

        /// <summary>
        /// Fills the nesting entity fields.
        /// </summary>
        /// <param name="ie">nesting entity.</param>
        /// <param name="nesting">nesting data.</param>
        /// <param name="agiFileName">agi file name.</param>
        /// <param name="csvFileName">csv file name.</param>
        /// <param name="wasteRatio">waste ratio.</param>
        /// <param name="sum">met value.</param>
        /// <param name="TimeProcCnc">lead time, -1 when unknown.</param>
        /// <param name="metName">met name.</param>
        /// <param name="InfoTextPlacement">date value.</param>
        /// <param name="encoder">encoder used for the ascii conversion.</param>
        private static void SetNesting(IEntity ie, PlateNesting nesting, string agiFileName, string csvFileName,
            string wasteRatio, string sum, int TimeProcCnc, string metName, string InfoTextPlacement, Encoder encoder)
        {
            // Any exception from the writes below is caught and discarded: the caller gets no
            // signal, and fields set before the failure keep their new values.
            try
            {
                // Every string written here goes through ToASCII with the caller's encoder, except
                // metName further down.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_File, agiFileName.ToASCII(encoder));
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_FileCsv, csvFileName.ToASCII(encoder));

                // NEST_Met receives the sum argument, while metName goes to NEST_FileData later
                // on.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_Met, sum.ToASCII(encoder));

                // MefName is written only when present; an empty or null MefName leaves the field
                // as it was at this point.
                if (!string.IsNullOrEmpty(nesting.MefName))
                {
                    ie.SetFieldValue(PlateNestingTableFieldNames.NEST_FileData, nesting.MefName.ToASCII(encoder));
                }

                // -1 marks an unknown lead time and leaves NEST_LeadTime untouched; any other
                // value, including 0, is written as its decimal text, for example 0 gives "0".
                if (TimeProcCnc != -1)
                {
                    ie.SetFieldValue(PlateNestingTableFieldNames.NEST_LeadTime, TimeProcCnc.ToString().ToASCII(encoder));
                }

                // The waste ratio arrives already formatted as text and is written as given, after
                // ASCII conversion.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_WasteRatio, wasteRatio.ToASCII(encoder));

                // NEST_Date is filled from InfoTextPlacement, the parameter documented as the date
                // value.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_Date, InfoTextPlacement.ToASCII(encoder));

                // BundleId 0 is treated as no bundle and skips NEST_Parts; a bundle id of 12 is
                // written as "12".
                if (nesting.BundleId != 0)
                {
                    ie.SetFieldValue(PlateNestingTableFieldNames.NEST_Parts, nesting.BundleId.ToString().ToASCII(encoder));
                }

                // Fills the block partition fields from the stock plate with the same encoder;
                // this call comes before the stock plate null check below.
                SetBlockPartitionFields(ie, nesting.StockPlate, encoder);

                // This writes NEST_FileData a second time, after the conditional MefName write
                // above, and metName is passed without ASCII conversion.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_FileData, metName);

                // set the sheet product id value.
                string sheetProductId = string.Empty;

                // Without a stock plate or a file name on it, sheetProductId stays empty and
                // NEST_SheetProduct is still written below.
                if (nesting.StockPlate != null && !string.IsNullOrEmpty(nesting.StockPlate.FileName))
                {
                    // The stock plate's file name is passed through CompleteOffcutFileName before
                    // it is stored as the sheet product id.
                    sheetProductId = SolrozoCamWrapperHelper.CompleteOffcutFileName(nesting.StockPlate.FileName);
                }

                // The last write in the try block, so it is skipped if any earlier step throws.
                ie.SetFieldValue(PlateNestingTableFieldNames.NEST_SheetProduct, sheetProductId.ToASCII(encoder));
            }
            catch (Exception)
            {
            }
        }
    }
}
