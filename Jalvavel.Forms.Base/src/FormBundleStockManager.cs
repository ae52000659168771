/*
 * Shows the bundle stocks of the company chosen in the key selector ecCle0 in a grid, and opens a
 * separate modal edit manager for one record at a time. The constructor builds the columns and
 * turns off the standard New and Delete buttons. HandleEvents wires the grid, the context menu and
 * the selector, and UnhandleEvents removes the same six handlers. The grid's New button, a double
 * click, Enter and the context Edit command each set selectedBundleStockId and then call
 * OpenBundleStockEdit. When the modal form closes, the table is reloaded from the database and the
 * edited record is selected again.
 */
namespace Jalvavel.Forms.Base
{
    using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
    using Traduction = ValvoNia.Base.Traduction;
    using System;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ElnoRa.Data;
    using ElnoRa.Graphics;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;
    using NormeLin.Base;
    using Jalvavel.Forms.Base.Properties;
    using NormeLin.Base.Group_ForUsers;
    using Jalvavel.Forms.Data;
    using System.Linq;
    using NormeLin.Base.BundleStock;

    public sealed class FormBundleStockManager : FormStandardManager<FormBundleStock>
    {
        // Fields
        private BundleStock_Table bundleStockTable;
        /// <summary>
        /// Set by each entry point just before OpenBundleStockEdit; -1 asks the edit manager for a
        /// new record, and any other value is the BDS_ID to open.
        /// </summary>
        private int selectedBundleStockId;

        public FormBundleStockManager()
        {
            base.DisableBtnNew = true;
            base.DisableBtnDelete = true;

            // BtnContextEditer_Click reads the id from Cells[0], so BDS_ID must stay the first
            // column; column 2 (BDS_Stock) becomes the search column in LoadBundleStocks.
            base.Form.dgvBundleStock.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("BDS_ID", "BDS", true, Traduction.TradWord("ID")));
            base.Form.dgvBundleStock.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("BDS_CPSM_PartNumber", "BDS", true, Traduction.TradWord("Référence article")));
            base.Form.dgvBundleStock.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("BDS_Stock", "BDS", Traduction.TradWord("Stock"), Param.Unite, 0, true));
            base.Form.dgvBundleStock.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("BDS_BD_Ref", "BDS", true, Traduction.TradWord("Référence bundle")));
            base.Form.dgvBundleStock.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("BDS_CBD_Size", "BDS", Traduction.TradWord("Taille bundle"), Param.Unite, 0, true));

            // The grid uses the menu with this name from contextMenuBar1 as its context menu.
            base.Form.dgvBundleStock.SP_ContextMenuBar = base.Form.contextMenuBar1;
            base.Form.dgvBundleStock.SP_ContextMenuName = "contextMenuBarSiteEdit";

            this.LockStandard = new NormeLin.Base.Lock.LockStandard(Name, "BDS");
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.btnContextEditer.Click += new EventHandler(this.BtnContextEditer_Click);
            base.Form.ecCle0.Enter += new EventHandler(this.EcCle0_Enter);
            base.Form.dgvBundleStock.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.DgvBundleStock_CellFormatting);
            base.Form.dgvBundleStock.CellDoubleClick += new DataGridViewCellEventHandler(this.DgvBundleStock_CellDoubleClick);
            base.Form.dgvBundleStock.ClickBtnNew += new BtnNewClickEventHandler(this.DgvBundleStock_ClickBtnNew);
            base.Form.dgvBundleStock.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.DgvBundleStock_KeyPressEnter);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.btnContextEditer.Click -= new EventHandler(this.BtnContextEditer_Click);
            base.Form.dgvBundleStock.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(this.DgvBundleStock_CellFormatting);
            base.Form.dgvBundleStock.CellDoubleClick -= new DataGridViewCellEventHandler(this.DgvBundleStock_CellDoubleClick);
            base.Form.dgvBundleStock.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(this.DgvBundleStock_KeyPressEnter);
            base.Form.dgvBundleStock.ClickBtnNew -= new BtnNewClickEventHandler(this.DgvBundleStock_ClickBtnNew);
            base.Form.ecCle0.Enter -= new EventHandler(this.EcCle0_Enter);
        }

        protected override void FormVisible()
        {
            base.FormVisible();
            // In consult mode all create, modify and delete rights are cleared;
            // OpenBundleStockEdit copies these same flags to the edit manager, and AfterOpenAndNew
            // uses them for the grid.
            if (this.Verrou == Verrou.Consulter)
            {
                base.Form.dgvBundleStock.AllowUserToAddRows = false;
                base.Form.dgvBundleStock.AllowUserToDeleteRows = false;
                this.bDroitCreation = false;
                this.bDroitModification = false;
                base.Form.dgvBundleStock.AllowUserToChangeEditGrid = false;
                this.bDroitSuppression = false;
            }
        }

        private void LoadBundleStocks()
        {
            // Reloads only when nothing is waiting to be saved, so pending grid edits are not
            // overwritten.
            if (!base.Form.tsBtnSave.Enabled)
            {
                // Binding to the row type first leaves an empty list with the row's schema while
                // the old table is swapped out.
                base.Form.bsBundleStock.DataSource = typeof(BundleStock_Row);

                SpDatabase.Clear();

                // The company id is converted from the selector's current key value.
                this.bundleStockTable = BundleStock_Factory.GetAllDetailledForCompany(Convert.ToInt32(base.Form.ecCle0.ValeurCle));

                SpDatabase.Add(this.bundleStockTable);

                base.Form.bsBundleStock.DataSource = this.bundleStockTable;

                base.Form.dgvBundleStock.SetColumnRecherche(base.Form.dgvBundleStock.Columns[2]);

                base.Form.dgvBundleStock.Focus();
            }
        }

        private void EcCle0_Enter(object d, EventArgs e)
        {
            // The selector's query is set again each time the field is entered.
            base.Form.ecCle0.Requete = Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void OpenBundleStockEdit()
        {
            // AskUserToSave may leave changes unsaved, so the save button is checked again and the
            // edit form opens only once nothing is pending.
            if (base.Form.tsBtnSave.Enabled)
            {
                this.AskUserToSave();
            }
            if (!base.Form.tsBtnSave.Enabled)
            {
                using (FormBundleStockEditManager usercontrol = new FormBundleStockEditManager())
                {
                    usercontrol.bDroitCreation = this.bDroitCreation;
                    usercontrol.bDroitModification = this.bDroitModification;
                    usercontrol.IdCompany = Convert.ToInt32(base.Form.ecCle0.ValeurCle);
                    usercontrol.bDroitSuppression = this.bDroitSuppression;

                    // A new record gets a title prefixed with "Nouveau" and no key; an existing
                    // one passes its id as text, so id 42 is passed as "42".
                    if (this.selectedBundleStockId == -1)
                    {
                        usercontrol.ecCle0_KeySelected(this, new KeySelectedEventArgs("Nouveau " + Traduction.TradWord(this.Titre)));
                    }
                    else
                    {
                        usercontrol.ecCle0_KeySelected(this, new KeySelectedEventArgs(Traduction.TradWord(this.Titre), this.selectedBundleStockId.ToString()));
                    }

                    this.OpenModalManagedForm(usercontrol, false, Traduction.TradWord(this.Titre));
                    // Reloading after the modal closes shows what the edit form saved. The edit
                    // manager's BundleStockId then selects the matching row; if no row matches,
                    // the position stays where the reload left it.
                    this.LoadBundleStocks();

                    BundleStock_Row editedRow = this.bundleStockTable.FirstOrDefault(s => s.BDS_ID.ToInt32(0) == usercontrol.BundleStockId);
                    if (!Equals(editedRow, null))
                    {
                        base.Form.bsBundleStock.Position = base.Form.bsBundleStock.IndexOf(editedRow);
                    }
                }
            }
        }

        private void DgvBundleStock_ClickBtnNew(object d, EventArgs e)
        {
            this.selectedBundleStockId = -1;
            this.OpenBundleStockEdit();
        }

        private void DgvBundleStock_CellDoubleClick(object d, DataGridViewCellEventArgs e)
        {
            // Position is -1 when the list is empty, so nothing opens then.
            if (base.Form.bsBundleStock.Position >= 0)
            {
                BundleStock_Row current = base.Form.bsBundleStock.Current as BundleStock_Row;
                if (!Equals(current, null))
                {
                    this.selectedBundleStockId = current.BDS_ID.ToInt32(0);
                    this.OpenBundleStockEdit();
                }
            }
        }

        private void DgvBundleStock_CellFormatting(object d, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void DgvBundleStock_KeyPressEnter(object d, EventArgs e)
        {
            if (base.Form.dgvBundleStock.CurrentCell != null)
            {
                // Enter reuses the double-click path. That handler reads the binding source's
                // current row, not the cell indexes passed here.
                this.DgvBundleStock_CellDoubleClick(this, new DataGridViewCellEventArgs(base.Form.dgvBundleStock.CurrentCell.ColumnIndex, base.Form.dgvBundleStock.CurrentCell.RowIndex));
            }
        }

        private void BtnContextEditer_Click(object d, EventArgs e)
        {
            // The grid's placeholder new row has no id, so it is skipped.
            if (base.Form.dgvBundleStock.CurrentRow != null && !base.Form.dgvBundleStock.CurrentRow.IsNewRow)
            {
                this.selectedBundleStockId = Convert.ToInt32(base.Form.dgvBundleStock.CurrentRow.Cells[0].Value);
                this.OpenBundleStockEdit();
            }
        }

        protected override void BeforeOpenAndNew()
        {
            base.BeforeOpenAndNew();
        }

        protected override void AfterOpenAndNew()
        {
            this.LoadBundleStocks();

            // Adding and deleting rows in the grid follow the rights, which FormVisible may have
            // cleared.
            base.Form.dgvBundleStock.AllowUserToDeleteRows = this.bDroitSuppression;
            base.Form.dgvBundleStock.AllowUserToAddRows = this.bDroitCreation;

        }

        protected override void Cancel()
        {
            // Only refreshes the displayed values from the bound list, without a schema change;
            // the table is not read again from the database.
            base.Form.bsBundleStock.ResetBindings(false);
        }
    }
}
