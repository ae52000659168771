/*
 * Exports the subcontracting work orders of the current Mef to production, one folder per
 * subcontractor. ExportProcessProperties runs first and fills folderExport and subcontractorSet,
 * which ExportXls, the link-row export loop and the report loop all read by SUP_ID. ExportXls
 * writes one workbook per part row. Each selected export link row is then redirected to its
 * subcontractor folder and handed to ExportToProductionProcess. Work orders whose export was
 * deleted are reprocessed through FeedbackProcess, production progress is recomputed when any ID
 * comes back, and traceability reports are generated last.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using Jalvavel.Processes.Plm.ProgressMonitor;
using NormeLin.Base.Link;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Ws;
using SmartXLS;
using Jalvavel.Edition;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Processes.Plm.SubContracting;

using NormeLin.Plm.Subcontracting;
using Production;
using NormeLin.Base.Enums;
using Feedback;

/// <summary>
/// Single-run process: any exception inside OnRun is caught and reported through OnAborted instead
/// of propagating.
/// </summary>
public class ExportSubConToProduction : ApplicationProcess<ExportSubConToProductionArgs, object>
{
    /// <summary>
    /// Set at the start of OnRun; the private helpers dereference it with '!' and so must only be
    /// called after that point.
    /// </summary>
    private RunParam<ExportSubConToProductionArgs, object>? _param;
    /// <summary>
    /// Holds the link row being exported in the current loop pass; each pass overwrites it.
    /// </summary>
    private Link_Row? _linkRowExportPlm;
    public override string Name => nameof(ExportSubConToProduction);
    public override string Text => "Export des OF de sous traitance";
    /// <summary>
    /// Maps SUP_ID to the output folder, key 0 standing for parts with no subcontractor; filled
    /// once by ExportProcessProperties.
    /// </summary>
    private readonly Dictionary<int, string> folderExport = new();
    /// <summary>
    /// SUP_IDs of suppliers with a SUP_CPY_ID above zero; their folders sit directly under the
    /// export root and ProcessExportLinkRow receives true for them.
    /// </summary>
    private readonly HashSet<int> subcontractorSet = new();


    public ExportSubConToProduction()
    {
        CloseOnEnd = true;
        CanCancel = false;
    }

    /// <summary>
    /// Throws ArgumentNullException when Args is null; that throw happens before the try block, so
    /// OnAborted is not reached in that case.
    /// </summary>
    protected override void OnRun(RunParam<ExportSubConToProductionArgs, object> param)
    {
        if (param.Args == null) throw new ArgumentNullException(nameof(param.Args));
        _param = param;


        try
        {
            // Must run before any lookup in folderExport below, since every step indexes it by
            // SUP_ID and a missing key throws KeyNotFoundException.
            ExportProcessProperties();

            // A value of -1 is passed here while the workbooks are written.
            OnProgressChanged(-1, "");
            ExportXls();

            // Collects the IDs returned by every export and feedback call; only its non-emptiness
            // is used, to decide whether progress is recomputed.
            var bradavanIdExportOFModified = new HashSet<int>();
            if (_param.Args.SelectedSubcontractorExport.Count > 0)
            {
                // Forwards the export process's progress to this process through
                // Worker_ProgressChanged.
                _param.Args.ExportToProductionProcess.ProgressChanged += Worker_ProgressChanged;
                OnInitializing(Traduction.TradWord(Text));
                var linkTable = Link_Factory.GetLinkByTypForCompany(CurrentCompany.ID, LinkType.FabricationJobExport);
                foreach (var row in _param.Args.SelectedSubcontractorExport)
                {
                    // Throws if the selected row's SubcontractorID was not among the suppliers
                    // found by ExportProcessProperties.
                    var subcontractorExportPath = folderExport[row.SubcontractorID];
                    if (!Directory.Exists(subcontractorExportPath))
                        Directory.CreateDirectory(subcontractorExportPath);
                    // The '!' assumes every ExportID exists among the company's
                    // FabricationJobExport links; a missing one causes a NullReferenceException on
                    // the next line, caught as an abort.
                    _linkRowExportPlm = linkTable.FindPrimaryKey(row.ExportID)!;
                    // The link's directory is replaced in memory by the subcontractor folder
                    // before the row is exported.
                    _linkRowExportPlm.LNK_DIR = subcontractorExportPath;
                    bradavanIdExportOFModified.UnionWith(_param.Args.ExportToProductionProcess.ProcessExportLinkRow(_linkRowExportPlm, row, subcontractorSet.Contains(row.SubcontractorID)));
                }


                if (bradavanIdExportOFModified.Count > 0)
                    new CalcProdProgress(NormeLin.Base.Enums.ProgressBarLevel.Fabrication)
                    { BradavanId = new List<int>() { _param.Args.CurrentMef.ID } }.Run();
            }


            //Prise en compte des OF sans Export supprimé
            var wsSubcontractorWithoutLinkExport = Ws_Factory.GetWsSubcontractWithoutLinkExport(CurrentCompany.ID);
            // Handles subcontracted work orders that no longer have an export link, so their
            // processing state is updated even when nothing was selected.
            if (wsSubcontractorWithoutLinkExport.Count > 0)
            {
                var bradavanIdWsToChange = new List<int>();
                foreach (var wsRow in wsSubcontractorWithoutLinkExport)
                    bradavanIdWsToChange.Add(wsRow.WS_ID.ToInt32());

                bradavanIdExportOFModified.UnionWith(FeedbackProcess.UpdateProcessingExport(bradavanIdWsToChange, null, _param.Args.CurrentMef.ID));
            }
            // Evaluated on the union of both passes, so progress is recomputed whenever either the
            // export loop or the feedback update returned IDs.
            if (bradavanIdExportOFModified.Count > 0)
                new CalcProdProgress(NormeLin.Base.Enums.ProgressBarLevel.Fabrication)
                { BradavanId = new List<int>() { _param.Args.CurrentMef.ID } }.Run();
            
            if (_param.Args.SubcontractingPartTable != null)
            {
                foreach (var row in _param.Args.SubcontractingPartTable)
                {
                    // Rows without a subcontractor (SUP_ID 0 or less) get no folder or report
                    // here.
                    if (row.SUP_ID.ToInt32() <= 0) continue;
                    var folderPath = folderExport[row.SUP_ID.ToInt32()];
                    Directory.CreateDirectory(folderPath);
                    // A SubContractingReportExport of zero or less disables the traceability
                    // report while still creating the folder.
                    if (Param.SubContractingReportExport <= 0) continue;
                    CrystalReportManager.GenerateSubcontractingTraceabilityReport(CurrentCompany.ID, _param.Args.CurrentMef.ID.ToInt32(), row.SUP_ID.ToInt32(), folderPath, Param.SubContractingReportExport);
                }
            }
            
            OnCompleted("Sérialisation terminée");
        }
        catch (Exception ex)
        {
            OnAborted(ex);
        }
    }
    /// <summary>
    /// Builds the folder for each SUP_ID drawn from the selected exports and from every part row.
    /// SubcontractingPartTable is assumed non-null here. Dictionary.Add throws on a key already
    /// present, so folderExport must be empty on entry. Example with root R and Mef M: a supplier "
    /// S1 " with a company becomes R\S1, one without becomes R\M\S1.
    /// </summary>
    private void ExportProcessProperties()
    {
        var bradavanSubId = _param!.Args.SelectedSubcontractorExport.Select(s => s.SubcontractorID).ToHashSet();
        bradavanSubId.UnionWith(_param.Args.SubcontractingPartTable!.Select(p => p.SUP_ID.ToInt32()));
        var bradavanSupplier = Supplier_Factory.GetByIds(bradavanSubId);
        foreach (var row in bradavanSupplier)
        {
            if (row.SUP_CPY_ID.ToInt32() > 0)
            {
                subcontractorSet.Add(row.SUP_ID.ToInt32());
                folderExport.Add(row.SUP_ID.ToInt32(), Path.Combine(Param.SubContractingFolderExport, row.SUP_NAM.ToString()!.Trim()));
            }
            else
            {
                folderExport.Add(row.SUP_ID.ToInt32(), Path.Combine(Param.SubContractingFolderExport, _param.Args.CurrentMef.Name!, row.SUP_NAM.ToString()!.Trim()));
            }
        }

        // Key 0 gets its own folder under the Mef name, named with the translated "Pas de
        // sous-traitant" label, only when some row carries SUP_ID 0.
        if (bradavanSubId.Contains(0)) folderExport.Add(0, Path.Combine(Param.SubContractingFolderExport, _param.Args.CurrentMef.Name!, Traduction.TradWord("Pas de sous-traitant").Trim()));
    }


    /// <summary>
    /// Writes one .xlsx per row of SubcontractingPartTable, into that row's supplier folder. Each
    /// workbook has a three-line header block, then a column header on row index 4 and data rows
    /// from index 5. Any exception is rethrown unchanged and ends up in OnRun's catch.
    /// </summary>
    private void ExportXls()
    {
        try
        {
            var subcontractingPartTable = _param!.Args.SubcPartRowSelected != null
                ? _param.Args.SubcontractingPartTable
                : (_param.Args.SubcontractingPartTable);
            // Untyped view of the same table; it is indexed by position and by column name below.
            var subcontractingPartWhoAreAssoWS = (DataRowCollection?) subcontractingPartTable!.GetTable().Rows;

            DataTable? subcontractingPartLinkedToWs = null;
            if (subcontractingPartTable != null)
            {
                // Gathers the SSP_ID of every row whose SUP_ID equals that of some part row (both
                // defaulting to -1). The details for all of them are fetched in a single
                // GetDetailsForExcel call.
                var listsId = new HashSet<int>();
                foreach (var row in subcontractingPartTable)
                {
                    var currentRows = subcontractingPartWhoAreAssoWS!;
                    foreach (DataRow curRow in currentRows)
                    {
                        if (curRow["SUP_ID"].ToInt32(-1) == row.SUP_ID.ToInt32(-1))
                            listsId.Add(curRow["SSP_ID"].ToInt32());
                    }
                }

                if (listsId.Count > 0)
                    subcontractingPartLinkedToWs = SubcontractingPart_Factory.GetDetailsForExcel(listsId);
            }

            foreach (var row in subcontractingPartTable)
            {
                var tabName = Traduction.TradWord("Pas de sous-traitant");
                if (row.SUP_ID.ToInt32() > 0)
                    tabName = row.SUP_NAM.ToTrim();

                var folder = folderExport[row.SUP_ID.ToInt32()];
                Directory.CreateDirectory(folder);
                var path = string.Empty;

                // The number always comes from the first table row, not from the current row.
                // Example: supplier S1 with OFA_NUM N gives S1_IOF followed by N with invalid file
                // characters replaced, then .xlsx.
                path = Path.Combine(folder, tabName) +
                       "_IOF" + ValvoNia.Base.Tools.StringFunctions.ReplaceInvalidFileChars(subcontractingPartWhoAreAssoWS![0]["OFA_NUM"].ToTrim()) +
                       ".xlsx";
                // Without detail rows no workbook is written, although the folder has already been
                // created.
                if (subcontractingPartLinkedToWs == null || subcontractingPartLinkedToWs.Rows.Count <= 0) continue;


                const int dataSetMainStep = 4;
                using var book = new WorkBook();

                //entete
                book.setSheetName(0, tabName);
                var style = book.getRangeStyle(0, 0, 0, 0);
                style.TopBorder = 1;
                style.LeftBorder = 1;
                style.RightBorder = 1;
                style.BottomBorder = 1;
                style.LeftBorderColor = Color.LightGray.ToArgb();
                style.RightBorderColor = Color.LightGray.ToArgb();
                style.TopBorderColor = Color.LightGray.ToArgb();
                style.BottomBorderColor = Color.LightGray.ToArgb();
                style.Pattern = 1;
                style.FontSize = 200;


                // Header grid of 3 rows by 3 columns: label in column A, empty column B (merged
                // with A below), value in column C.
                var structEntete = new[,]
                {
                    {Traduction.TradWord("Sous-traitant"), "", string.Empty},
                    {Traduction.TradWord("Nom export"), "", tabName},
                    {Traduction.TradWord("OF Plm"), "", subcontractingPartWhoAreAssoWS[0]["OFA_NUM"].ToString()}
                };

                for (var x = 0; x <= 2; x++)
                    for (var y = 0; y <= 2; y++)
                    {
                        book.setText(x, y, structEntete[x, y]);
                        style.PatternFG = Color.WhiteSmoke.ToArgb();
                        style.FontBold = false;
                        if (y == 0 || y == 1)
                        {
                            style.PatternFG = Color.Gainsboro.ToArgb();
                            style.FontBold = true;
                        }

                        // Defined names point at column C of the 1-based Excel row x + 1, giving
                        // C1, C2 and C3.
                        if (x == 0 && y == 2)
                            book.setDefinedName("PROPRIETE1", $"C{x + 1}");
                        if (x == 1 && y == 2)
                            book.setDefinedName("PROPRIETE2", $"C{x + 1}");
                        if (x == 2 && y == 2)
                            book.setDefinedName("OFA_NUM", $"C{x + 1}");
                        if (x == 0 && y == 2)
                            style.PatternFG = Color.White.ToArgb();

                        // The shared style object is mutated and reapplied per cell, so each cell
                        // gets the colours set just before this call.
                        book.setRangeStyle(style, x, y, x, y);
                    }

                //Merge les cellules de la trame
                for (var x = 0; x < 3; x++)
                {
                    var rangeStyle = book.getRangeStyle(x, 0, x, 1);
                    rangeStyle.MergeCells = true;
                    book.setRangeStyle(rangeStyle, x, 0, x, 1);
                }

                var dicNameMappingByCol = new Dictionary<DataGridViewColumn, int>();
                // Excel letter used for each column's defined name, advanced by one per grid
                // column starting at A.
                var columnLetter = 'A';
                var curCol = -1;

                style.FontName = "Open Sans";
                style.FontBold = true;
                style.FontSize = 12 * 15;
                style.PatternFG = Color.Gainsboro.ToArgb();
                foreach (var col in _param.Args.Columns)
                {
                    curCol++;
                    // Each grid column contributes one sheet column in order, and its Name becomes
                    // a defined name on header row 5.
                    book.setColWidth(curCol, col.Width * 35);
                    dicNameMappingByCol.Add(col, curCol);
                    book.setText(dataSetMainStep, curCol, col.HeaderText);
                    book.setDefinedName(col.Name, $"{columnLetter}{dataSetMainStep + 1}");
                    book.setRangeStyle(style, dataSetMainStep, curCol, dataSetMainStep, curCol);
                    columnLetter++;
                }

                // Freezes the rows above the column header row.
                book.freezePanes(dataSetMainStep, 0, 1, 0, false);


                const int wsLinkedStep = 4;
                // Incremented before each write, so the first data row lands at index 5, just
                // under the header at 4.
                var currentLinkedWsStep = wsLinkedStep;
                var liOfChar = new List<string>();

                style.FontName = "Open Sans";
                style.FontBold = false;
                style.FontSize = 200;
                // Only rows of the current supplier are written. Consecutive rows sharing an
                // SSP_ID are merged into one line whose CHA_LIB cell joins their CHA_LIB values.
                // Example: SSP 7 "A", SSP 7 "B", SSP 8 "C" write "A, B" then "C". The grouping
                // relies on equal SSP_IDs being adjacent in the table.
                for (var rowNumber = 0; rowNumber < subcontractingPartWhoAreAssoWS.Count; rowNumber++)
                {
                    if (subcontractingPartWhoAreAssoWS[rowNumber]["SUP_ID"].ToInt32(-1) !=
                        row.SUP_ID.ToInt32(-1)) continue;
                    var subContractingPartId = subcontractingPartWhoAreAssoWS[rowNumber]["SSP_ID"].ToInt32();
                    var linkedWsRow = subcontractingPartLinkedToWs.Select("SSP_ID=" + subContractingPartId);

                    // The first row of a group adds its own label; later rows of the group were
                    // already added by the look-ahead below.
                    if (liOfChar.Count == 0)
                        liOfChar.Add(subcontractingPartWhoAreAssoWS[rowNumber]["CHA_LIB"].ToString()!.Trim());

                    // Look-ahead: when the next row has the same SSP_ID, its label is added and
                    // writing is deferred to that row.
                    if (rowNumber + 1 < subcontractingPartWhoAreAssoWS.Count &&
                        subcontractingPartWhoAreAssoWS[rowNumber]["SSP_ID"].ToInt32() ==
                        subcontractingPartWhoAreAssoWS[rowNumber + 1]["SSP_ID"].ToInt32())
                    {
                        liOfChar.Add(subcontractingPartWhoAreAssoWS[rowNumber + 1]["CHA_LIB"].ToString()!.Trim());
                        continue;
                    }

                    //On écrit la ligne si le SSP_ID En cours et le suivant ne sont pas pareil

                    currentLinkedWsStep++;
                    foreach (var col in _param.Args.Columns)
                    {
                        if (!dicNameMappingByCol.ContainsKey(col)) continue;
                        var strToWrite = "";

                        curCol = dicNameMappingByCol[col];

                        var currentstyle = book.getRangeStyle(currentLinkedWsStep, curCol, currentLinkedWsStep, curCol);
                        currentstyle.FontName = "Open Sans";
                        currentstyle.FontBold = false;
                        currentstyle.FontSize = 200;

                        book.setRangeStyle(currentstyle, currentLinkedWsStep, curCol, currentLinkedWsStep, curCol);
                        
                        // WS_LIA joins the linked root identifiers with " (+)",
                        // WS_ASSOCIATED_WS_ID takes the first linked row's value, OFL_WS_ID stays
                        // blank, and any other column is copied only if the table has a column of
                        // that name.
                        if (col.Name == "CHA_LIB")
                            strToWrite = string.Join(", ", liOfChar);
                        else if (col.Name == nameof(Ws_Row.WS_LIA) && linkedWsRow is {Length: > 0})
                            strToWrite = string.Join(" (+)", linkedWsRow.AsEnumerable().Select(row => row[nameof(Ws_Row.WS_IDENTIFIER_RACINE)].ToString()));
                        else if (col.Name == nameof(Ws_Row.WS_ASSOCIATED_WS_ID) && linkedWsRow is {Length: > 0})
                            strToWrite = linkedWsRow[0][nameof(Ws_Row.WS_ASSOCIATED_WS_ID)].ToString();
                        else if (col.Name != "OFL_WS_ID")
                        {
                            if (subcontractingPartTable.GetTable().Columns.Contains(col.Name))
                                strToWrite = subcontractingPartWhoAreAssoWS[rowNumber][col.Name].ToString();
                        }

                        book.setText(currentLinkedWsStep, curCol, strToWrite);

                        // Background is white for OFL_WS_ID and for an associated-WS cell with a
                        // non-zero linked value, and WhiteSmoke for every other cell.
                        style.PatternFG = Color.White.ToArgb();
                        if (
                            col.Name != "OFL_WS_ID" &&
                            (col.Name != nameof(Ws_Row.WS_ASSOCIATED_WS_ID) || linkedWsRow.Length == 0 ||
                             linkedWsRow[0][nameof(Ws_Row.WS_ASSOCIATED_WS_ID)].ToInt32() == 0)
                        )
                            style.PatternFG = Color.WhiteSmoke.ToArgb();

                        book.setRangeStyle(style, currentLinkedWsStep, curCol, currentLinkedWsStep, curCol);
                    }

                    // Cleared after each written line so the next group starts its label list
                    // empty.
                    liOfChar.Clear();
                }

                book.writeXLSX(path);
            }
        }
        catch
        {
            throw;
        }
    }


    /// <summary>
    /// Values from 1 to 99 are forwarded with an empty message, 100 is reported with
    /// "Finalisation", and 0, negative values or values above 100 are ignored.
    /// </summary>
    private void Worker_ProgressChanged(object? sender, ProgressChangedEventArgs e)
    {
        if (e.Percent > 0 && e.Percent < 100)
        {
            OnProgressChanged(e.Percent, "");
            return;
        }

        if (e.Percent == 100)
            OnProgressChanged(100, "Finalisation");
    }
}
