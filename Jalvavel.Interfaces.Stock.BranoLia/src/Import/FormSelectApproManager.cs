/*
 * Manages a modal dialog that lists supply rows from a DataTable with checkboxes and returns the
 * chosen ones. The constructor sizes the form for contract or non-contract mode, Load fills one
 * list item per table row, and the OK handler collects the checked rows' PEND_CMDFOU_ID values
 * into BradavanSelect before closing. The caller reads BradavanSelect and OnlyAppro after the
 * dialog returns OK.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvavel.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Classe de gestion des événements et de l'affichage de la fiche des approvisionnement.
    /// </summary>
    public class FormSelectApproManager : FormManager<FormSelectAppro> //Le manager de la fiche du choix des approvisionnements
    {
        private DataTable dtApproToSelect;
        private bool approContract;
        /// <summary>
        /// Only rewritten by the OK handler, so after Cancel it keeps whatever the last OK left in
        /// it.
        /// </summary>
        private List<int> _bradavanSelect = new List<int>();

        public List<int> BradavanSelect
        {
            get { return _bradavanSelect; }
        }

        /// <summary>
        /// Read live from the checkbox, so it reflects the state when the caller queries it.
        /// </summary>
        public bool OnlyAppro {
            get { return form.chbOnly.Checked;  } }

        public FormSelectApproManager(DataTable dtAppro, bool approContract)
            : base()
        {
            dtApproToSelect = dtAppro;
            this.approContract = approContract;

            // Column 3 holds Map_Info, which is only filled in contract mode; a width of 0 hides
            // it and the narrower form drops the freed space.
            if (approContract)
            {
                form.splvNestingAppro.ListView.Columns[3].Width = 250;
                form.Width = 700;
            }
            else
            {
                form.splvNestingAppro.ListView.Columns[3].Width = 0;
                form.Width = 483;
            }
        }

        protected override void HandleEvents()//Gestion des événements sur la fiche
        {
            base.HandleEvents();

            form.btnOK.Click += BtnOKClick;
            form.btnCancel.Click += BtnCancelClick;
        }

        protected override void UnhandleEvents()//Efface les événements lors de la fermeture de la fiche
        {
            base.UnhandleEvents();

            form.btnOK.Click -= BtnOKClick;
            form.btnCancel.Click -= BtnCancelClick;
        }

        public override void Load()//Initialise la fiche des approvisionnements
        {
            base.Load();
            for (int i = 0; i < dtApproToSelect.Rows.Count; i++)
            {
                ListViewItem ItemList;

                if(approContract)
                {
                    // The first cell is left empty so the row shows only its checkbox there; the
                    // id lands in subitem 1.
                    ItemList = new ListViewItem(new string[] { "", dtApproToSelect.Rows[i]["PEND_CMDFOU_ID"].ToString(), dtApproToSelect.Rows[i]["Dam_Code"].ToString(), dtApproToSelect.Rows[i]["Map_Info"].ToString() });
                }
                else
                {
                    ItemList = new ListViewItem(new string[] { "", dtApproToSelect.Rows[i]["PEND_CMDFOU_ID"].ToString(), dtApproToSelect.Rows[i]["DAM_CODE"].ToString() });
                }

                // Naming subitem 1 lets the OK handler fetch the id by key instead of by index.
                ItemList.SubItems[1].Name = "PEND_CMDFOU_ID";
                form.splvNestingAppro.ListView.Items.Add(ItemList);
            }
        }

        private void BtnOKClick(object s, EventArgs e)//Récupère les approvisionnements de la list pour retourner le choix lié
        {
            // Cleared first so that pressing OK again after the warning does not add the same ids
            // twice.
            _bradavanSelect.Clear();

            for (int i = 0; i < form.splvNestingAppro.ListView.Items.Count; i++)
            {
                if(form.splvNestingAppro.ListView.Items[i].Checked)
                {
                    _bradavanSelect.Add(form.splvNestingAppro.ListView.Items[i].SubItems["PEND_CMDFOU_ID"].Text.ToInt32());
                }
            }

            // With nothing checked and the only-checkbox ticked, the warning shows and
            // DialogResult stays unset, so the dialog remains open. With nothing checked and it
            // unticked, OK closes with an empty list.
            if(_bradavanSelect.Count == 0 && form.chbOnly.Checked)
            {
                MessageBox.Show(Traduction.TradWord("Attention, après validation, aucun changement ne sera effectué car aucune nappe n'a été séléctionnée !"), "", SP_Message_Image.Warning);
                return;
            }

            // Setting DialogResult closes the modal dialog; BradavanSelect and OnlyAppro are read by
            // the caller afterwards.
            Form.DialogResult = DialogResult.OK;
        }

        private void BtnCancelClick(object s, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }
    }
}
