/*
 * Configures an SP_DataGridView with a fixed column layout for one of five views: projects,
 * contracts, bundle tracking, bundle tracking items or tooling. Each method turns off adding,
 * deleting and resizing rows, appends its columns in a set order, and all but the items view mark
 * one column as the search column through SetColumnRecherche. Columns are only appended here and
 * none are removed, so the layout depends on what the grid already holds when a method is called.
 */
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Analysis;

internal static class BuildBundleTrackingColumns
{
    public const string NextWorkstationColumnName = "colNextWs";

    internal static void Project(SP_DataGridView dgv)
    {
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        // In debug-tech mode an extra leading column is inserted, so every later column sits one
        // index further right; code reading these columns by position must allow for both layouts.
        if (Variables.IsModeDebugTech)
        {
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colNumber", "btnBareCodePrintPkg", true, true, true));
        }
        var addTextBoxColumn = SP_DataGridViewColumn.AddTextBoxColumn("colProject", "btnBareCodePrintPkg", true, true, true);
        dgv.Columns.Add(addTextBoxColumn);
        // The total count is a read-only integer column bound to the Nb_Bundle_Todo property, with
        // a minimum value of zero.
        var integerInputColumn = new IntegerInputColumn();
        integerInputColumn.MinValue = 0;
        integerInputColumn.DataPropertyName = "Nb_Bundle_Todo";
        integerInputColumn.HeaderText = Traduction.TradWord("Nombre de package total");
        integerInputColumn.ReadOnly = true;
        dgv.Columns.Add(integerInputColumn);
        // The search column is the project column built above, not the debug-only column,
        // whichever mode is active.
        dgv.SetColumnRecherche(addTextBoxColumn);
    }

    internal static void Contract(SP_DataGridView dgv)
    {
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        // Same shape as Project: an optional debug column, a contract column, and a read-only
        // total bound to Nb_Bundle_Todo, here with a different translated header.
        if (Variables.IsModeDebugTech)
        {
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colContractNum", "btnBareCodePrintPkg", true, true, true));
        }
        var addTextBoxColumn = SP_DataGridViewColumn.AddTextBoxColumn("colContractNumber", "btnBareCodePrintPkg", true, true, true);
        dgv.Columns.Add(addTextBoxColumn);
        var integerInputColumn = new IntegerInputColumn();
        integerInputColumn.MinValue = 0;
        integerInputColumn.DataPropertyName = "Nb_Bundle_Todo";
        integerInputColumn.HeaderText = Traduction.TradWord("Nombre de lisses total");
        integerInputColumn.ReadOnly = true;
        dgv.Columns.Add(integerInputColumn);
        dgv.SetColumnRecherche(addTextBoxColumn);
    }

    internal static void BundleTracking(SP_DataGridView dgv)
    {
        // The notes column is given a minimum width of 250 and is also used as the grid's search
        // column.
        var normeLinGridViewColumn = SP_DataGridViewColumn.AddTextBoxColumn("colBundleNote", "BundleNote", true);
        normeLinGridViewColumn.HeaderText = Traduction.TradWord("Notes de chantiers");
        normeLinGridViewColumn.MinimumWidth = 250;
        dgv.Columns.Add(normeLinGridViewColumn);
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        // Both CanEditGrid and EditGrid are set to false, so this view is configured as
        // display-only.
        dgv.CanEditGrid = false;
        dgv.EditGrid = false;
        dgv.SetColumnRecherche(normeLinGridViewColumn);
    }

    internal static void BundleTrackingItems(SP_DataGridView dgv)
    {
        // Eleven columns are appended in this order, and their display order follows the order of
        // the Add calls.
        var dataGridViewColumn = SP_DataGridViewColumn.AddTextBoxColumn("colGammeItemMethodStandard", "col");
        dgv.Columns.Add(dataGridViewColumn);
        var dataGridViewColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("colItemName", "colItemName");
        dgv.Columns.Add(dataGridViewColumn2);
        var addTextBoxColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("colArtQtyToDoneWithPkg", "colGammeItemStdStock");
        dgv.Columns.Add(addTextBoxColumn2);
        var dataGridViewColumn6 = SP_DataGridViewColumn.AddTextBoxColumn("colArtQtyToDoneWoPkg", "colItemLotNum");
        dgv.Columns.Add(dataGridViewColumn6);
        var addTextBoxColumn3 = SP_DataGridViewColumn.AddTextBoxColumn("colMOStandardToWork", "colMOStandardToWork");
        dgv.Columns.Add(addTextBoxColumn3);
        var dataGridViewColumn5 = SP_DataGridViewColumn.AddTextBoxColumn("colArtQtyScrap", "Rebut");
        dgv.Columns.Add(dataGridViewColumn5);
        // The Standard and Substandard quantities use measurement columns with the unit from
        // Param.Unite and the default MeasurementType, unlike the plain text columns around them.
        var dataGridViewColumn3 = SP_DataGridViewColumn.AddTextBoxMesureColumn("colArtQtyStandard", Traduction.TradWord("Standard"), Param.Unite, default(MeasurementType), true);
        dgv.Columns.Add(dataGridViewColumn3);
        var dataGridViewColumn4 = SP_DataGridViewColumn.AddTextBoxMesureColumn("colArtQtySubStandard", Traduction.TradWord("Substandard"), Param.Unite, default(MeasurementType), true);
        dgv.Columns.Add(dataGridViewColumn4);
        var dataGridViewColumn7 = SP_DataGridViewColumn.AddTextBoxColumn("colArtQtyDone", "colArtQtyDone", true, true, false);
        dgv.Columns.Add(dataGridViewColumn7);
        var addTextBoxColumn = SP_DataGridViewColumn.AddTextBoxColumn("colJobNum", "Cmd", true, Traduction.TradWord("col"));
        dgv.Columns.Add(addTextBoxColumn);
        var addTextBoxColumn4 = SP_DataGridViewColumn.AddTextBoxColumn("colBundleNum", "Package", true, Traduction.TradWord("Package"));
        dgv.Columns.Add(addTextBoxColumn4);
        // No search column is set for this view, unlike the other four methods.
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        dgv.CanEditGrid = false;
        dgv.EditGrid = false;
    }

    internal static void Tooling(SP_DataGridView dgv)
    {
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        // Tooling uses a single column, which is also made the search column.
        var addTextBoxColumn = SP_DataGridViewColumn.AddTextBoxColumn("colToolName2", "colCodeClient", true, true, true);
        dgv.Columns.Add(addTextBoxColumn);
        dgv.SetColumnRecherche(addTextBoxColumn);
    }
}
