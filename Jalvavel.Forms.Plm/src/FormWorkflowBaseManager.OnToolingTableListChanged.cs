/*
 * Keeps the form's side panels (tooling, workstations with their site, department and stock
 * groups, and manufacturing groups) in step with their backing tables by handling ListChanged
 * events. An add wraps the table's AddedItem in one new panel item. A delete finds the item for
 * RemovedItem, detaches it and disposes it. A reset disposes every item and either rebuilds from
 * the table or leaves the panels empty. Connection events from the layout create or remove rows in
 * wsPathViewTable and the matching records in layoutSerializer.ConnectionList, and showing a child
 * manager form passes it this form's keys according to its type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Tooling;
using NormeLin.Plm.WsPathViewView;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> :
    FormStandardManager<T> where T : FormWorkflowBase
    {
        #region Private method
        /// <summary>
        /// Appelée lorsqu'il y a un changement dans le tableau des outillages.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnToolingTableListChanged(object sender, ListChangedEventArgs e)
        {
            // Each branch reads the row from the table's AddedItem or RemovedItem rather than from
            // e.NewIndex; other change types, such as ItemChanged, do nothing here.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                ToolingItem item = new ToolingItem(workstationViewTable.ToolingTable.AddedItem);
                ((FormWorkflowBase)Form).sbpiTooling.SubItems.Add(item);
                ((FormWorkflowBase)Form).sbpiTooling.Refresh();
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // The deleted row is matched back to its panel item, which is removed and the
                // panel refreshed before the item is disposed, so the panel never lists a disposed
                // item.
                ToolingItem it = GetWrkItemWithToolingRow(workstationViewTable.ToolingTable.RemovedItem);
                ((FormWorkflowBase)Form).sbpiTooling.SubItems.Remove(it);
                ((FormWorkflowBase)Form).sbpiTooling.Refresh();
                it.Dispose();
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // Clear alone would only drop the references, so every existing item is disposed
                // first; the panel is then rebuilt with one item per row in table order, e.g.
                // three rows after the reset give exactly three tooling items, whatever the count
                // was before.
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiTooling.SubItems)
                    it.Dispose();

                ((FormWorkflowBase)Form).sbpiTooling.SubItems.Clear();
                foreach (Tooling_Row r in workstationViewTable.ToolingTable)
                {
                    ToolingItem item = new ToolingItem(r);
                    ((FormWorkflowBase)Form).sbpiTooling.SubItems.Add(item);
                }
                ((FormWorkflowBase)Form).sbpiTooling.Refresh();
            }
        }
        /// <summary>
        /// Appelée lorsqu'il y a un changement dans le tableau des postes.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnWorkstationTableListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // The layout's serialized data for this workstation is looked up by WS_ID
                // converted to Int32, and supplies the position, the visibility flag and the
                // tooling expand state used below.
                WorkstationXmlSerialize serialize = ((FormWorkflowBase)Form).layout.LayoutXmlSerialize.GetWorkstationXmlSerialize(Convert.ToInt32(workstationViewTable.AddedItem.WsRow.WS_ID));//lien wsRow type d'op
                WorkstationItem item = new WorkstationItem(workstationViewTable.AddedItem, serialize); //mise a jour du ws réél item
                // The workstation always goes into the panel, but a control is only placed on the
                // layout at (X, Y) when ShowOnLayout is set.
                AddWorkstation(item, true);
                if (serialize.ShowOnLayout) AddWS(((FormWorkflowBase)Form).layout, item, serialize.X, serialize.Y, serialize.ToolingItemExpand, false, true);// mise a jour du ws controle 
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {

                // The item's tab is closed only if it has one, and then the layouts are searched
                // for the control drawn for the removed row.
                WorkstationItem it = GetWrkItemWithWorkstationViewRow(workstationViewTable.RemovedItem);

                if (it.TabItem != null)
                    RemoveItem(it);

                // Layouts are scanned in order and the loop stops at the first one holding a
                // control for the row, so at most one control is removed.
                int i = 0;
                while (i < layoutManager.Count)
                {
                    Layout l = layoutManager[i];
                    Workstation w = l.GetWorkstation(workstationViewTable.RemovedItem);
                    if (w != null)
                    {
                        l.Controls.Remove(w);
                        break;
                    }

                    i++;
                }

                // The parent is read before the item is removed and disposed, so the parent can
                // still be resized afterwards to fit its remaining items.
                BaseItem p = it.Parent;
                p.SubItems.Remove(it);
                it.Dispose();
                p.RecalcSize();
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                // The layout manager's workstation controls are reset before any panel item is
                // touched.
                layoutManager.ResetWorkstation();

                // Only the site and department panels are scanned for WorkstationItem entries,
                // whose tabs are closed through RemoveItem before all items are disposed.
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiSite.SubItems)
                    if (it is WorkstationItem wi) RemoveItem(wi);
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiDepartement.SubItems)
                    if (it is WorkstationItem wi) RemoveItem(wi);

                // All four panels are disposed and cleared but not rebuilt from the table here;
                // only the Gantt serialization and the board refresh run before the panels
                // repaint.
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiWorkstation.SubItems)
                    it.Dispose();
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiDepartement.SubItems)
                    it.Dispose();
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiSite.SubItems)
                    it.Dispose();
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiStock.SubItems)
                    it.Dispose();

                ((FormWorkflowBase)Form).sbpiWorkstation.SubItems.Clear();
                ((FormWorkflowBase)Form).sbpiDepartement.SubItems.Clear();
                ((FormWorkflowBase)Form).sbpiSite.SubItems.Clear();
                ((FormWorkflowBase)Form).sbpiStock.SubItems.Clear();

                SerializedGantt();
                RefreshSpBoard();
                ((FormWorkflowBase)Form).sbpiWorkstation.Refresh();
                ((FormWorkflowBase)Form).sbpiDepartement.Refresh();
                ((FormWorkflowBase)Form).sbpiSite.Refresh();
                ((FormWorkflowBase)Form).sbpiStock.Refresh();
            }
        }
        /// <summary>
        /// Appelée lorsqu'il y a un changement dans le tableau des connections.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnGrpFabTableListChanged(object sender, ListChangedEventArgs e)
        {
            // Manufacturing group rows are turned into panel items through AddGrpItem, the same
            // helper the reset branch uses.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                AddGrpItem(wsPathViewTable.GrpFabTable.AddedItem);
                ((FormWorkflowBase)Form).sbpiGrpProfil.Refresh();
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // As with tooling, the item is removed from the panel before it is disposed.
                GrpFabItem gr = GetWrkItemWithGrpFabRow(wsPathViewTable.GrpFabTable.RemovedItem);
                ((FormWorkflowBase)Form).sbpiGrpProfil.SubItems.Remove(gr);
                gr.Dispose();
                ((FormWorkflowBase)Form).sbpiGrpProfil.Refresh();
            }
            else if (e.ListChangedType == ListChangedType.Reset)
            {
                foreach (BaseItem it in ((FormWorkflowBase)Form).sbpiGrpProfil.SubItems)
                    it.Dispose();

                ((FormWorkflowBase)Form).sbpiGrpProfil.SubItems.Clear();
                // AddGrpFabAll runs before the per-row loop, so whatever it adds comes ahead of
                // the rows' items.
                AddGrpFabAll();
                foreach (NormeLin.Plm.GrpFab.GrpFab_Row it in wsPathViewTable.GrpFabTable)
                    AddGrpItem(it);

                ((FormWorkflowBase)Form).sbpiGrpProfil.Refresh();
            }
        }
        #endregion

        #region Protected method
        /// <summary>
        /// Hands this form's context to a child manager form once it is shown, choosing the keys by
        /// the child's concrete type.
        /// </summary>
        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ElnoRa.ManagedForm managedForm)
        {
            // The base handling runs first, and a null managedForm gets nothing beyond it.
            base.OnOpenFormShown(formManager, managedForm);

            if (managedForm is not null)
            {
                managedForm.GetUserControl().Focus();

                if (managedForm is FormWorkstationManager)
                {
                    FormWorkstationManager f = (FormWorkstationManager)managedForm;
                    // A workstation manager gets the ecCle0 text and its integer value with true
                    // as the third argument, and also firstElement as its second key when one is
                    // set.
                    f.SetCle0(((Control)Form.ecCle0).Text, System.Convert.ToInt32(Form.ecCle0.ValeurCleInt), true);
                    if (firstElement != (Element)null)
                        f.SetCle1(firstElement.Name, firstElement.ID);
                }
                else if (managedForm is FormWsPathManager)
                {
                    FormWsPathManager vFormWsPathManager = (FormWsPathManager)managedForm;
                    // A path manager needs both elements: if either firstElement or secondElement
                    // is null, neither key is set.
                    if (firstElement != (Element)null)
                    {
                        if (secondElement != (Element)null)
                        {
                            vFormWsPathManager.SetCle0(firstElement.Name, firstElement.ID);
                            vFormWsPathManager.SetCle1(secondElement.Name, secondElement.ID);
                        }
                    }
                }
                else if (managedForm is FormToolingManager)
                {
                    FormToolingManager vFormToolingManager = (FormToolingManager)managedForm;
                    // The tooling and manufacturing group managers both receive only the ecCle0
                    // key, in the same way as the workstation manager.
                    vFormToolingManager.SetCle0(((Control)Form.ecCle0).Text, System.Convert.ToInt32(Form.ecCle0.ValeurCleInt), true);
                }
                else if (managedForm is FormGrpFabManager)
                {
                    FormGrpFabManager vFormGrpFabManager = (FormGrpFabManager)managedForm;
                    vFormGrpFabManager.SetCle0(((Control)Form.ecCle0).Text, System.Convert.ToInt32(Form.ecCle0.ValeurCleInt), true);
                }
            }
        }
        /// <summary>
        /// Appelée pour afficher l'onglet du poste.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnWorkstationOpen(object sender, EventArgs e)
        {
            // Senders that are not a Workstation are ignored, and for a Workstation the layout tab
            // control switches to its item's tab.
            Workstation w = sender as Workstation;
            if (w is not null)
                ((FormWorkflowBase)Form).stcLayout.SelectedTab = w.WorkstationItem.TabItem;
        }
        /// <summary>
        /// Appelée lorsqu'on ajoute une connexion.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnConnectionAdding(object sender, ConnectionAddingEventArgs e)
        {
            // Both ends start at -1; a start that is not a workstation is stored as DBNull.
            object ws_S = -1;
            object ws_E = -1;

            Workstation wsS1 = e.StartConnector.Control as Workstation;
            if (wsS1 is not null)
                ws_S = wsS1.WorkstationViewRow.WS_ID;
            else
                ws_S = System.DBNull.Value;

            Workstation wsE1 = e.EndConnector.Control as Workstation;
            if (wsE1 is not null)
                ws_E = wsE1.WorkstationViewRow.WS_ID;
            else
            {
                // An end that is neither a workstation nor a StartPoint keeps -1, while a
                // StartPoint end throws and no row is created.
                if (e.EndConnector.Control is StartPoint)
                    throw new Exception(global::aps.aicm(4276));
            }

            // The path row is created first because its WSP_ID becomes the Id of the serialized
            // connection record, which is handed back on the event args together with the row.
            WsPathViewRow row = wsPathViewTable.AddNew(ws_S, ws_E);

            e.WsPathRow = row;
            e.ConnectionXmlSerialize = new ConnectionXmlSerialize();
            // The record is added to the serializer's list before its fields are filled in, and
            // the event args hold the same object.
            layoutSerializer.ConnectionList.Add(e.ConnectionXmlSerialize);
            e.ConnectionXmlSerialize.StartconnectorType = e.StartConnector.Type;
            e.ConnectionXmlSerialize.EndconnectorType = e.EndConnector.Type;
            e.ConnectionXmlSerialize.Id = System.Convert.ToInt32(row.WSP_ID);
        }
        /// <summary>
        /// Appelée lorsqu'on enlève une connexion.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnConnectionRemoved(object sender, ConnectionRemovedEventArgs e)
        {
            // ws_ID stays -1 when no layout is selected or the selected layout has no parent
            // workstation.
            int ws_ID = -1;

            Layout l = GetSelectedLayout();
            if (l is not null)
            {
                if (l.ParentWorkstation is not null)
                    ws_ID = l.ParentWorkstation.WorkstationViewRow.WS_ID.ToInt32(-1);
            }

            // The path row is removed along with the serialized record created for it in
            // OnConnectionAdding.
            wsPathViewTable.Remove(e.Connection.WsPathRow, ws_ID);
            layoutSerializer.ConnectionList.Remove(e.Connection.ConnectionXmlSerialize);
        }
        /// <summary>
        /// Appelée lorsqu'on modifie une connexion existante.
        /// </summary>
        /// <param name="sender">L'objet ayant invoquée cette méthode.</param>
        /// <param name="e">Les arguments de l'évènement.</param>
        private void OnConnectionChanged(object sender, ConnectionEventArgs e)
        {
            // Changes to an existing connection are passed straight to UpdateConnection.
            UpdateConnection(e.Connection);
        }

        #endregion


    }
}
