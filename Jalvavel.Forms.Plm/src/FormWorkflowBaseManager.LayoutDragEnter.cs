/*
 * Handles the user actions of the workflow layout editor: dragging workstations and start points
 * onto a layout, Ctrl+wheel zoom, row-change tracking, switching the side-bar item lists, and the
 * context menu on connections. LayoutDragEnter decides which drops are allowed from the dragged
 * item's workstation type and the layout's parent workstation, and LayoutDragDrop then turns the
 * drop position into layout coordinates and adds the item. menuStrip_Opening hit-tests the
 * connection under the mouse and stores it in currentConnection, which the formula, delete and
 * end-loop handlers then act on, so the menu must open before those buttons are used.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Forms.Data;
using System.Data;
using Jalvavel.Forms.Plm.Plan;
using System.ComponentModel;
using System.IO;
using ElnoRa.Data;
using NormeLin.Plm;
using System.Drawing;
using Jalvavel.Logic;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using Jalvavel.Forms.Plm.Xls;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Gestionnaire du formulaire <see cref="FormWorkflowBase"/>.
    /// </summary>
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {
        #region Méthodes
        #region Evénements

        #region Drag&Drop

        /// <summary>
        /// Gère les événements d'entrée de drag&drop.
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e"><see cref="DragEventArgs"/> associé.</param>
        private void LayoutDragEnter(object sender, DragEventArgs e)
        {
            // On récupère les layouts.
            Layout layout = sender as Layout;

            // On test si on a un poste.
            if (e.Data.GetDataPresent(typeof(WorkstationItem)))
            {
                // On récupère le poste.
                WorkstationItem workstationItem =
                    (WorkstationItem)e.Data.GetData(typeof(WorkstationItem));

                // on test si l'objet est activé.
                if (workstationItem.Enabled && layout.ParentWorkstation != workstationItem)
                {
                    // Only reached for an enabled item that is not the layout's own parent
                    // workstation. A Station may go on a root layout (no parent workstation) or
                    // inside a Line, and a Line only on a root layout. Any other type is accepted
                    // anywhere. For example, dragging a Station into a layout whose parent is
                    // itself a Station leaves bAccepted false, so the effect becomes None.
                    bool bAccepted = false;
                    switch (workstationItem.WorkstationType.Type)
                    {
                        case ValvoNia.Base.WorkstationType.WsType.Station:
                            if (layout.ParentWorkstation == null)
                            {
                                bAccepted = true;
                            }
                            else if (layout.ParentWorkstation.WorkstationViewRow.GetWorkstationType().Type == ValvoNia.Base.WorkstationType.WsType.Line)
                            {
                                bAccepted = true;
                            }
                            break;
                        case ValvoNia.Base.WorkstationType.WsType.Line:
                            if (layout.ParentWorkstation == null)
                            {
                                bAccepted = true;
                            }
                            break;
                        default:
                            bAccepted = true;
                            break;
                    }

                    // On test si on a l'autorisation.
                    if (bAccepted)
                    {
                        // Accepting the drop lets LayoutDragDrop receive it; the return keeps the
                        // refusal below from overwriting the effect.
                        e.Effect = DragDropEffects.All;
                        return;
                    }
                }

                // Reached for a disabled item, for the layout's own parent, or for a refused type;
                // returning here keeps workstation data away from the start-point test.
                e.Effect = DragDropEffects.None;
                return;

            }


            // On test si on a un start point.
            if (e.Data.GetDataPresent(typeof(StartPointItem)))
            {
                // Start points are accepted on any layout with no further check.
                e.Effect = DragDropEffects.All;
                return;
            }

            // Any other kind of dragged data is refused.
            e.Effect = DragDropEffects.None;
            return;

        }

        /// <summary>
        /// e.X and e.Y are screen coordinates, so they are converted to layout client coordinates
        /// before anything is placed. Start points are tested first, and the workstation branch
        /// only sees data that LayoutDragEnter already filtered by type.
        /// </summary>
        private void LayoutDragDrop(object sender, DragEventArgs e)
        {
            // On récupère le layout.
            Layout layout = sender as Layout;

            // On crée le point.
            Point mLocation = layout.PointToClient(new Point(e.X, e.Y));
            // On test si on a un startpoin.t
            if (e.Data.GetDataPresent(typeof(StartPointItem)))
            {
                // On ajoute un nouveau startpoint.
                StartPointXmlSerialize startPointXmlSerialize = layoutSerializer.GetNewStartPointXmlSerialize();
                // A fresh start point definition is requested from layoutSerializer and placed at
                // the drop location.
                layout.AddStartPoint(startPointXmlSerialize, mLocation, true);
                return;
            }

            // Si on a un poste.
            if (e.Data.GetDataPresent(typeof(WorkstationItem)))
            {
                WorkstationItem pWorkstationItem =
                    (WorkstationItem)e.Data.GetData(typeof(WorkstationItem));
                // The dragged workstation is placed at the converted drop point through AddWS,
                // which holds the shared placement logic.
                AddWS(layout, pWorkstationItem, mLocation, false, true, true);
            }
        }

        #endregion

        /// <summary>
        /// Evénement lorsque l'on modifie une ligne de données.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.</param>
        private void OnListChangedEventHandler(object sender, ListChangedEventArgs e)
        {
            // On test si l'on est pas en mode suspedu.
            if (!SuspendBindingNormeLinBase)
            {
                // On test si on modifie la fiche en cours.
                ModificationRow();

            }
        }

        /// <summary>
        /// Evénement lorsque l'on modifie un des champs de la ligne.
        /// </summary>
        /// <param name="sender">The source.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On test si l'on est pas en mode suspedu.
            if (!SuspendBindingNormeLinBase)
            {
                // On test si l'on a pas sélectionné la ligne.
                if (e.PropertyName != colCurrent.FieldName && e.PropertyName != colSelected.FieldName)
                {
                    // On test si on modifie la fiche en cours.
                    ModificationRow();

                }
            }
        }

        /// <summary>
        /// Zooms only while Ctrl is held. Only the sign of Delta is used, so one wheel event moves
        /// the slider by exactly one Step whatever its magnitude. For example, Value 100, Step 10
        /// and Delta 240 give 110, provided Value was below Maximum; the Minimum and Maximum tests
        /// stop stepping once a bound is reached.
        /// </summary>
        private void LayoutMouseWheel(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.Delta > 0 && Form.zoomSlider.Value < Form.zoomSlider.Maximum)
                    Form.zoomSlider.Value += Form.zoomSlider.Step;
                if (e.Delta < 0 && Form.zoomSlider.Value > Form.zoomSlider.Minimum)
                    Form.zoomSlider.Value -= Form.zoomSlider.Step;
            }
        }

        void Layout_ProductionToolingRemoved(object sender, ProductionToolingRemovedEventArgs e)
        {
            // Forwards the layout's removal notice to ProductionToolingRemoved.
            ProductionToolingRemoved(e);
        }

        /// <summary>
        /// The error attached to the workstation is reset only when the cancellation did not
        /// happen.
        /// </summary>
        void Layout_WorkstationCancel(object sender, WorkstationCancelEventArgs e)
        {
            if (!e.Cancel)
            {
                Form.errorProviderForm.SetError(e.Workstation, null);
            }
        }

        #region Liste Drag&Drop

        /// <summary>
        /// Maps the side-bar panel that is now expanded to the matching list type. When no known
        /// panel matches, nothing is opened.
        /// </summary>
        private void buttonXItem_AccessibleRoleDocumentTableChanged(object sender, EventArgs e)
        {
            // On test si on change la station.
            if (Form.sbItemDrag.ExpandedPanel == Form.sbpiSite)
            {
                Open(OpenType.Site, null);
            }
            // On test si on change le département.
            else if (Form.sbItemDrag.ExpandedPanel == Form.sbpiDepartement)
            {
                Open(OpenType.Departement, null);
            }
            // On test si on change le poste.
            else if (Form.sbItemDrag.ExpandedPanel == Form.sbpiWorkstation)
            {
                Open(OpenType.Workstation, null);
            }
            // On test si on change le mode operatoire.
            else if (Form.sbItemDrag.ExpandedPanel == Form.sbpiTooling)
            {
                Open(OpenType.Tooling, null);
            }
            // On test si on change le groupe de fabrication.
            else if (Form.sbItemDrag.ExpandedPanel == Form.sbpiGrpProfil)
            {
                // The group-profile panel opens the GrpFab list.
                Open(OpenType.GrpFab, null);
            }
            // On test si on change le stock
            else if (Form.sbItemDrag.ExpandedPanel == Form.sbpiStock)
            {
                Open(OpenType.Stock, null);
            }
        }

        /// <summary>
        /// Each expand button first makes its panel the expanded one and then loads the matching
        /// list, so the panel shown and the list loaded stay in step.
        /// </summary>
        private void bexpandableSite_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiSite;
            Open(OpenType.Site, null);
        }
        private void bexpandableDepartement_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiDepartement;
            Open(OpenType.Departement, null);
        }
        private void bexpandableStock_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiStock;
            Open(OpenType.Stock, null);
        }
        private void bexpandableWorkstation_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiWorkstation;
            Open(OpenType.Workstation, null);
        }

        private void bexpandableTooling_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiTooling;
            Open(OpenType.Tooling, null);
        }


        private void bexpandableGrpProfil_Click(object sender, EventArgs e)
        {
            Form.sbItemDrag.ExpandedPanel = Form.sbpiGrpProfil;
            Open(OpenType.GrpFab, null);
        }
        #endregion

        /// <summary>
        /// Finds the layout of the selected tab as the first child of its first child control. It
        /// then records the connection under the cursor in currentConnection for the button
        /// handlers below and sets up every menu button from that connection's row and from the
        /// form mode.
        /// </summary>
        private void menuStrip_Opening(object sender, PopupOpenEventArgs e)
        {
            // Le menu contextuel vient d'être ouvert

            // Layout sous la souris
            Point point;
            Layout layout
                = Form.stcLayout.SelectedTab.AttachedControl.Controls[0].Controls[0] as Layout;
            // MousePosition is in screen coordinates and is converted so that HitTest works in the
            // layout's own space.
            point = layout.PointToClient(Control.MousePosition);
            currentConnection
                = layout.HitTest(new PointF(point.X, point.Y));

            if (currentConnection == null)
            {
                // With no connection under the cursor the menu is cancelled, and currentConnection
                // stays null.
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
            // On test si on est pas en lecteur seule.
            Form.btnNeededConnection.Enabled = !Form.layout.ReadOnly
                && bDroitModification
                && currentConnection.WsPathRow.CanSetAsObl.ToString() == "O";
            Form.btnUsiFirst.Enabled = !Form.layout.ReadOnly;
            Form.btnUsiAlways.Enabled = !Form.layout.ReadOnly;
            // WSP_LOO "N" checks End loop and "O" checks Start loop; any other value leaves both
            // unchecked.
            Form.btnEndLoop.Checked
                = currentConnection.WsPathRow.WSP_LOO.ToString() == "N";
            Form.btnUsiSecond.Enabled = !Form.layout.ReadOnly;
            Form.btnNeededConnection.Visible
                = Form.Mode == WorkflowMode.Global;
            Form.btnStartLoop.Enabled = !Form.layout.ReadOnly;
            Form.btnUsiNever.Enabled = !Form.layout.ReadOnly;
            // The WSG_USI code checks at most one of the four buttons: 0 Never, 1 First, 2 Second,
            // 3 Always. Any other value leaves all four unchecked.
            Form.btnUsiSecond.Checked
                = (currentConnection.WsPathRow.WSG_USI.ToInt32(0) == 2);
            Form.btnEndLoop.Enabled = !Form.layout.ReadOnly;
            Form.btnEndLoop.Visible
                = Form.Mode == WorkflowMode.Global;
            Form.btnNeededConnection.Checked
                = currentConnection.WsPathRow.WSP_OBL.ToString() == "O";
            Form.btnStartLoop.Checked
                = currentConnection.WsPathRow.WSP_LOO.ToString() == "O";
            Form.btnStartLoop.Visible
                = Form.Mode == WorkflowMode.Global;
            // The Usi choices are only shown in Global mode and only when the connection is linked
            // to a manufacturing group row.
            Form.btnUsi.Visible
                = Form.Mode == WorkflowMode.Global
                && (currentConnection.WsPathRow.CurrentGrpFabLinkRow != null);
            Form.btnUsiFirst.Checked
                = currentConnection.WsPathRow.WSG_USI.ToInt32(0) == 1;
            Form.btnUsiAlways.Checked
                = currentConnection.WsPathRow.WSG_USI.ToInt32(0) == 3;
            Form.btnUsiNever.Checked
                = currentConnection.WsPathRow.WSG_USI.ToInt32(0) == 0;
            Form.btnAddFormula.BeginGroup = true;
            // BOO_PRM "O" marks a connection that already has a formula. Add is shown only without
            // one, while Edit and Delete are shown only with one, and all three only in Global
            // mode.
            Form.btnAddFormula.Visible = currentConnection.WsPathRow.BOO_PRM.ToString() != "O"
                && Form.Mode == WorkflowMode.Global;
            Form.btnAddFormula.Enabled = !Form.layout.ReadOnly && bDroitModification;
            Form.btnEditFormula.BeginGroup = true;
            Form.btnEditFormula.Visible = currentConnection.WsPathRow.BOO_PRM.ToString() == "O"
                && Form.Mode == WorkflowMode.Global;
            Form.btnEditFormula.Enabled = !Form.layout.ReadOnly && bDroitModification;
            Form.btnDeleteFormula.Visible = currentConnection.WsPathRow.BOO_PRM.ToString() == "O"
                && Form.Mode == WorkflowMode.Global;
            Form.btnDeleteFormula.Enabled = !Form.layout.ReadOnly && bDroitModification;
            Form.btnDeleteConnection.Enabled = !Form.layout.ReadOnly && bDroitModification;
            Form.btnDeleteConnection.Visible = Form.Mode == WorkflowMode.Global;
        }

        /// <summary>
        /// Gets a workbook stream, either from a template the user picks when WSP_PRM is empty or
        /// from the bytes already stored, then opens it in the spreadsheet editor. Only an OK from
        /// the editor writes the saved workbook back to WSP_PRM. Any exception is reported in a
        /// message box instead of propagating.
        /// </summary>
        private void btnAddFormula_Click(object sender, EventArgs e)
        {
            try
            {
                Stream currentTemplateStream = null;

                // Both DBNull and null are treated as having no formula yet.
                if (currentConnection.WsPathRow.WSP_PRM == DBNull.Value
                    || currentConnection.WsPathRow.WSP_PRM == null)
                {
                    SelectTemplateFormManager selectTemplateFormManager
                        = new SelectTemplateFormManager(cpyId,
                            Convert.ToInt32(currentConnection.WsPathRow.WSP_ID));
                    selectTemplateFormManager.Load();
                    if (selectTemplateFormManager.ShowDialog() == DialogResult.OK)
                    {
                        currentTemplateStream = selectTemplateFormManager.SelectedStream;
                        selectTemplateFormManager.Dispose();
                        selectTemplateFormManager = null;
                        Form.Refresh();
                    }
                    else
                    {
                        selectTemplateFormManager.Dispose();
                        selectTemplateFormManager = null;
                        // Cancelling the template choice leaves the connection unchanged and skips
                        // the editor.
                        return;
                    }
                }
                else
                    currentTemplateStream
                        = new MemoryStream((byte[])currentConnection.WsPathRow.WSP_PRM);

                using (OpenXlsFileFormManager xlsForm = new OpenXlsFileFormManager(currentTemplateStream, null))
                {
                    xlsForm.Load();

                    if (xlsForm.ShowDialog() == DialogResult.OK)
                    {

                        // ToArray copies the stream's contents, so the array kept in WSP_PRM stays
                        // valid after the stream is disposed.
                        using (MemoryStream msXls = new MemoryStream())
                        {
                            xlsForm.SaveIntoStream(msXls);
                            currentConnection.WsPathRow.WSP_PRM = msXls.ToArray();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void btnDeleteFormula_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DBNull makes the next Add go through template selection again.
                currentConnection.WsPathRow.WSP_PRM = DBNull.Value;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Removes the connection from the selected layout and then clears currentConnection, so a
        /// later click cannot act on the removed connection.
        /// </summary>
        private void btnDeleteConnection_Click(object sender, EventArgs e)
        {
            if (currentConnection != null)
            {
                GetSelectedLayout().DeleteConnection(currentConnection);
                currentConnection = null;
            }
        }

        private void btnEndLoop_Click(object sender, EventArgs e)
        {
            if (currentConnection != null)
            {
                // InverseEndLoop toggles the end-loop state of the connection, and the reference
                // is cleared afterwards until the menu is opened again.
                InverseEndLoop(currentConnection);
                currentConnection = null;
            }
        }
        #endregion
        #endregion
    }
}
