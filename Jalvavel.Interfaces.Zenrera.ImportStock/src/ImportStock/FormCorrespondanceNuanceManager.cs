/*
 * Runs the matching form. The constructor stores the material table and the full entry list.
 * Initialize adds a read-only name column and a search column, and HandleEvents then subscribes to
 * that search column, so Initialize must run first. OnLoaded binds the grid to one entry per
 * MatId. When the user picks a material, the handler stores that material's name on the row.
 * Accept copies each row's name to every entry with the same MatId.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using Jalvavel.Forms.Data.Link;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.ImportStock
{
    public sealed class FormCorrespondanceNuanceManager : FormBaseOptionsManager<FormCorrespondanceNuance>
    {
        DbSearchTextBoxColumn dbstbColumnProfil;
        internal Material_Table materialTable;

        internal List<PrfMatLen> origAndEquivProfileList;

        public FormCorrespondanceNuanceManager(Material_Table materialTable, List<PrfMatLen> origAndEquivProfileList) : base(false)
        {
            this.materialTable = materialTable;

            this.origAndEquivProfileList = origAndEquivProfileList;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Shows CorMat. It is read-only because the ValueChanged handler fills it from the
            // search column.
            DataGridViewTextBoxColumn dgvColumns = new DataGridViewTextBoxColumn();

            dgvColumns.DataPropertyName = nameof(PrfMatLen.CorMat);
            dgvColumns.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(nameof(PrfMatLen), nameof(PrfMatLen.CorMat)));
            dgvColumns.Width = 200;
            dgvColumns.ReadOnly = true;

            Form.dgvChoix.Columns.Add(dgvColumns);

            dbstbColumnProfil = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(nameof(DIPS_PureMechanicalPart.Group),
                nameof(DIPS_PureMechanicalPart.Index), nameof(DIPS_PureMechanicalPart.Description), nameof(DIPS_PureMechanicalPart.SER_SERVICE), materialTable);
            // The search column edits CorMatId, which is the value the ValueChanged handler looks
            // up in materialTable.
            dbstbColumnProfil.DataPropertyName = nameof(PrfMatLen.CorMatId);

            dbstbColumnProfil.HeaderText =
                Traduction.TradWord("Autre nom");
            dbstbColumnProfil.Width = 200;
            dbstbColumnProfil.ForceSearchButton = true;

            Form.dgvChoix.Columns.Add(dbstbColumnProfil);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The first entry of each MatId group becomes the row that gets edited. For example,
            // MatIds 5, 5, 7 give two rows: the first 5-entry and the 7-entry.
            List<PrfMatLen> distBradavan = origAndEquivProfileList.GroupBy(test=>test.MatId).Select(grp=>grp.First()).ToList();
            // Link data to dataGridView
            Form.dgvChoix.DataSource = Form.bsPrfMat;
            // set Datasource
            Form.bsPrfMat.DataSource = distBradavan;
        }

        protected override void Accept()
        {
            base.Accept();

            // The cast expects the List<PrfMatLen> bound in OnLoaded. Entries that were not shown
            // in the grid get their CorMat from the row with the same MatId.
            foreach (PrfMatLen src in origAndEquivProfileList)
            {
                foreach (PrfMatLen dest in Form.bsPrfMat.DataSource as List<PrfMatLen>)
                {
                    if (dest.MatId == src.MatId)
                    {
                        src.CorMat = dest.CorMat;
                        // MatId is unique in the bound list, so the first match is the only one.
                        break;
                    }
                }
            }
        }

        #region Methode

        protected override void HandleEvents()
        {
            base.HandleEvents();

            dbstbColumnProfil.ValueChanged += new EventHandler(DbstbColumnProfil_ValueChanged);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            dbstbColumnProfil.ValueChanged -= new EventHandler(DbstbColumnProfil_ValueChanged);
        }

        private void DbstbColumnProfil_ValueChanged(object sender, EventArgs e)
        {
            if (Form.dgvChoix.CurrentRow.DataBoundItem != null)
            {
                if (Form.dgvChoix.CurrentRow.DataBoundItem is PrfMatLen)
                {
                    PrfMatLen prfMatLen = Form.dgvChoix.CurrentRow.DataBoundItem as PrfMatLen;
                    // Finds the table row whose MAT_ID equals the chosen CorMatId and stores its
                    // MAT_NAM. If no row matches, FirstOrDefault sets CorMat to null.
                    prfMatLen.CorMat = materialTable.Where(row => row.MAT_ID.ToInt32() == Form.dgvChoix.CurrentRow.Cells[nameof(PrfMatLen.CorMatId)].Value.ToInt32()).Select(r => r.MAT_NAM.ToString()).FirstOrDefault();
                }
            }
        }

        #endregion Methode
    }
}
