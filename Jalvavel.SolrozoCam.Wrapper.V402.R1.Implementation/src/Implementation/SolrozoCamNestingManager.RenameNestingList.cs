/*
 * Handles nesting entities of the MetalPlateAndProfile kind and their analysis result files, and
 * raises the manager's optimize and viewer events. RenameNestingList and ExportPreviewNestingList
 * both look up each id through the shared context's EntityManager. Both build a result path from
 * GetMetResulPath, the analysis name and the Wmr extension, then pass it to GetFieldValueInFile
 * for the AnalysisFile field. RenameNestingList first assigns a new numbered analysis name and
 * saves the entity, while ExportPreviewNestingList reuses the stored name. SetPlateNestingFields
 * copies plate, stock and timing values into an entity's fields, and GetCustomFields builds a
 * fixed list of read-only decimal field descriptions.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;
using Exception = System.Exception;
using System.IO;
using Wpm.Implement.Manager;
using ValvoNia.Base.Tools;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using ValvoNia.Base.Extensions;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Gives every found nesting the agiName and a unique analysis name of the form
        /// "NNN_agiName", skipping names already present among the entities returned by
        /// GetNestingEntities(agiName). One counter runs across the whole loop. For example, with
        /// agiName "X" and an existing "001_X", the first nesting gets "002_X" and the next gets
        /// "003_X". A null or empty id sequence does nothing.
        /// </summary>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            // Count() enumerates the sequence once here, and the foreach enumerates it again.
            if (idNestings != null && idNestings.Count() > 0)
            {
                // Holds the DefaultValue of each existing entity as the taken names. If
                // ToEntityEnumerable yields null, the list is null and every candidate name is
                // accepted. Names assigned during this call are never added, but the counter only
                // grows, so they cannot repeat.
                var list = GetNestingEntities(agiName).ToEntityEnumerable()?.Select(item => item.DefaultValue).ToList();
                int num = 1;
                foreach (var id in idNestings)
                {
                    // Ids with no matching entity are skipped without using up a counter value.
                    var nesting = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(id, SolrozoCamConsts.Entities.MetalPlateAndProfile);
                    if (nesting == null)
                    {
                        continue;
                    }
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.AgiName, agiName);
                    string newName;
                    do
                    {
                        // D3 pads to at least three digits, so 7 gives "007_X" and 1000 gives
                        // "1000_X". The counter advances even when a candidate is rejected, so
                        // numbers taken by existing names are passed over.
                        newName = $"{num++:D3}_{agiName}";
                    } while (list != null && list.Exists((value) => value == newName));
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.Analysis, newName);

                    // The path uses the newly assigned name, so the file step below refers to the
                    // renamed analysis.
                    string metFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), newName + SolrozoCamConsts.FileExtensions.Wmr);
                    // Both field changes are saved before the file call.
                    nesting.Save();
                    // metFilePath is passed by ref, and its value after the call is not read here.
                    nesting.GetFieldValueInFile(SolrozoCamConsts.Fields.AnalysisFile, ref metFilePath);
                }
            }
        }

        /// <summary>
        /// Repeats the file step of RenameNestingList for each id, using the analysis name already
        /// stored on the entity, without renaming or saving. A null or empty id sequence does
        /// nothing.
        /// </summary>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                foreach (var id in idNestings)
                {
                    var nesting = SolrozoCamContext.Context.ToContext().EntityManager.GetEntity(id, SolrozoCamConsts.Entities.MetalPlateAndProfile);
                    var analysisName = nesting.GetFieldValueAsString(SolrozoCamConsts.Fields.Analysis);

                    var metFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), analysisName + SolrozoCamConsts.FileExtensions.Wmr);
                    nesting.GetFieldValueInFile(SolrozoCamConsts.Fields.AnalysisFile, ref metFilePath);
                }
            }
        }

        /// <summary>
        /// Raise: Fires BeforeOptimize event.
        /// </summary>
        /// <param name="agiFilePath">Fullname of nesting file optimized.</param>
        /// <param name="materialData">Material data.</param>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            // Copying the delegate to a local first means a handler removed after the null check
            // cannot make the invocation throw.
            var handler = BeforeOptimize;
            if (handler == null) return;
            handler(agiFilePath, materialData);
        }

        /// <summary>
        /// Raise: Fires OptimizeCompleted event.
        /// </summary>
        /// <param name="agiFilePath">Fullname of nesting file optimized.</param>
        /// <param name="materialData">Material data.</param>
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            var handler = OptimizeCompleted;
            if (handler == null) return;
            handler(agiFilePath, materialData);
        }

        /// <summary>
        /// Raises DocViewerCompleted with the given message, doing nothing when no handler is
        /// attached, using the same local-copy pattern as the events above.
        /// </summary>
        protected void RaiseDocViewerCompletedEvent(string message)
        {
            var handler = DocViewerCompleted;
            if (handler == null) return;
            handler(message);
        }

        /// <summary>
        /// Builds a new list on each call with 25 entries in fixed order. All entries are Decimal,
        /// not editable, always visible and have null as their last argument, and each one gets two
        /// strings as given.
        /// </summary>
        private List<ISolrozoCamCustomField> GetCustomFields()
        {
            return new List<ISolrozoCamCustomField> {
                new SolrozoCamCustomField("New Scrap 4", "NEW SCRAP 4", FieldDescriptionType.Decimal,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Scrap 3", "NEW SCRAP 3", FieldDescriptionType.Decimal,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Scrap 2", "NEW SCRAP 2", FieldDescriptionType.Decimal,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Scrap 1", "NEW SCRAP 1", FieldDescriptionType.Decimal,
                    FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Scrap 4", "SCRAP 4", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Scrap 3", "SCRAP 3", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Scrap 2", "SCRAP 2", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Scrap 1", "SCRAP 1", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Usage part (New Scrap)", "NEW USAGE", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Object Density (New Scrap)", "NEW OBJECT DENSITY", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Usage part", "NEW SCRAP 4", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Object Density", "NEW SCRAP 3", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Length", "Length", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Width", "Width", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Thickness", "THICKNESS", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Height", "HEIGHT", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Num Parts", "NUM PARTS", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Density", "DENSITY", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Number of Holes", "HOLE 2D", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Number of Square Holes", "Square Holes", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Part ID 4", "NEW PART ID 4", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Part ID 4", "PART ID 4", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Part ID 3", "NEW PART ID 3", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("Part ID 3", "PART ID 3", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null),
                new SolrozoCamCustomField("New Part ID 2", "NEW PART ID 2", FieldDescriptionType.Decimal, FieldDescriptionEditableType.No, FieldDescriptionVisibilityType.Always, null)
            };
        }

        /// <summary>
        /// Writes material, stock, plate count, execution time, bundle, offcut and scrap data into
        /// the nesting's fields. Every string except plateWeight first passes through ToASCII with
        /// the given encoder. The method does not call Save on the entity.
        /// </summary>
        private static void SetPlateNestingFields(IEntity nesting, PlateNesting plate, string materialName, string stockName, string stockThickness, string stockType, int plateCount, string plateWeight, string execTime, Encoder encoder)
        {
            // Any exception is swallowed, so fields written before the failing step keep their new
            // values and later ones are left unchanged.
            try
            {
                nesting.SetFieldValue(SolrozoCamConsts.Fields.MetTitle, materialName.ToASCII(encoder));
                nesting.SetFieldValue(SolrozoCamConsts.Fields.MetQuality, stockName.ToASCII(encoder));
                nesting.SetFieldValue(SolrozoCamConsts.Fields.MetDimension, stockType.ToASCII(encoder));
                if (!string.IsNullOrEmpty(plate.MefName))
                {
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.MefTitle, plate.MefName.ToASCII(encoder));
                }

                // A plateCount of -1 leaves the total-count field untouched.
                if (plateCount != -1)
                {
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.MefComtatoTot, plateCount.ToString().ToASCII(encoder));
                }

                nesting.SetFieldValue(SolrozoCamConsts.Fields.MetThickness, stockThickness.ToASCII(encoder));
                nesting.SetFieldValue(SolrozoCamConsts.Fields.MefExec, execTime.ToASCII(encoder));

                // A BundleId of 0 leaves the bundle field untouched.
                if (plate.BundleId != 0)
                {
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.MefComtatoBundle, plate.BundleId.ToString().ToASCII(encoder));
                }

                SetOffcutData(nesting, plate.StockPlate, encoder) ;

                // plateWeight is stored as given, without the ToASCII conversion applied to the
                // other values.
                nesting.SetFieldValue(SolrozoCamConsts.Fields.MefScarto, plateWeight);

                // A missing stock plate or an empty file name writes an empty origin name.
                // Otherwise the name is first completed by CompleteOffcutFileName.
                if (plate.StockPlate == null || string.IsNullOrEmpty(plate.StockPlate.FileName))
                {
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.MefNomeOrigineAgp, string.Empty.ToASCII(encoder));
                }
                else
                {
                    nesting.SetFieldValue(SolrozoCamConsts.Fields.MefNomeOrigineAgp, SolrozoCamWrapperHelper.CompleteOffcutFileName(plate.StockPlate.FileName).ToASCII(encoder));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
