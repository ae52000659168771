using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Palletizing
{
    public class FormPalletisingCompareBaseManager : FormCompareManager<FormPalletisingCompareBase>
    {
        #region Attributs

        private UnitConverter m_unitMgr;
        private WorkstationViewRow m_workstationViewRow;
        private Interface.GenericPalletizingConfigurationComparer m_genericPalletizingConfigurationComparer = null;

        private WsNode m_wsPlmNode = null;
        private WsNode m_wsConfigNode = null;
        private List<ConfigParamsNode> m_oldDifferences = null;

        private bool m_isSaved = false;
        private bool m_isCancelled = false;

        #endregion

        #region Accesseurs

        /// <summary>
        /// Indexeur de l'utilistion de la méthode Save.
        /// </summary>
        public bool Saved
        {
            get { return m_isSaved; }
            internal set { m_isSaved = value; }
        }

        /// <summary>
        /// Indexeur de l'utilistion de la méthode Cancel.
        /// </summary>
        public bool Cancelled
        {
            get { return m_isCancelled; }
            internal set { m_isCancelled = value; }
        }

        /// <summary>
        /// Indexeur du noeud PLM.
        /// </summary>
        protected WsNode WsPlmNode
        {
            get { return m_wsPlmNode; }
        }
        /// <summary>
        /// Indexeur du noeud de configuration.
        /// </summary>
        protected WsNode WsConfigNode
        {
            get { return m_wsConfigNode; }
        }

        /// <summary>
        /// Indexeur du comparateur de configuration générique.
        /// </summary>
        protected Interface.GenericPalletizingConfigurationComparer GenericPalletizingConfigurationComparer
        {
            get { return m_genericPalletizingConfigurationComparer; }
            set { m_genericPalletizingConfigurationComparer = value; }
        }

        /// <summary>
        /// Indexeur de l'id du poste courant.
        /// </summary>
        public int WsId
        {
            get { return m_workstationViewRow.WS_ID.ToInt32(); }
        }

        #endregion

        #region Constructeurs

        public FormPalletisingCompareBaseManager(WorkstationViewRow workstationViewRow)
        {
            //On conserve dans une variable interne du form la station passée en paramètre.
            m_workstationViewRow = workstationViewRow;

            //Création du convertisseur d'unités.
            m_unitMgr = new UnitConverter();
            // Values are shown with two decimals and a dot separator in metric units, whatever the
            // workstation's regional settings.
            m_unitMgr.SP_Nb_Decimale = 2;
            m_unitMgr.SP_separation_decimale = DecimalSeparator.Dot;
            m_unitMgr.SP_Type = MeasurementType.Metric;
            m_unitMgr.SP_Unite = Param.Unite;

            //Initialisation du titre du formulaire.
            Form.Titre = "@Standardisation des configurations@";

            Form.compareControl1.AdvTreeLeft.ImageList = Form.ilNodes;
            Form.compareControl1.AdvTreeRight.ImageList = Form.ilNodes;

            //Construction des colonnes de l'arbre.
            BuildColumns();

            //Permet de gérer le fait que les valeurs de progression sont déjà mises à jour lors de l'appel des autres méthodes.
            threadLoadingEnabled = true;
        }

        #endregion

        #region Methodes protégées

        protected override void AfterSave()
        {
            base.AfterSave();

            Saved = true;
        }

        protected override void Cancel()
        {
            base.Cancel();

            // The buttons are disabled before quitting so no save or cancel can start while the
            // form closes.
            Cancelled = true;
            Enable_BtnSave(false);
            Enable_BtnCancel(false);
            Action_Quit();
        }

        /// <summary>
        /// Méthode BackgroundWork ne pouvant être déclarée, on utilise le AfterOpenAndNew.
        /// C'est ici que l'on initialise les noeuds.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // A value of -1 is passed while the configurations load, before the final 100 is
            // reported once the form is visible.
            ReportLoadingProgress(-1, "@Chargement des configurations@");

            //Permet d'initialiser la séquence de tri des éléments en différence.
            if (GenericPalletizingConfigurationComparer != null)
                InvokeMethod(new System.Windows.Forms.MethodInvoker(ApplyDataSource));
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            //On affiche les en-têtes et le noeud du poste.
            InvokeMethod(new System.Windows.Forms.MethodInvoker(InitialisationNodesDisplay));

            ReportLoadingProgress(100, "@Chargement terminé@");
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            //Ici on construit les évènements utilisés dans tout les formulaires de standardisation.
            Form.btnBarAdd.Click += contextMenuForm1AddToLeft;
            Form.btnBarUpdate.Click += contextMenuForm1UpdateToLeft;
            AfterDiffClick += compareControl1AfterDiffClick;

            //Synchroniser la sélection des deux arbres lors du clique d'un élément de l'arbre.
            Form.compareControl1.AdvTreeLeft.SelectionChanged += new System.EventHandler(this.previewTreeView_SelectionChanged);
            Form.compareControl1.AdvTreeRight.SelectionChanged += new System.EventHandler(this.previewTreeView_SelectionChanged);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            //Ici on supprime les évènements utilisés dans tout les formulaires de standardisation.
            Form.btnBarAdd.Click -= contextMenuForm1AddToLeft;
            Form.btnBarUpdate.Click -= contextMenuForm1UpdateToLeft;
            AfterDiffClick -= compareControl1AfterDiffClick;

            //Suppression de la synchronisation de la sélection des deux arbres.
            Form.compareControl1.AdvTreeLeft.SelectionChanged -= new System.EventHandler(this.previewTreeView_SelectionChanged);
            Form.compareControl1.AdvTreeRight.SelectionChanged -= new System.EventHandler(this.previewTreeView_SelectionChanged);
        }

        protected virtual void BuildColumns(bool addButton = true)
        {
            //On créé les colonnes des deux arbres ainsi que celle contenant un bouton permettant d'importer les configurations du PLM..
            ColumnHeader column = new ColumnHeader();
            column.ColumnName = "@Configuration@";
            column.Name = "SP_CONFIG";
            column.Text = "@Propriété@";
            column.SortingEnabled = false;
            column.Width.AutoSize = true;
            ColumnHeader column2 = new ColumnHeader();
            column2.ColumnName = "@Configuration@";
            column2.Name = "ItemDSc";
            column2.Text = "@Propriété@";
            column2.Width.Absolute = 120;
            column2.SortingEnabled = false;
            ColumnHeader column3 = new ColumnHeader();
            column3.ColumnName = "@Configuration@";
            column3.Name = "ValueDsc";
            column3.Text = "@Propriété@";
            column3.Width.AutoSize = true;
            column3.SortingEnabled = false;
            ColumnHeader column4 = new ColumnHeader();
            column4.ColumnName = "@Configuration@";
            column4.Name = "ValueDsp";
            column4.Text = "@Propriété@";
            column4.Width.Absolute = 120;
            column4.SortingEnabled = false;
            ColumnHeader column5 = new ColumnHeader();
            //Colonne contenant le bouton d'ajout dans l'arbre de droite.
            if (addButton)
            {
                // Without the button column the fifth header is created but never added, so only
                // the left tree gets two columns and the right tree two.
                column5.Name = "SP_ADD";
                column5.SortingEnabled = false;
                column5.Width.Absolute = 15;
            }

            Form.compareControl1.AdvTreeLeft.Columns.Add(column);
            Form.compareControl1.AdvTreeLeft.Columns.Add(column2);
            Form.compareControl1.AdvTreeRight.Columns.Add(column3);
            Form.compareControl1.AdvTreeRight.Columns.Add(column4);
            if (addButton)
                Form.compareControl1.AdvTreeRight.Columns.Add(column5);
        }

        #endregion

        #region Construction de l'arbre

        /// <summary>
        /// Méthode permettant d'ajouter les éléments et les postes dans les arbres.
        /// </summary>
        private void InitialisationHierarchy()
        {
            //Création de la racine de l'arbre.
            m_wsPlmNode = new WsNode(m_workstationViewRow.WS_ID.ToInt32(), m_workstationViewRow.WS_NAM.ToString());
            //Initialisation de la racine de l'arbre de la station.
            m_wsConfigNode = new WsNode(m_workstationViewRow.WS_ID.ToInt32(), m_workstationViewRow.WS_NAM.ToString());
            // Both roots are linked to each other so that selection syncing and the difference
            // view can move from one side to the other; the comparer is sorted before the lists
            // are walked so both trees are filled in the same order.
            m_wsPlmNode.NodeAttached = m_wsConfigNode;
            m_genericPalletizingConfigurationComparer.Sort();
            m_wsConfigNode.NodeAttached = m_wsPlmNode;

            //On ajoute les objets PLM dans l'arbre.
            foreach (var tmpItem in m_genericPalletizingConfigurationComparer.ConfigParamsList1)
            {
                ConfigParamsNode configParamsNode = CreateConfigParamsNode(tmpItem, m_unitMgr);
                //Ajout de l'élément dans l'arbre.
                AddItemToTreeView(m_wsPlmNode, configParamsNode, false);

                //Si l'élément fait partie des différences on modifie son état.
                if (tmpItem.State == ItemState.Unknown)
                {
                    // Only existing items are checked against the differences; on the left side
                    // such an item is marked Center, which later makes it a candidate for deletion
                    // by the update-all button.
                    if (m_genericPalletizingConfigurationComparer.Differences.Contains(tmpItem))
                        configParamsNode.StateNode = StateNode.ToTest;
                }
            }

            //On ajoute les objets de la station dans l'arbre.
            foreach (var tmpItem in m_genericPalletizingConfigurationComparer.ConfigParamsList2)
            {
                ConfigParamsNode configParamsNode = CreateConfigParamsNode(tmpItem, m_unitMgr);
                //Ajout de l'élément dans l'arbre.
                AddItemToTreeView(m_wsConfigNode, configParamsNode, true);

                //Si l'élément fait partie des différences on propose son ajout, sinon on compare ses valeurs.
                if (tmpItem.State == ItemState.Unknown)
                {
                    if (m_genericPalletizingConfigurationComparer.Differences.Contains(tmpItem))
                    {
                        // On the station side an existing item listed in the differences is
                        // missing on the left, so it is marked ValueOnly and given the import
                        // button.
                        configParamsNode.StateNode = StateNode.Incomplete;
                        //On ajoute le bouton permettant de copier dans l'arbre de gauche.
                        configParamsNode.SmallAddButtonClick += SmallAddButton_Click;
                    }
                    else
                    {
                        // Items present on both sides are paired by Name; the pairing and the
                        // value comparison happen only when exactly one left node carries that
                        // Name, otherwise the item stays unlinked and unmarked.
                        Node[] nd = m_wsPlmNode.Nodes.Find(configParamsNode.Name, true);
                        if (nd != null && nd.Length == 1 && nd[0] is ConfigParamsNode)
                        {
                            ConfigParamsNode leftNode = (ConfigParamsNode)nd[0];
                            configParamsNode.NodeAttached = leftNode;
                            leftNode.NodeAttached = configParamsNode;

                            // When the values differ both nodes become CenterSigma and each one
                            // highlights only its unequal properties; the right node alone gets
                            // the update button.
                            if (!configParamsNode.ConfigParams.CompareConfigValues(leftNode.ConfigParams))
                            {
                                configParamsNode.StateNode = StateNode.Different;
                                leftNode.StateNode = StateNode.Different;
                                configParamsNode.CopyStateNode(configParamsNode.ConfigParams.UnequalConfigProperties, true);
                                leftNode.CopyStateNode(leftNode.ConfigParams.UnequalConfigProperties, false);
                                //On ajoute le bouton permettant de mettre à jour dans l'arbre de gauche.
                                configParamsNode.SmallUpdateButtonClick += SmallUpdateButton_Click;
                            }
                        }
                    }
                }
            }
        }

        private void AddItemToTreeView(WsNode parentNode, ConfigParamsNode childNode, bool check)
        {
            BaseCompareNode itemChild = null;
            // The group node for an item type is reused when one already exists under the station
            // node; otherwise it is created once, so items of the same type share one group.
            Node[] nd = parentNode.Nodes.Find(childNode.GetParentSearchName(), false);
            if (nd != null && nd.Length != 0)
                itemChild = (BaseCompareNode)nd[0];
            else
            {
                itemChild = CreateConfigRootNode(childNode.ConfigParams);
                //On ajoute le noeud racine du type d'élément.
                parentNode.Nodes.Add(itemChild);
                itemChild.Expand(eTreeAction.Code);
            }

            if (itemChild != null)
                itemChild.Nodes.Add(childNode);

            //Faire une recherche pour associer le noeud racine de même type de l'arbre de gauche.
            if (check)
            {
                // Only station-side group nodes are linked to the left group of the same item
                // type, and only when that match is unique.
                Node[] nd2 = m_wsPlmNode.Nodes.Find(childNode.ConfigParams.ItemType.ToString(), false);
                if (nd2 != null && nd2.Length == 1 && nd2[0] is BaseCompareNode)
                {
                    itemChild.NodeAttached = (BaseCompareNode)nd2[0];
                    ((BaseCompareNode)nd2[0]).NodeAttached = itemChild;
                }
            }
        }

        #endregion

        #region Evènements liés au bouton importer

        /// <summary>
        /// L'évènement permet d'ajouter tout les objets manquant contenu dans PLM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuForm1AddToLeft(object sender, EventArgs e)
        {
            //On évite le repaint de Form..
            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();

            try
            {
                OnContextMenuForm1AddToLeft(m_wsConfigNode.Nodes);
                m_wsConfigNode.ExpandAll(eTreeAction.Code);
            }
            finally
            {
                Form.compareControl1.AdvTreeLeft.EndUpdate();
                Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        private void OnContextMenuForm1AddToLeft(NodeCollection nodeCollection)
        {
            foreach (BaseCompareNode child in nodeCollection)
            {
                if (child is ConfigParamsNode)
                {
                    ConfigParamsNode rightNode = (ConfigParamsNode)child;
                    //Seuls les éléments marqués à ajouter sont importés.
                    if (rightNode.StateNode == StateNode.Incomplete)
                        AddToLeft(rightNode);
                }

                OnContextMenuForm1AddToLeft(child.Nodes);
            }
        }


        private void SmallAddButton_Click(object sender, EventArgs e)
        {
            if (sender is ConfigParamsNode)
                AddToLeft((ConfigParamsNode)sender);
        }

        /// <summary>
        /// Cette méthode permet d'ajouter les données de l'élément
        /// dans la configuration courante.
        /// </summary>
        protected virtual void AddToLeft(ConfigParamsNode rightNode)
        {
            //On recherche le noeud de l'arbre de gauche dont le Name est identique à celui de l'arbre de droite.
            Node[] node = m_wsPlmNode.Nodes.Find(rightNode.Name, true);
            // Import happens only for a unique left node that is still marked ToCreate; an item
            // already imported or an ambiguous name is ignored, so clicking twice does nothing.
            if (node != null && node.Length == 1 && node[0] is ConfigParamsNode)
            {
                ConfigParamsNode leftNode = (ConfigParamsNode)node[0];
                if (leftNode.ConfigParams.State == ItemState.Dummy)
                {
                    try
                    {
                        //On remplace les données de l'objet contenus dans la station par ceux contenus dans le PLM.
                        ImportConfigNodeData(rightNode);

                        // The tree state changes only after the import hook has returned without
                        // error; if it throws, the nodes keep their marks and the button stays
                        // visible, so the import can be tried again.
                        leftNode.NodeAttached = rightNode;
                        //On repasse le statut de l'objet contenu dans le PLM -> null.
                        leftNode.ConfigParams.State = ItemState.Normal;
                        //On met à jour les colonnes de l'arbre de gauche.
                        leftNode.UpdateCells();

                        rightNode.NodeAttached = leftNode;
                        //On modifie la couleur de l'objet contenu dans la station <- null.
                        rightNode.StateNode = StateNode.Same;

                        //On retire le bouton
                        rightNode.HideSmallButton();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex);
                    }
                }
            }
        }

        #endregion

        #region <- MAJ

        /// <summary>
        /// Permet de mettre à jour les données contenues dans les arbres pour l'objet courant.
        /// </summary>
        private void SmallUpdateButton_Click(object sender, EventArgs e)
        {
            if (sender is ConfigParamsNode)
                UpdateToLeft((ConfigParamsNode)sender);
        }

        /// <summary>
        /// Permet de mettre à jour l'objet marqué comme modifié dans la configuration de l'utilisateur.
        /// </summary>
        protected virtual void UpdateToLeft(ConfigParamsNode rightNode)
        {
            //On recherche le noeud de l'arbre de gauche dont le Name est identique à celui de l'arbre de droite.
            Node[] node = m_wsPlmNode.Nodes.Find(rightNode.Name, true);
            if (node != null && node.Length == 1 && node[0] is ConfigParamsNode)
            {
                ConfigParamsNode leftNode = (ConfigParamsNode)node[0];
                try
                {
                    //On met à jour les données dans la base de données de la station.
                    UpdateConfigNodeData(rightNode);

                    //On met à jour le PLM dans tous les cas.
                    leftNode.ConfigParams = rightNode.ConfigParams;

                    //on repasse le statut de l'objet contenu dans le PLM <- null
                    leftNode.StateNode = StateNode.Same;
                    //on met à jour les colonnes de l'arbre de gauche.
                    leftNode.UpdateCells();

                    //On remplace les valeurs PLM de l'objet contenu dans la station.
                    rightNode.NodeAttached = leftNode;
                    //on repasse le statut de l'objet contenu dans la station <- null
                    rightNode.StateNode = StateNode.Same;

                    rightNode.HideSmallButton();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex);
                }
            }
        }

        #endregion

        /// <summary>
        /// L'évènement previewTreeView_SelectionChanged permet 
        /// de synchroniser la sélection des deux arbres lors du clique d'un élément de l'arbre.
        /// </summary>
        private void previewTreeView_SelectionChanged(object sender, EventArgs e)
        {
            ConfigParamsNode configParamsNode;

            //On récupère l'objet d'envoi
            SpTreeView left = (SpTreeView)sender;
            //On récupère l'objet de récéption.
            SpTreeView right = left == Form.compareControl1.AdvTreeLeft ? Form.compareControl1.AdvTreeRight : Form.compareControl1.AdvTreeLeft;

            //Si il n'y a pas de noeud selectioné ou qu'il y a plusieurs noeuds selectionés on ne fait rien.
            if (left.SelectedNode != null && left.SelectedNodes.Count <= 1)
            {
                //Si l'objet sélectionné dans l'arbre est un Composant de type ConfigParamsNode
                if (left.SelectedNode is ConfigParamsNode)
                {
                    // Detach the other tree's handler while selecting there, otherwise the
                    // selection set on that side would raise this handler again and bounce the
                    // selection back and forth between the two trees.
                    right.SelectionChanged -= previewTreeView_SelectionChanged;

                    configParamsNode = (ConfigParamsNode)left.SelectedNode;

                    //Si il y a un composant associé non sélectionné on l'affiche également.
                    if (configParamsNode.StateNode == StateNode.Same && configParamsNode.NodeAttached != null && !configParamsNode.NodeAttached.IsSelected)
                    {
                        configParamsNode.NodeAttached.TreeControl.SelectedNode = configParamsNode.NodeAttached;
                        configParamsNode.NodeAttached.TreeControl.SelectedNode.EnsureVisible();
                    }
                    else
                    {
                        //On déselectionne l'élément courant.
                        if (right.SelectedNode != null)
                            right.DeselectNode(right.SelectedNode, eTreeAction.Code);
                    }

                    // Re-attach only after the programmatic selection or deselection is done, so
                    // user clicks on that tree are synchronised again.
                    right.SelectionChanged += previewTreeView_SelectionChanged;
                }
                else
                {
                    // Same detach and re-attach as above: selecting a root or station node clears
                    // the matching selection on the other side without triggering the reverse
                    // sync.
                    right.SelectionChanged -= previewTreeView_SelectionChanged;
                    right.DeselectNode(right.SelectedNode, eTreeAction.Code);
                    right.SelectionChanged += previewTreeView_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// L'évènement permet de mettre à jour l'ensemble des objets marqués comme modifiées dans la configuration de l'utilisateur.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuForm1UpdateToLeft(object sender, EventArgs e)
        {
            //On évite le repaint des formulaires.
            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();

            try
            {
                // Order matters: first collect the left items in the Center state whose deletion
                // is accepted, then remove them, then import the missing items and finally update
                // the differing ones. Running the import first would leave the obsolete left items
                // in place beside the imported ones.
                OnContextMenuForm1UpdateToLeft(m_wsPlmNode.Nodes);
                if (m_oldDifferences != null)
                {
                    foreach (var tmpItem in m_oldDifferences)
                    {
                        // Each collected left node also has a namesake on the station side, found
                        // by Name across the whole tree; it is removed only when exactly one match
                        // exists, so an ambiguous name leaves the right tree untouched.
                        Node[] nd = m_wsConfigNode.Nodes.Find(tmpItem.Name, true);
                        if (nd != null && nd.Length == 1 && nd[0] is ConfigParamsNode)
                            nd[0].Remove();

                        tmpItem.Remove();
                    }
                    // Reset so a second click on the update button does not try to remove nodes
                    // that are already detached.
                    m_oldDifferences = null;
                }

                // Re-walks the station side: only nodes still in the ValueOnly state are imported,
                // so items already handled one by one are skipped.
                OnContextMenuForm1AddToLeft(m_wsConfigNode.Nodes);
                OnContextMenuForm1UpdateNoChanges(m_wsConfigNode.Nodes);
            }
            finally
            {
                Form.compareControl1.AdvTreeLeft.EndUpdate();
                Form.compareControl1.AdvTreeRight.EndUpdate();
            }
        }

        /// <summary>
        /// Méthode récursive permettant de supprimer et de collecter les éléments en différence.
        /// </summary>
        private void OnContextMenuForm1UpdateToLeft(NodeCollection nodeCollection)
        {
            foreach (BaseCompareNode child in nodeCollection)
            {
                if (child is ConfigParamsNode)
                {
                    ConfigParamsNode rightNode = (ConfigParamsNode)child;
                    if (rightNode.StateNode == StateNode.ToTest)
                    {
                        // A node is collected only when the deletion hook returns true; the base
                        // hook always accepts, and a derived form can refuse and keep the item in
                        // the tree.
                        if (DeleteConfigNodeData(rightNode))
                        {
                            if (m_oldDifferences == null)
                                m_oldDifferences = new List<ConfigParamsNode>();
                            m_oldDifferences.Add(rightNode);
                        }
                    }
                }

                OnContextMenuForm1UpdateToLeft(child.Nodes);
            }
        }

        /// <summary>
        /// Méthode récursive permettant de mettre à jour les données modifiées.
        /// </summary>
        private void OnContextMenuForm1UpdateNoChanges(NodeCollection nodeCollection)
        {
            foreach (BaseCompareNode child in nodeCollection)
            {
                if (child is ConfigParamsNode)
                {
                    ConfigParamsNode rightNode = (ConfigParamsNode)child;
                    if (rightNode.StateNode == StateNode.Different)
                        UpdateToLeft(rightNode);
                }

                OnContextMenuForm1UpdateNoChanges(child.Nodes);
            }
        }

        private void compareControl1AfterDiffClick(object sender, EventArgs e)
        {
            if (m_wsPlmNode != null && m_wsPlmNode.Nodes.Count > 0)
                m_wsPlmNode.ExpandAll(eTreeAction.Code);
        }

        /// <summary>
        /// Méthode permettant de comparer les configurations et d'ajouter les noeuds dans les arbres.
        /// </summary>
        private void ApplyDataSource()
        {
            // Only the right tree is held from repainting while the comparison runs and both roots
            // are attached.
            Form.compareControl1.AdvTreeRight.BeginUpdate();

            m_genericPalletizingConfigurationComparer.Compare(true);
            InitialisationHierarchy();

            // The roots are attached only when the hierarchy produced both of them.
            if (m_wsPlmNode != null && m_wsConfigNode != null)
            {
                Form.compareControl1.AdvTreeLeft.Nodes.Add(m_wsPlmNode);
                Form.compareControl1.AdvTreeRight.Nodes.Add(m_wsConfigNode);
            }

            Form.compareControl1.AdvTreeRight.EndUpdate();
        }

        /// <summary>
        /// Méthode permettant d'afficher les différents noeuds.
        /// </summary>
        private void InitialisationNodesDisplay()
        {
            Form.compareControl1.HeaderTextLeft = Variables.DisplayModuleName;
            Form.compareControl1.HeaderTextRight = Traduction.TradWord("@Poste@");
            //On affiche le noeud du poste sélectionné.
            if (m_wsPlmNode != null)
                m_wsPlmNode.Expand();
        }

        /// <summary>
        /// Empty hook: a derived form writes the imported item to the station; throwing here leaves
        /// the node unchanged.
        /// </summary>
        protected virtual void ImportConfigNodeData(ConfigParamsNode configNode)
        {
        }

        protected virtual void UpdateConfigNodeData(ConfigParamsNode configNode)
        {
        }

        /// <summary>
        /// Returning false keeps the item out of the list removed by the update-all button.
        /// </summary>
        protected virtual bool DeleteConfigNodeData(ConfigParamsNode configNode)
        {
            return true;
        }

        protected virtual ConfigParamsNode CreateConfigParamsNode(Interface.GenericConfigParams configParams, UnitConverter unitMgr)
        {
            return new ConfigParamsNode(configParams, unitMgr);
        }

        protected virtual BaseCompareNode CreateConfigRootNode(Interface.GenericConfigParams configParams)
        {
            return new ConfigParamsRootNode(configParams.ItemType);
        }
    }
}
