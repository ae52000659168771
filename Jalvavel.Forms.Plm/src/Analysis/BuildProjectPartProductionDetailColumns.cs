/*
 * Builds the column layouts of a read-only grid that shows the production detail of parts. Each
 * internal method first clears the grid, then adds text box columns in a fixed order, binding each
 * one to a data property taken from DataConstants and giving most of them a translated French
 * header. Both methods append two phase columns only when Param.bPhase is true. The shipment and
 * subcontracting variant can also append shipping columns after the phase columns. Both methods
 * finish with AddtAllTextBox, which sets row and edit restrictions on the grid itself.
 */
using ElnoRa;
using System.Windows.Forms;

using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using NormeLin.Base;
using ElnoRa.Data;
using NormeLin;
using Jalvavel.Processes;
using Jalvavel.Solrozo.Base;
using ValvoNia.UI;
using Jalvavel.Logic;
using ValvoNia.Single;
using VelviLor;
using Jalvavel.Edition;
using ElnoRa.Graphics;
using TeldaRia;
using ValvoNia.Base;
using Jalvavel.Hmi;
using Jalvavel.Fnc;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Forms.Plm;
using NormeLin.Plm;
using Jalvavel.Processes.Plm;
using ZalneBex.Plm;
using ElnoRa.Data.Alridex;
using ZalneBex.Enums;
using Jalvavel.Pni;
using Jalvavel.Forms.Plm.Analysis;

using Jalvavel.Forms.Plm.Plan;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Holds no state, and every call works only on the grid passed in, so one grid can be rebuilt
    /// at any time with either layout.
    /// </summary>
    internal static class BuildProjectPartProductionDetailColumns
    {
        #region Méthodes internes

        /// <summary>
        /// Without phase columns this layout has 9 columns: family, section code and name,
        /// production post code and name, assembly part code, assembly family code, and assembly
        /// post code and name. When Param.bPhase is true it has 11.
        /// </summary>
        internal static void PartProductionDetail(SP_DataGridView dgv)
        {
            // Clearing the grid first means a second call rebuilds the layout instead of adding a
            // second copy of every column after the first set.
            dgv.ClearColumns();
            DataGridViewColumn c;

            c = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.FamilyPartCode, DataConstants.FamilyPartCodeProperty, true);
            dgv.Columns.Add(c);

            DataGridViewColumn c1;
            c1 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.WorkstationCellCode, DataConstants.WorkstationCellCodeProperty, true);
            // MinimumWidth is in pixels, so the user cannot shrink this column below 170.
            c1.MinimumWidth = 170;
            dgv.Columns.Add(c1);

            DataGridViewColumn c2;
            // The empty arguments are replaced at once: the bound property and the column Name
            // both get the same constant, so code can look the column up by that constant, and the
            // header is the translated French label.
            c2 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c2.DataPropertyName = DataConstants.WorkstationCellName;
            c2.Name = DataConstants.WorkstationCellName;
            c2.HeaderText = Traduction.TradWord("Désignation section de production");
            dgv.Columns.Add(c2);

            DataGridViewColumn c3;
            c3 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c3.DataPropertyName = DataConstants.PlaceCode;
            c3.Name = DataConstants.PlaceCode;
            c3.HeaderText = Traduction.TradWord("Code poste de production");
            dgv.Columns.Add(c3);

            DataGridViewColumn c4;
            c4 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c4.DataPropertyName = DataConstants.WorkshopName;
            c4.Name = DataConstants.WorkshopName;
            c4.HeaderText = Traduction.TradWord("Désignation poste de production");
            dgv.Columns.Add(c4);

            DataGridViewColumn c9;
            c9 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c9.DataPropertyName = DataConstants.AssemblyPartCode;
            c9.Name = DataConstants.AssemblyPartCode;
            c9.HeaderText = Traduction.TradWord("Code pièce Assemblage");
            dgv.Columns.Add(c9);

            DataGridViewColumn c10;
            c10 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c10.DataPropertyName = DataConstants.FamilyPartCode;
            c10.Name = DataConstants.FamilyPartCode;
            c10.HeaderText = Traduction.TradWord("Code famille assemblage");
            dgv.Columns.Add(c10);

            DataGridViewColumn c11;
            c11 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c11.DataPropertyName = DataConstants.PlaceCodeProperty;
            c11.Name = DataConstants.PlaceCodeProperty;
            c11.HeaderText = Traduction.TradWord("Code poste de montage");
            dgv.Columns.Add(c11);

            DataGridViewColumn c12;
            c12 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c12.DataPropertyName = DataConstants.WorkshopNameProperty;
            c12.Name = DataConstants.WorkshopNameProperty;
            c12.HeaderText = Traduction.TradWord("Désignation poste de montage");
            dgv.Columns.Add(c12);

            // The part code and From columns always come after all the fixed columns, and each has
            // a 200 pixel minimum width.
            if (Param.bPhase) {
                DataGridViewColumn c15, c16;
                c15 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.PartCode.n, DataConstants.PartCode.p, true);
                c15.MinimumWidth = 200;
                dgv.Columns.Add(c15);

                c16 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.From.n, DataConstants.From.p, true);
                c16.MinimumWidth = 200;
                dgv.Columns.Add(c16);
            }

            // This call comes after the columns are added because it only changes settings on the
            // grid, not on any column.
            AddtAllTextBox(dgv);
        }

        /// <summary>
        /// Differs from PartProductionDetail in three ways: a provider column follows the
        /// production post code, the production post name column is left out, and an assembly
        /// seconds-per-part column is added. Example: with bPhase false and shipping false there
        /// are 10 columns. With both true there are 10 + 2 phase + 6 shipping = 18.
        /// </summary>
        internal static void ShipmentSubcontractingPartProductionDetail(SP_DataGridView dgv, bool shipping)
        {
            dgv.ClearColumns();

            DataGridViewColumn c;

            c = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.FamilyPartCode, DataConstants.FamilyPartCodeProperty, true);
            dgv.Columns.Add(c);

            DataGridViewColumn c1;
            c1 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.WorkstationCellCode, DataConstants.WorkstationCellCodeProperty, true);
            c1.MinimumWidth = 170;
            dgv.Columns.Add(c1);

            DataGridViewColumn c2;
            c2 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c2.DataPropertyName = DataConstants.WorkstationCellName;
            c2.Name = DataConstants.WorkstationCellName;
            c2.HeaderText = Traduction.TradWord("Désignation section de production");
            dgv.Columns.Add(c2);

            DataGridViewColumn c3;
            c3 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c3.DataPropertyName = DataConstants.PlaceCode;
            c3.Name = DataConstants.PlaceCode;
            c3.HeaderText = Traduction.TradWord("Code poste de production");
            dgv.Columns.Add(c3);

            DataGridViewColumn c14;
            // The bound property here is a literal string, not a DataConstants entry, so renaming
            // the data field means changing this text too.
            c14 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.Provider, "ST_NamProvider", true);
            c14.MinimumWidth = 170;
            dgv.Columns.Add(c14);

            DataGridViewColumn c9;
            c9 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c9.DataPropertyName = DataConstants.AssemblyPartCode;
            c9.Name = DataConstants.AssemblyPartCode;
            c9.HeaderText = Traduction.TradWord("Code pièce Assemblage");
            dgv.Columns.Add(c9);

            DataGridViewColumn c10;
            c10 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c10.DataPropertyName = DataConstants.FamilyPartCode;
            c10.Name = DataConstants.FamilyPartCode;
            c10.HeaderText = Traduction.TradWord("Code famille assemblage");
            dgv.Columns.Add(c10);

            DataGridViewColumn c11;
            c11 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c11.DataPropertyName = DataConstants.PlaceCodeProperty;
            c11.Name = DataConstants.PlaceCodeProperty;
            c11.HeaderText = Traduction.TradWord("Code poste de montage");
            dgv.Columns.Add(c11);

            DataGridViewColumn c12;
            c12 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c12.DataPropertyName = DataConstants.WorkshopNameProperty;
            c12.Name = DataConstants.WorkshopNameProperty;
            c12.HeaderText = Traduction.TradWord("Désignation poste de montage");
            dgv.Columns.Add(c12);

            DataGridViewColumn c13;
            c13 = SP_DataGridViewColumn.AddTextBoxColumn("", "", true);
            c13.DataPropertyName = DataConstants.AssemblySecondsPerPart;
            c13.Name = DataConstants.AssemblySecondsPerPart;
            c13.HeaderText = Traduction.TradWord("Temps montage (en sec/pièce)");
            // This assembly time column ends the fixed block, so the phase and shipping columns
            // are placed after it.
            dgv.Columns.Add(c13);

            if (Param.bPhase) {
                DataGridViewColumn c17, c18;
                c17 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.PartCode.n, DataConstants.PartCode.p, true);
                c17.MinimumWidth = 200;
                dgv.Columns.Add(c17);

                c18 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.From.n, DataConstants.From.p, true);
                c18.MinimumWidth = 200;
                dgv.Columns.Add(c18);
            }

            // The six shipping columns are added in this order: assembly time, a ready image,
            // assembly status, shipment number, a finished image, and shipment time.
            if (shipping) {
                DataGridViewTextBoxColumn c20;
                // The result is stored as a DataGridViewTextBoxColumn, so AddTextBoxColumn must
                // return that type. The header given at creation is overwritten just below.
                c20 = SP_DataGridViewColumn.AddTextBoxColumn("ST_AssemblyTimeStampFromProvider", "D", true);
                c20.HeaderText = Traduction.TradWord("Temps montage");
                dgv.Columns.Add(c20);

                SP_ImageColumn imgc;
                // Both image columns use the same DataConstants.Panel.n argument and the same
                // Panel type, so only their translated headers tell them apart.
                imgc = SP_DataGridViewColumn.AddImageColumn(DataConstants.Panel.n, SP_ImageColumnType.Panel, true, Traduction.TradWord("Montage prêt"));
                dgv.Columns.Add(imgc);

                DataGridViewTextBoxColumn c19, c21, c24;
                // The bound property is set explicitly to the same literal as the second argument,
                // so the column shows that field whatever the factory does with the argument.
                c19 = SP_DataGridViewColumn.AddTextBoxColumn("ST_AssemblyStatusNam", "ST_AssemblyTimeStamp", true);
                c19.DataPropertyName = "ST_AssemblyTimeStamp";
                dgv.Columns.Add(c19);

                c21 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.ShipmentIdCode.n, DataConstants.ShipmentIdCode.p, true);
                // The embedded newline splits the header over two lines.
                c21.HeaderText = Traduction.TradWord("Bon de \n transport n°");
                dgv.Columns.Add(c21);

                SP_ImageColumn imgc2;
                imgc2 = SP_DataGridViewColumn.AddImageColumn(DataConstants.Panel.n, SP_ImageColumnType.Panel, true, Traduction.TradWord("Montage terminé"));
                dgv.Columns.Add(imgc2);

                c24 = SP_DataGridViewColumn.AddTextBoxColumn(DataConstants.ShipmentTimeStamp, DataConstants.ShipmentTimeStampProperty, true);
                // As with the status column, DataPropertyName is set explicitly after creation.
                c24.DataPropertyName = DataConstants.ShipmentTimeStampProperty;
                dgv.Columns.Add(c24);
            }
            // Runs whether shipping is true or false, so both layouts end up with the same grid
            // restrictions.
            AddtAllTextBox(dgv);
        }

        /// <summary>
        /// Adds no columns: it blocks adding, deleting and resizing rows, and it replaces the
        /// grid's Function with the one returned by Function.ReadOnlyFunction().
        /// </summary>
        private static void AddtAllTextBox(SP_DataGridView dataGridView)
        {
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Function = Function.ReadOnlyFunction();
        }

        #endregion
    }
}
