/*
 * Renames and exports nesting entities and fills their fields from plate nesting data, working on
 * entities fetched by id from the context's entity manager with nesting constants.
 * RenameNestingList gives each entity a suffixed name not already used by the nesting entities of
 * the same name, saves it, then writes a PDF file named after it. ExportPreviewNestingList writes
 * PDF files using names already stored on the entities. The Raise methods invoke event delegates,
 * _GetCustomFieldForObjectPlate builds plate field definitions, and _FillPlateInfos copies plate
 * names, ids and stock data into one entity as ASCII text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Wrapper.Enums.SolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region [ Methods: Private ]

        /// <summary>
        /// For each id it fetches the nesting entity, stores agiName in its path field, and picks a
        /// name from ReturnSuffix, calling again while the candidate matches a name among the
        /// entities returned by GetNestingEntities(agiName). It then saves the entity and writes a
        /// PDF file under the met result folder named after the chosen name.
        /// </summary>
        internal void RenameNestingList(IEnumerable<int> idNestings, string agiName)
        {
            String pdfFilePath;
            // Count() enumerates the sequence once before the loop enumerates it again; a null or
            // empty sequence leaves every entity untouched.
            if (idNestings != null && idNestings.Count() > 0)
            {
                var irn = GetNestingEntities(agiName).ToEntityEnumerable();
                // When no existing entities come back, itnList stays null and the duplicate check
                // below is skipped, so the first candidate name is used as is.
                var itnList = irn == null ? null : irn.Select((item) => item.DefaultValue).ToList();
                // The counter starts at 1 and is passed by ref to every ReturnSuffix call for all
                // ids, so it is shared across the whole list rather than reset per entity.
                Int32 pdfNestingIndex = 1;

                for (var itn = idNestings.GetEnumerator(); itn.MoveNext();)
                {
                    var inNesting = itn.Current;
                    var iln = _solrozoCamContext.Context.ToContext().EntityManager.GetEntity(inNesting, Consts.NESTING_ENTITY);
                    // Ids with no matching entity are skipped without calling ReturnSuffix, so
                    // they do not advance the shared counter.
                    if (iln != null)
                    {
                        String metName = null;
                        metName = ReturnSuffix(agiName, ref pdfNestingIndex);
                        iln.SetFieldValue(Consts.NESTING_NEST_FIELD_PATH, agiName);
                        if (itnList != null)
                        {
                            // The method group binds to the current metName on each test, and
                            // string.Equals(string) compares ordinally and case-sensitively. For
                            // example, if the first candidate is already held, the loop asks
                            // ReturnSuffix for another until none of the existing names matches.
                            while (itnList.Exists(metName.Equals) == true)
                            {
                                metName = ReturnSuffix(agiName, ref pdfNestingIndex);
                            }
                        }

                        iln.SetFieldValue(Consts.NESTING_NEST_FIELD_NAME, metName);
                        // The name is saved before the PDF step, so it is stored even if the file
                        // write below fails.
                        iln.Save();
                        pdfFilePath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), String.Concat(metName, InterfaceDefines.ConstantSystem.MET_PDF_EXTENSION));
                        // pdfFilePath is passed by ref, so the call may change it; it is rebuilt
                        // for each entity.
                        iln.GetFieldValueInFile(InterfaceDefines.ConstantNesting.NestingPathPdf, ref pdfFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike RenameNestingList, the name is read from the entity rather than generated. The
        /// file path uses a literal ".pdf" extension and the NC path field as the source of the
        /// file content.
        /// </summary>
        internal void ExportPreviewNestingList(IEnumerable<int> idNestings)
        {
            if (idNestings != null && idNestings.Count() > 0)
            {
                for (var itn = idNestings.GetEnumerator(); itn.MoveNext();)
                {
                    var inNesting = itn.Current;
                    IEntity iln = _solrozoCamContext.Context.ToContext().EntityManager.GetEntity(inNesting, Consts.NESTING_ENTITY);
                    String metName = iln.GetFieldValueAsString(Consts.NESTING_NEST_FIELD_NAME);
                    String pdfPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), String.Concat(metName, ".pdf"));
                    iln.GetFieldValueInFile(Consts.NESTING_NEST_FIELD_NCPATH, ref pdfPath);
                }
            }
        }

        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null invocation; with no subscribers nothing happens.
        /// </summary>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler itn = _beforeOptimize;
            if (itn == null)
            {
                return;
            }

            itn(agiFilePath, materialData);
        }

        /// <summary>
        /// Same snapshot-then-invoke pattern as the before-optimize event, using the
        /// optimize-completed delegate.
        /// </summary>
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler itn = _optimizeCompleted;
            if (itn == null)
            {
                return;
            }

            itn(agiFilePath, materialData);
        }

        /// <summary>
        /// Raises the doc viewer completed event with the given message, skipping it when no
        /// handler is attached.
        /// </summary>
        protected void RaiseDocViewerCompletedEvent(string message)
        {
            SolrozoMessageEventHandler itn = _docViewerCompleted;
            if (itn == null)
            {
                return;
            }

            itn(message);
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. All 25 entries pass the
        /// same string as both first arguments and are Text fields, editable by administrators and
        /// added at the end, including numeric or date-like geometry values.
        /// </summary>
        private List<ISolrozoCamCustomField> _GetCustomFieldForObjectPlate()
        {
            return new List<ISolrozoCamCustomField>()
            {
                new SolrozoCamCustomField(@"InfoComment_NC", @"InfoComment_NC", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryFilePath", @"GeometryFilePath", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryHoleNumber", @"GeometryHoleNumber", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryPerimeter", @"GeometryPerimeter", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryBBoxHeight", @"GeometryBBoxHeight", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryBBoxWidth", @"GeometryBBoxWidth", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryBBoxLength", @"GeometryBBoxLength", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryArea", @"GeometryArea", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryNbPartsCut", @"GeometryNbPartsCut", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_3", @"InfoComment_3", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_4", @"InfoComment_4", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_2", @"InfoComment_2", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_5", @"InfoComment_5", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_Task", @"InfoComment_Task", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_7", @"InfoComment_7", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_8", @"InfoComment_8", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_6", @"InfoComment_6", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_DirName", @"InfoComment_DirName", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_DirPath", @"InfoComment_DirPath", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_FabricationAcceptable", @"InfoComment_FabricationAcceptable", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"InfoComment_StockPlateDescription", @"InfoComment_StockPlateDescription", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"GeometryFileLastUpdate", @"GeometryFileLastUpdate", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"NoSoldByCustomer", @"NoSoldByCustomer", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"StepFilePath", @"StepFilePath", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd),
                new SolrozoCamCustomField(@"StepFileLastUpdate", @"StepFileLastUpdate", FieldDescriptionType.Text, FieldDescriptionEditableType.EditableAdministrator, FieldDescriptionVisibilityType.AddAtTheEnd)
            };
        }

        /// <summary>
        /// Every string value is passed through ToASCII with the given encoder before it is stored,
        /// except the modified value. An exception from any step ends the filling, leaving later
        /// fields unset, and is not passed on to the caller.
        /// </summary>
        private static void _FillPlateInfos(IEntity iln, PlateNesting inPlateNesting, string metName, string tabMetName, string nxyzMetName, string ncMetName, int plateId, string modified, string plateGuid, Encoder asciiEncoder)
        {
            try
            {
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_NAME, metName.ToASCII(asciiEncoder));
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_TAB_NAME, tabMetName.ToASCII(asciiEncoder));
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_NC_NAME, ncMetName.ToASCII(asciiEncoder));

                // The geometry file name is written only when MefName has text, so an empty value
                // keeps whatever the entity already holds.
                if (!string.IsNullOrEmpty(inPlateNesting.MefName))
                {
                    iln.SetFieldValue(Consts.NESTING_NEST_GEOMETRY_FILE_NAME, inPlateNesting.MefName.ToASCII(asciiEncoder));
                }

                // A plateId of -1 leaves the piece id field unchanged; any other value, 0
                // included, is written as its decimal string.
                if (plateId != -1)
                {
                    iln.SetFieldValue(Consts.NESTING_NEST_FIELD_PIECE_ID, plateId.ToString().ToASCII(asciiEncoder));
                }

                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_NXYZ_NAME, nxyzMetName.ToASCII(asciiEncoder));
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_GUID, plateGuid.ToASCII(asciiEncoder));

                // The bundle field is written only when BundleId differs from its type's default
                // value.
                if (inPlateNesting.BundleId != default)
                {
                    iln.SetFieldValue(Consts.NESTING_NEST_FIELD_BUNDLE, inPlateNesting.BundleId.ToString().ToASCII(asciiEncoder));
                }

                FillStockData(iln, inPlateNesting.StockPlate, asciiEncoder);
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_MODIFIED, modified);
                // When a stock plate with a file name exists, the helper completes that name;
                // otherwise an empty string is written, clearing the offcut file field.
                var name = inPlateNesting.StockPlate != default && string.IsNullOrEmpty(inPlateNesting.StockPlate.FileName) == false
                    ? SolrozoCamWrapperHelper.CompleteOffcutFileName(inPlateNesting.StockPlate.FileName)
                    : string.Empty;
                iln.SetFieldValue(Consts.NESTING_NEST_FIELD_OFFCUTFILE_NAME, name.ToASCII(asciiEncoder));
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
