/*
 * Handles the workstation manager form's events. It builds the lookup query for the workstation
 * key field and checks the typed id. It moves toolings between the available list (lvTooling) and
 * the assigned list (lvWorkstationTooling) through buttons, keys and drag and drop. It also edits
 * each assigned tooling's parameter workbook, which is stored as bytes on its ToolingLink. The two
 * lists share m_currentWorkstation's tooling links as their source of truth. Each ListViewItem
 * keeps its Tooling_Row in Tag and the tooling name in Name, so that ContainsKey lookups and moves
 * between lists find the same item.
 */
using Jalvavel.Forms.Plm.Xls;
using Jalvavel.Forms.Plm.Analysis;
using WorkstationType = ValvoNia.Base.WorkstationType;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region Events
        /// <summary>
        /// Sets the lookup query of ecCle1 from the company key in ecCle0 and the current mode.
        /// Stock, Site and Departement each filter by their workstation type, while Undefined lists
        /// every workstation of the company. Any other mode value leaves the previous query in
        /// place.
        /// </summary>
        private void cleWorkstationId_MakeQuery(object sender, EventArgs e)
        {
            switch (m_formMode)
            {
                case FormWorkstationMode.Stock:
                    Form.ecCle1.Requete = Ws_Factory.RequeteWsTypeForCompany(Convert.ToInt32(Form.ecCle0.ValeurCleInt), WorkstationType.WsType.Stock);
                    break;
                case FormWorkstationMode.Site:
                    Form.ecCle1.Requete = Ws_Factory.RequeteWsTypeForCompany(Convert.ToInt32(Form.ecCle0.ValeurCleInt), WorkstationType.WsType.Site);
                    break;
                case FormWorkstationMode.Departement:
                    Form.ecCle1.Requete = Ws_Factory.RequeteWsTypeForCompany(Convert.ToInt32(Form.ecCle0.ValeurCleInt), WorkstationType.WsType.Department);
                    break;
                case FormWorkstationMode.Undefined:
                    Form.ecCle1.Requete = Ws_Factory.RequeteWsForCompany(Convert.ToInt32(Form.ecCle0.ValeurCleInt));
                    break;
            }
        }

        private void cleWorkstationId_Validating(object sender, CancelEventArgs e)
        {
            string sError = null;

            // The factory reports through its out parameter why the id is rejected. Setting
            // e.Cancel keeps focus in the field until a valid id is entered.
            e.Cancel = !Ws_Factory.ExisteWorkstationForCompany(Form.ecCle0.ValeurCleInt.ToInt32(-1), Form.ecCle1.Text.Trim(), out sError);

            if (e.Cancel)
            {
                // The factory's error text is passed through the translation lookup before it is
                // shown.
                ElnoRa.Data.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(sError), "", Core.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
            }
        }

        private void tsbAnnuler_Click(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                // Saving is offered first, while the cancel button is still enabled because edits
                // are pending.
                ForceUserToSave();
            }

            // The enabled state is read again after ForceUserToSave, so the import runs only once
            // pending edits are gone. If the user keeps unsaved changes, nothing is imported.
            if (!Form.tsBtnCancel.Enabled)
            {
                // Rensaren and XBlade CNC machines are read over the network, so they need an IP
                // address. Other machines import alarm translations from files the user selects.
                if (m_currentWorkstation.IsRensarenOrXBladeCnc)
                {
                    if (string.IsNullOrEmpty(Form.ipAddressInput.Value))
                    {
                        ElnoRa.Data.MessageBox.Show(Core.Base.Traduction.TradWord("Workstation's ip adress is empty."), Core.Base.Traduction.TradWord("Error"), Core.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
                    }
                    else
                    {
                        using (FormTradAlrImportRensarenManager formTradAlrImportRensarenManager = new FormTradAlrImportRensarenManager(Form.ipAddressInput.Value))
                        {
                            // The import dialog is shown only when Load leaves at least one
                            // machine culture selected. With none, the method ends silently.
                            formTradAlrImportRensarenManager.Load();

                            if (formTradAlrImportRensarenManager.SelectedMachineCulture.Count > 0)
                            {
                                if (formTradAlrImportRensarenManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // The synchronisation receives the same IP address and the
                                    // cultures chosen in the dialog.
                                    cmdSynchroDirectly_Click(Form.ipAddressInput.Value, formTradAlrImportRensarenManager.SelectedMachineCulture);
                                }
                            }
                        }
                    }

                }
                else
                {
                    using (FormTradAlrImportManager formTradAlrImportManager = new FormTradAlrImportManager())
                    {
                        formTradAlrImportManager.Load();

                        // Files are imported only on OK and when the selection is neither null nor
                        // empty.
                        if (formTradAlrImportManager.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            if (formTradAlrImportManager.SelectedFiles != null)
                            {
                                if (formTradAlrImportManager.SelectedFiles.Length > 0)
                                {
                                    ImportParameters(formTradAlrImportManager.SelectedFiles);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        private void dbecbMachine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A machine counts as a robot only when its enum value is 0. With no value,
            // GetValueOrDefault yields -1, so the item is not a robot.
            bool bIsRobot = Form.dbecbMachine.EnumValue.GetValueOrDefault(-1) == 0;

            // Hidden buttons are skipped, so their enabled state is left unchanged.
            if (Form.btnGetRobotFiles.Visible)
            {
                Form.btnGetRobotFiles.Enabled = bIsRobot;
            }

            if (Form.btnGetPlateFiles.Visible)
            {
                // The plate files button needs three things at once: modification rights, the
                // TTSTimer authorisation and a robot machine.
                Form.btnGetPlateFiles.Enabled = m_getAllFunction.bModification && VelviLor.Manager.HaveAutorisation(Features.TTSTimer) && bIsRobot;
            }
        }

        private void buttonX4_Click(object sender, EventArgs e)
        {
            // The loop runs backwards because removing an item from lvTooling also drops it from
            // SelectedItems. With three selected items it visits indices 2, 1 and 0, and each
            // index stays valid after the one above it is gone.
            for (int i = Form.lvTooling.SelectedItems.Count - 1; i >= 0; i--)
            {
                System.Windows.Forms.ListViewItem selectedItem = Form.lvTooling.SelectedItems[i];

                // Names already in the assigned list are skipped, so a tooling is never shown
                // there twice.
                if (!Form.lvWorkstationTooling.Items.ContainsKey(selectedItem.Name))
                {
                    Tooling_Row tooling = (Tooling_Row)selectedItem.Tag;

                    if (tooling != null)
                    {
                        // The item moves only when the workstation accepts the tooling. If
                        // AddTooling returns false, the item stays in the available list.
                        if (m_currentWorkstation.AddTooling(tooling))
                        {
                            // The item must leave lvTooling before it is added to the other list,
                            // because a ListViewItem can belong to only one ListView at a time.
                            Form.lvTooling.Items.Remove(selectedItem);
                            Form.lvWorkstationTooling.Items.Add(selectedItem);
                        }
                    }
                }
            }
        }

        private void buttonX5_Click(object sender, EventArgs e)
        {
            FormWorkstationManager_ToolingDelete();
        }

        /// <summary>
        /// Clears the stored parameter workbook of each selected assigned tooling and removes its
        /// icon. An exception on one item is shown, and the loop goes on with the next item.
        /// </summary>
        private void buttonXClearXLSX_Click(object sender, EventArgs e)
        {
            foreach (System.Windows.Forms.ListViewItem listViewItem in Form.lvWorkstationTooling.SelectedItems)
            {
                try
                {
                    Tooling_Row oRow = listViewItem.Tag as Tooling_Row;

                    if (oRow != null)
                    {
                        NormeLin.Plm.WorkstationView.ToolingLink oLink = m_currentWorkstation.ToolingLinkCollection[oRow];

                        if (oLink != null)
                        {
                            // Only the link's byte value is reset. The tooling stays assigned to
                            // the workstation.
                            oLink.WS_TOL_PRM = null;

                            listViewItem.ImageIndex = -1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }

        private void buttonXSetOpenXLSX_Click(object sender, EventArgs e)
        {
            // The workbook opens only when exactly one item is selected. Zero or several selected
            // items do nothing.
            if (Form.lvWorkstationTooling.SelectedItems.Count == 1)
            {
                System.Windows.Forms.ListViewItem listViewItem = Form.lvWorkstationTooling.SelectedItems[0];

                openToolingParameters(listViewItem);
            }
        }

        /// <summary>
        /// Rebuilds both lists from m_workstationTable.ToolingTable. A tooling goes to the assigned
        /// list when the current workstation has a link for it, and to the available list
        /// otherwise. When the table is null, the lists are left as they are and are not cleared.
        /// </summary>
        private void fillToolingLists()
        {
            if (m_workstationTable != null)
            {
                Form.lvWorkstationTooling.Items.Clear();
                Form.lvTooling.Items.Clear();

                foreach (Tooling_Row tooling in m_workstationTable.ToolingTable)
                {
                    System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(tooling.TOL_NAM.ToString());

                    // Name is set to the tooling name so that ContainsKey in the add and remove
                    // paths can find the item.
                    listViewItem.Name = tooling.TOL_NAM.ToString();
                    listViewItem.Tag = tooling;

                    NormeLin.Plm.WorkstationView.ToolingLink oLink = m_currentWorkstation.ToolingLinkCollection[tooling];

                    if (oLink != null)
                    {
                        // Icon 0 marks a tooling whose BOO_PRM text is anything other than "No".
                        if (oLink.BOO_PRM.ToString() != "No")
                        {
                            listViewItem.ImageIndex = 0;
                        }
                        else
                        {
                            listViewItem.ImageIndex = -1;
                        }

                        Form.lvWorkstationTooling.Items.Add(listViewItem);
                    }
                    else
                    {
                        listViewItem.ImageIndex = -1;

                        Form.lvTooling.Items.Add(listViewItem);
                    }
                }
            }
        }

        private void lvTooling_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The drag payload is the source list's Name string. Each drop target compares it with
            // the other list's name, so only drags between the two lists are accepted.
            Form.lvTooling.DoDragDrop(Form.lvTooling.Name, DragDropEffects.All);
        }

        private void lvTooling_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                // A drop from the assigned list onto the available list unassigns the selected
                // toolings.
                if (e.Data.GetData(typeof(string)).ToString() == Form.lvWorkstationTooling.Name)
                {
                    buttonX5_Click(sender, new EventArgs());
                }
            }
        }

        private void lvTooling_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                if (e.Data.GetData(typeof(string)).ToString() == Form.lvWorkstationTooling.Name)
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }

        private void lvTooling_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                // The Insert key assigns the selected available toolings, just like the add
                // button.
                buttonX4_Click(sender, new EventArgs());
            }
        }

        private void lvWorkstationTooling_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                if (e.Data.GetData(typeof(string)).ToString() == Form.lvTooling.Name)
                {
                    e.Effect = DragDropEffects.All;
                }
            }
        }

        private void lvWorkstationTooling_ItemDrag(object sender, ItemDragEventArgs e)
        {
            Form.lvWorkstationTooling.DoDragDrop(Form.lvWorkstationTooling.Name, DragDropEffects.All);
        }

        private void lvWorkstationTooling_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                // A drop from the available list onto the assigned list assigns the selected
                // toolings.
                if (e.Data.GetData(typeof(string)).ToString() == Form.lvTooling.Name)
                {
                    buttonX4_Click(sender, new EventArgs());
                }
            }
        }

        private void lvWorkstationTooling_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key unassigns, through the same path as the delete button.
            if (e.KeyData == Keys.Delete)
            {
                buttonX5_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Opens the parameter workbook of an assigned tooling. Stored bytes are opened as they
        /// are. With none stored, a template chosen in a dialog is opened instead, unless the form
        /// is read-only or the user cancels. On OK, the edited workbook is saved back as bytes on
        /// the link, and the icon is then refreshed. Any exception is shown to the user.
        /// </summary>
        private void openToolingParameters(System.Windows.Forms.ListViewItem listViewItem)
        {
            try
            {
                Tooling_Row oRow = listViewItem.Tag as Tooling_Row;

                if (oRow != null)
                {
                    NormeLin.Plm.WorkstationView.ToolingLink oLink = m_currentWorkstation.ToolingLinkCollection[oRow];

                    if (oLink != null)
                    {
                        System.IO.Stream input = null;

                        // A database null and a plain null both mean that no workbook has been
                        // stored yet.
                        if (oLink.WS_TOL_PRM == DBNull.Value || oLink.WS_TOL_PRM == null)
                        {
                            if (isReadOnly)
                            {
                                // In read-only mode a tooling without a workbook cannot receive a
                                // template, so nothing opens.
                                return;
                            }

                            SelectTemplateFormManager frmSelectTemplateF = new SelectTemplateFormManager(m_companyId, Convert.ToInt32(m_currentWorkstation.WS_ID), oLink.ToolingRow);

                            frmSelectTemplateF.Load();

                            if (frmSelectTemplateF.ShowDialog() != DialogResult.OK)
                            {
                                frmSelectTemplateF.Dispose();
                                frmSelectTemplateF = null;

                                return;
                            }

                            input = frmSelectTemplateF.SelectedStream;

                            frmSelectTemplateF.Dispose();
                            frmSelectTemplateF = null;
                        }
                        else
                        {
                            input = new MemoryStream((byte[])oLink.WS_TOL_PRM);
                        }

                        OpenXlsFileFormManager formOpenXlsFile = new OpenXlsFileFormManager(input, oRow);

                        try
                        {
                            formOpenXlsFile.Load();
                            // ReadOnly is set after Load and before the dialog is shown.
                            formOpenXlsFile.ReadOnly = isReadOnly;

                            if (formOpenXlsFile.ShowDialog() == DialogResult.OK)
                            {
                                using (System.IO.MemoryStream output = new System.IO.MemoryStream())
                                {
                                    formOpenXlsFile.SaveIntoStream(output);

                                    // The link's bytes are replaced only when the editor closes
                                    // with OK. Otherwise the stored workbook stays as it was.
                                    oLink.WS_TOL_PRM = output.ToArray();
                                }
                            }
                        }
                        finally
                        {
                            // The editor is disposed in finally, so it is released even when Load,
                            // the dialog or the save throws.
                            formOpenXlsFile.Dispose();
                            formOpenXlsFile = null;
                        }

                        if (oLink.BOO_PRM.ToString() != "No")
                        {
                            listViewItem.ImageIndex = 0;
                        }
                        else
                        {
                            listViewItem.ImageIndex = -1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Moves one item back to the available list, resets its icon and removes the tooling from
        /// the workstation. An item whose name is already in lvTooling is left where it is.
        /// </summary>
        private void deleteToolingsToWorkplace(System.Windows.Forms.ListViewItem selectedItem)
        {
            if (!Form.lvTooling.Items.ContainsKey(selectedItem.Name))
            {
                Tooling_Row oRow;

                Form.lvWorkstationTooling.Items.Remove(selectedItem);

                selectedItem.ImageIndex = -1;

                Form.lvTooling.Items.Add(selectedItem);

                oRow = (Tooling_Row)selectedItem.Tag;

                m_currentWorkstation.RemoveTooling(oRow);
            }
        }

        private void deleteAllToolings()
        {
            // The loop runs backwards because each call removes the item at i from
            // lvWorkstationTooling. With three items it visits 2, 1 and 0, whereas a forward loop
            // would skip every second item.
            for (int i = Form.lvWorkstationTooling.Items.Count - 1; i >= 0; i--)
            {
                deleteToolingsToWorkplace(Form.lvWorkstationTooling.Items[i]);
            }
        }
    }
}
