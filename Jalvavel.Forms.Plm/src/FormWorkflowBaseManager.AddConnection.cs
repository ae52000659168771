/*
 * Adds items to a routing layout and manages the side-bar buttons that go with it. AddConnection
 * turns a path row and its serialized form into a connection between two connectors; AddWS places
 * a workstation, sets its permission flags from the function and site rights, and subscribes its
 * events. The group buttons share secondButtonItem (the current selection), firstButtonItem (the
 * all-groups button) and selectedGrpFabItem. AddGrpFabAll must run before AddGrpItem, which reads
 * firstButtonItem.Name, and dropDownItem_CheckedChanged needs secondButtonItem already set.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.GrpFab;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using System;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T>
        where T : FormWorkflowBase
    {
        #region fields
        /// <summary>
        /// Used as the Name of the all-groups button and as the key that AddGrpFabAll checks in
        /// SubItems, so the button is added only once.
        /// </summary>
        const string BUTTON_GROUPS_FABS_NAME = "buttonItemGroupFab";

        #endregion fields


        #region Layout Manager

        /// <summary>
        /// Ajout d'un lien
        /// </summary>
        /// <param name="pathRow"></param>
        /// <returns></returns>
        ElnoRa.Data.Alridex.LayoutGamme.Connection AddConnection(ElnoRa.Data.Alridex.LayoutGamme.Layout layout, NormeLin.Plm.WsPathViewView.WsPathViewRow pathRow)
        {
            // Rows without a path id produce no connection and fall through to the null return.
            if (pathRow.WSP_ID != DBNull.Value && pathRow.WSP_ID != null)
            {
                // The end workstation's WST2NUM type code 99 is skipped. A null or DBNull WS2_ID
                // short-circuits this test and passes, and then reaches the exception further
                // down.
                if (CompareFunctions.NullOrDbNull(pathRow.WS2_ID) || (ValvoNia.Base.WorkstationType.WsType)((NormeLin.Plm.Ws.Ws_Row)wsTable.FindPrimaryKey(new object[] { pathRow.WS2_ID }))["WST2NUM"] != (ValvoNia.Base.WorkstationType.WsType)99)
                {
                    // A null serialization for this path id means nothing is built and null is
                    // returned.
                    ElnoRa.Data.Alridex.LayoutGamme.Serialization.ConnectionXmlSerialize conSer = layoutSerializer.GetConnectionXmlSerialize(Convert.ToInt32(pathRow.WSP_ID));

                    if (conSer != null)
                    {
                        // These connectors are resolved below; if either stays null, no connection
                        // is returned.
                        ElnoRa.Data.Alridex.LayoutGamme.Connector startWsCon = null;
                        ElnoRa.Data.Alridex.LayoutGamme.Connector endWsCon = null;

                        //Si il y a un R1, on prend la ref au poste
                        if (pathRow.WS1_ID != null && pathRow.WS1_ID != DBNull.Value)
                            startWsCon = layout.GetWorkstation(pathRow.WS1_ID.ToInt32(-1))[conSer.StartconnectorType];
                        else
                        {
                            //Sinon on prend celle du point de depart
                            ElnoRa.Data.Alridex.LayoutGamme.Serialization.ConnectionXmlSerialize c = layoutSerializer.GetConnectionXmlSerialize(Convert.ToInt32(pathRow.WSP_ID));
                            // The path's serialized StartPointId locates the start point when the
                            // path has no starting workstation.
                            ElnoRa.Data.Alridex.LayoutGamme.StartPoint sp = layout.GetStartPoint(c.StartPointId);
                            if (sp != null)
                                startWsCon = sp.Connector;
                            else
                            {
                                // After the warning, a new start point is created at the default
                                // Point (0,0) and linked to the path, so the connection can still
                                // be built.
                                ElnoRa.MessageBox.Show(Traduction.TradWord("Le point de départ n'a pas été trouvé"), Traduction.TradWord("Chemin non valide"), SP_Message_Image.Warning);
                                //Création d'un nouveau point de départ pour le chemin
                                ElnoRa.Data.Alridex.LayoutGamme.Serialization.StartPointXmlSerialize spSer = layoutSerializer.GetNewStartPointXmlSerialize();
                                startWsCon = layout.AddStartPoint(spSer, new System.Drawing.Point(), false).Connector;
                                // The new id is written back to the serialized connection so the
                                // path refers to the created start point from now on.
                                c.StartPointId = spSer.Id;
                            }
                        }

                        // Unlike the other missing-data cases, which return null, a missing end
                        // workstation raises an exception.
                        if (pathRow.WS2_ID != null && pathRow.WS2_ID != DBNull.Value)
                            endWsCon = layout.GetWorkstation(pathRow.WS2_ID.ToInt32(-1))[conSer.EndconnectorType];
                        else
                            throw new Exception("Erreur le processus de fin n'a pas été trouvé");

                        // The connectors come from workstation indexers keyed by connector type,
                        // and a null from either one yields no connection.
                        if (startWsCon != null && endWsCon != null)
                            return new ElnoRa.Data.Alridex.LayoutGamme.Connection(pathRow, conSer, startWsCon, endWsCon);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Ajout d'un poste
        /// </summary>
        /// <param name="workstationItem">référence du poste d'origine</param>
        /// <param name="x">Position X du Drop</param>
        /// <param name="y">Position Y du Drop</param>
        /// <param name="duplicateFromExisting"> Dupliquer depuis la référence utilisée</param>
        void AddWS(ElnoRa.Data.Alridex.LayoutGamme.Layout layout, WorkstationItem workstationItem, int x, int y, bool duplicateFromExisting, bool addTimeClock, bool addDefaultDepartment)
        {
            // Wraps the coordinates in a Point and forwards to the main overload.
            AddWS(layout, workstationItem, new System.Drawing.Point(x, y), duplicateFromExisting, addTimeClock, addDefaultDepartment);
        }

        /// <summary>
        /// Ajout d'un poste
        /// </summary>
        /// <param name="workstationItem">référence du poste d'origine</param>
        /// <param name="location">emplacement du poste</param>
        /// <param name="duplicateFromExisting"> Dupliquer depuis la référence utilisée</param>
        void AddWS(ElnoRa.Data.Alridex.LayoutGamme.Layout layout, WorkstationItem workstationItem, System.Drawing.Point location, bool duplicateFromExisting, bool addTimeClock, bool addDefaultDepartment)
        {
            // The drag side bar is refreshed only when a default department is requested.
            if (addDefaultDepartment)
                Form.sbItemDrag.Refresh();

            // The workstation is created first; its rights and event handlers are applied to the
            // returned object.
            ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation = layout.AddWorkstation(workstationItem, location, duplicateFromExisting, addTimeClock);
            // In Layout mode, tooling deletion follows the workstation function's modification
            // right; in other modes it follows the form's own function.
            if (Form.mode == ElnoRa.Data.Alridex.LayoutGamme.WorkflowMode.Layout)
                workstation.CanDeleteTooling = workstationFunction != null && workstationFunction.bModification;
            else
                workstation.CanDeleteTooling = base.Function != null && base.Function.bModification;

            //Si la function est nulle, on interdit l'ouverture du poste
            workstation.CanOpen = workstationFunction != null;

            //Permet de gérrer le droit d'accè à la gestion des liens d'un poste
            if (workstation.WorkstationItem.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.LinkWS)
                workstation.CanOpenLayout = siteRight == null || siteRight.Rows.Find(workstation.WorkstationViewRow.WS_ID)["CanUpdate"].ToInt32(0) == 1;
            // For link workstations, deletion follows the same site update right as opening the
            // layout. A null siteRight grants both, and otherwise siteRight must contain a row
            // keyed by this WS_ID.
            if (workstation.WorkstationItem.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.LinkWS)
                workstation.CanDelete = workstation.CanOpenLayout;

            // Double-click opens the workstation through the manager's handler. The subscriptions
            // are made once for each added workstation.
            workstation.WorstationDoubleClick += workstation_WorsktationOpen;

            #region Context Menu
            //l'enregistre le menu context
            workstation.WorkstationContextMenuPopupOpen += wsPopupMenu_Opening;
            //On ajoute les événements sur le menu contextuel
            workstation.BookmarkEvent += Workstation_Bookmark;
            // The context menu actions (times editing, refresh, tooling drag and drop) are routed
            // back to this manager.
            workstation.EditWorkstationTimes += Workstation_EditWorkstationTimes;
            workstation.WsRefreshEvent += Workstation_RefreshWs;
            workstation.DragDropTooling += Workstation_DragDropTooling;

            // A write lock is checked last, so it overrides the tooling-delete right set above.
            if (this.Verrou == ValvoNia.Base.Enums.Verrou.BloqueEnEcriture)
                workstation.CanDeleteTooling = false;
            #endregion
        }


        #endregion Layout Manager

        #region UI manager

        #region Groupe fab

        /// <summary>
        /// Returns the new all-groups button, or null when a button with that name already exists.
        /// </summary>
        ButtonItem AddGrpFabAll()
        {
            string name = BUTTON_GROUPS_FABS_NAME;

            if (!Form.sbpiGrpProfil.SubItems.Contains(name))
            {
                // The all-groups button starts selected when nothing is selected yet or when it
                // was the previous selection.
                bool isSelected = secondButtonItem == null || secondButtonItem.Name == name;

                ButtonItem bi = new ButtonItem();
                bi.Click += new EventHandler(dropDownItem_CheckedChanged);
                bi.Text = Traduction.TradWord("Tous les groupes");
                bi.Name = name;
                bi.ButtonStyle = eButtonStyle.ImageAndText;

                if (isSelected)
                {
                    bi.Icon = Jalvavel.Forms.Plm.Properties.Resource.LISTS_TABS_Normal_part;
                    // The selected button keeps the highlight icon and becomes secondButtonItem;
                    // firstButtonItem is always set to this button, whether selected or not.
                    secondButtonItem = bi;
                    bi.Checked = true;
                }
                else
                {
                    bi.Icon = Jalvavel.Forms.Plm.Properties.Resource.Gamme_Empty_16;
                    bi.Checked = false;
                }

                Form.sbpiGrpProfil.SubItems.Add(bi);
                firstButtonItem = bi;
                return bi;
            }
            return null;
        }

        /// <summary>
        /// Duplicate group names return null without adding anything.
        /// </summary>
        ButtonItem AddGrpItem(NormeLin.Plm.GrpFab.GrpFab_Row grpFabRow)
        {
            string name = grpFabRow.GRP_NAM.ToString();
            if (!Form.sbpiGrpProfil.SubItems.Contains(name))
            {
                GrpFabItem b = secondButtonItem as GrpFabItem;
                // The previous selection is matched by DataRow reference, so the same row restores
                // the checked state on a rebuilt item.
                bool isSelected = b != null && b.DataRow == grpFabRow;

                GrpFabItem bi = new GrpFabItem(grpFabRow);

                if (isSelected)
                {
                    bi.Icon = Jalvavel.Forms.Plm.Properties.Resource.LISTS_TABS_Normal_part;
                    bi.Checked = true;
                    secondButtonItem = bi;
                    bi.Name = grpFabRow.GRP_NAM.ToString();
                }
                else
                {
                    bi.Icon = Jalvavel.Forms.Plm.Properties.Resource.Gamme_Empty_16;
                    bi.Checked = false;
                }

                //Recherche de la position pour ajouter le groupe fab à la liste
                int grpPos = -1;
                // Keeps the list sorted by text after the all-groups button. Example: with "Alpha"
                // and "Delta" present, "Charlie" is inserted at the index of "Delta".
                // firstButtonItem must be non-null here.
                foreach (ButtonItem bi2 in Form.sbpiGrpProfil.SubItems)
                    if (bi2.Name != firstButtonItem.Name && bi.Text.CompareTo(bi2.Text) < 0)
                    {
                        grpPos = Form.sbpiGrpProfil.SubItems.IndexOf(bi2);
                        break;
                    }
                // If no existing text sorts after the new one, the item goes to the end.
                if (grpPos == -1)
                    Form.sbpiGrpProfil.SubItems.Add(bi);
                else
                    Form.sbpiGrpProfil.SubItems.Insert(grpPos, bi);

                bi.Click += new EventHandler(dropDownItem_CheckedChanged);
                return bi;
            }
            return null;
        }

        /// <summary>
        /// Adds a start point item to the workstation, department and site panels, but returns only
        /// the site panel's result.
        /// </summary>
        ButtonItem AddStartPoint()
        {
            AddStartPoint(Form.sbpiWorkstation);
            AddStartPoint(Form.sbpiDepartement);
            return AddStartPoint(Form.sbpiSite);
        }

        /// <summary>
        /// Ajout d'un point de départ pour le chemin
        /// </summary>
        ButtonItem AddStartPoint(SideBarPanelItem panel)
        {
            // Keeps at most one StartPointItem per panel; null tells the caller that nothing was
            // added.
            foreach (BaseItem item in panel.SubItems)
                if (item is StartPointItem)
                    return null;

            StartPointItem bi = new StartPointItem();
            panel.SubItems.Add(bi);

            return bi;
        }

        /// <summary>
        /// Application du group fab sélectionné
        /// </summary>
        void ApplyGrpFabFilter()
        {
            // Runs the click handler with firstButtonItem, which AddGrpFabAll sets to the
            // all-groups button, so both view tables end up unfiltered.
            if (firstButtonItem != null)
                dropDownItem_CheckedChanged(firstButtonItem, new EventArgs());
        }

        /// <summary>
        /// Event fire by the Group Fab Combobox Onchange.
        ///  Change le filtre sur la gamme pour n'afficher que les postes d'un group fab
        ///  Ajoute également la possibilité de supprimer certains éléments en fonction du groupe fab
        /// </summary>
        /// <param name="sender">Object item Clické by the user</param>
        /// <param name="e"></param>
        private void dropDownItem_CheckedChanged(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            if (button != null)
            {
                // Moves the highlight icon from the old selection to the clicked button and gives
                // the old one the empty icon; secondButtonItem must not be null.
                System.Drawing.Icon icbutItem = secondButtonItem.Icon;
                secondButtonItem.Icon = Jalvavel.Forms.Plm.Properties.Resource.Gamme_Empty_16;
                secondButtonItem.Checked = false;
                secondButtonItem = button;
                secondButtonItem.Checked = true;
                secondButtonItem.Icon = icbutItem;
                // The cast is null for the all-groups button, which takes the unfiltered branch.
                selectedGrpFabItem = button as GrpFabItem;

                if (selectedGrpFabItem != null)
                {
                    // Layout is suspended while the workstation and path view filters change
                    // together, and both tables always get the same filter.
                    Form.SuspendLayout();
                    workstationViewTable.GrpFabFilter = selectedGrpFabItem.DataRow;
                    wsPathViewTable.GrpFabFilter = selectedGrpFabItem.DataRow;
                    Form.ResumeLayout();
                    // The btnUsi button is shown only in Layout mode and only while a specific
                    // group is selected.
                    Form.btnUsi.Visible = Form.Mode == ElnoRa.Data.Alridex.LayoutGamme.WorkflowMode.Layout;
                }
                else
                {
                    Form.SuspendLayout();
                    workstationViewTable.GrpFabFilter = null;
                    wsPathViewTable.GrpFabFilter = null;
                    Form.ResumeLayout();
                    Form.btnUsi.Visible = false;
                }
                // The add and remove group buttons are updated after the filter change, then the
                // panel and form are redrawn.
                UpdateButtonAddRemoveGrpFab();

                Form.sbpiGrpProfil.Refresh();
                Form.Refresh();
            }
        }

        #endregion


        #region Manage Form Sub-Methods
        /// <summary>
        /// Forwards to OpenList, passing null as its third argument.
        /// </summary>
        protected void Open(OpenType Type, Element element)
        {
            OpenList(Type, element, null);
        }
        #endregion Manage Form Sub-Methods

        #endregion

    }

}
