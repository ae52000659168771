namespace Jalvavel.Forms.Plm.Import {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Tools;
    using ValvoNia.UI;
    using NormeLin;
    using NormeLin.Base.Project;
    using NormeLin.Plm.Import;
    using NormeLin.Plm.Import.Bridador_Assembly;
    using NormeLin.Plm.Import.Bridador_AssemblyTool;
    using NormeLin.Plm.Import.Bridador_Assembly_Block_Tooling;
    using NormeLin.Plm.Import.Bridador_Assembly_Weld;
    using NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid;
    using NormeLin.Plm.Import.Bridador_Drawing;
    using NormeLin.Plm.Import.Bridador_KeyAss;
    using NormeLin.Plm.Import.Bridador_KeyAss_Guid;
    using NormeLin.Plm.Import.Bridador_KeyAss_Item;
    using NormeLin.Plm.Import.Bridador_KeyDwg;
    using NormeLin.Plm.Import.Bridador_KeyDwg_Item;
    using NormeLin.Plm.Import.Bridador_Part;
    using NormeLin.Plm.Import.Bridador_PartTool;
    using NormeLin.Plm.Import.Bridador_Project;
    using Jalvavel.Forms.Base;
    using ElnoRa;
    using ElnoRa.Data;
    using NormeLin.Plm.Part;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using MessageBox = ElnoRa.MessageBox;
    using Traduction = ValvoNia.Base.Traduction;
    using Log = ValvoNia.UI.Log;
    /// <summary>
    ///   Fenêtre permettant de comparer les données d'import d'un projet avec celles en base.
    /// </summary>
    /// <remarks>
    ///   En fonction de la tache qui a importé le projet, le mode de comparaison change.
    ///   Si le projet a été importé lors de la comparaison globale, il faut simplement remplacer les données global par celles d'import.
    ///   En revanche, lorsqu'il est importé lors de la comparaison de révision, il est important de conserver l'état du projet du state tag.
    /// </remarks>
    public sealed partial class FormCompareImportManager : FormBaseDialogManager<FormCompareImport> {

        #region Variables privées

        /// <summary>
        ///   Jeux d'informations du projet d'import
        /// </summary>
        private Bridador_Project_Table _bridadorProjectTable = null;

        /// <summary>
        ///   Jeux d'informations du bloc d'import
        /// </summary>
        private Bridador_Drawing_Table _bridadorDrawingTable = null;

        /// <summary>
        ///   Jeux d'informations de l'assemblage d'import
        /// </summary>
        private Bridador_Assembly_Table _bridadorAssemblyTable = null;

        /// <summary>
        ///   Jeux d'informations des outillages d'import
        /// </summary>
        private Bridador_AssemblyTool_Table _bridadorAssemblyToolTable = null;

        /// <summary>
        ///   Jeux d'informations des blocs et outillages d'import
        /// </summary>
        private Bridador_Assembly_Block_Tooling_Table _bridadorAssemblyBlockToolingTable = null;

        /// <summary>
        ///   Jeux d'informations des soudures d'assemblage d'import
        /// </summary>
        private Bridador_Assembly_Weld_Table _bridadorAssemblyWeldTable = null;

        /// <summary>
        ///   Jeux d'informations des guids des soudures d'assemblage d'import
        /// </summary>
        private Bridador_Assembly_Weld_Guid_Table _bridadorAssemblyWeldGuidTable = null;

        /// <summary>
        ///   Jeux d'informations des pièces d'import
        /// </summary>
        private Bridador_Part_Table _bridadorPartTable = null;

        /// <summary>
        ///   Jeux d'informations des références du bloc d'import
        /// </summary>
        private Bridador_KeyDwg_Table _bridadorKeyDwgTable = null;

        /// <summary>
        ///   Jeux d'informations des références de l'assemblage d'import
        /// </summary>
        private Bridador_KeyAss_Table _bridadorKeyAssTable = null;

        /// <summary>
        ///   Jeux d'informations des outillages des pièces d'import
        /// </summary>
        private Bridador_PartTool_Table _bridadorPartToolTable = null;

        /// <summary>
        ///   Jeux d'informations des composants des références de l'assemblage d'import
        /// </summary>
        private Bridador_KeyAss_Item_Table _bridadorKeyAssItemTable = null;

        /// <summary>
        ///   Jeux d'informations des guids des références de l'assemblage d'import
        /// </summary>
        private Bridador_KeyAss_Guid_Table _bridadorKeyAssGuidTable = null;

        /// <summary>
        ///   Jeux d'informations des composants des références du bloc d'import
        /// </summary>
        private Bridador_KeyDwg_Item_Table _bridadorKeyDwgItemTable = null;

        /// <summary>
        ///   Liste des projets a mettre a jour dans l'import
        /// </summary>
        private List<string> _bradavanProjectUpdate = null;

        /// <summary>
        ///   Vrai lorsque l'action doit également être appliquée aux nœuds enfants
        /// </summary>
        private bool _applyChildren = false;

        /// <summary>
        ///   Gére si des noeuds ont été supprimés de la colonne PLM
        /// </summary>
        private bool _nodesModified = false;

        /// <summary>
        ///   Mode de comparaison
        /// </summary>
        private ProjectCompareMode _compareMode;

        /// <summary>
        ///   Résultat de l'ouverture de la fenêtre
        /// </summary>
        private DialogResult _dialogResult = DialogResult.Cancel;

        /// <summary>
        ///   Nombre d'import
        /// </summary>
        private int _noImport = -1;
        #endregion

        #region Propriétés

        /// <summary>
        ///   Jeu d'informations du projet importé
        /// </summary>
        public Bridador_Project_Table BridadorProjectTable {
            get { return _bridadorProjectTable; }
            set { _bridadorProjectTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des blocs importés
        /// </summary>
        public Bridador_Drawing_Table BridadorDrawingTable {
            get { return _bridadorDrawingTable; }
            set { _bridadorDrawingTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des assemblages importés
        /// </summary>
        public Bridador_Assembly_Table BridadorAssemblyTable {
            get { return _bridadorAssemblyTable; }
            set { _bridadorAssemblyTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des outillages importés
        /// </summary>
        public Bridador_AssemblyTool_Table BridadorAssemblyToolTable {
            get { return _bridadorAssemblyToolTable; }
            set { _bridadorAssemblyToolTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des blocs et outillages assemblages importés
        /// </summary>
        public Bridador_Assembly_Block_Tooling_Table BridadorAssemblyBlockToolingTable {
            get { return _bridadorAssemblyBlockToolingTable; }
            set { _bridadorAssemblyBlockToolingTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des soudures d'assemblage importés
        /// </summary>
        public Bridador_Assembly_Weld_Table BridadorAssemblyWeldTable {
            get { return _bridadorAssemblyWeldTable; }
            set { _bridadorAssemblyWeldTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des guids des soudures d'assemblage importés
        /// </summary>
        public Bridador_Assembly_Weld_Guid_Table BridadorAssemblyWeldGuidTable {
            get { return _bridadorAssemblyWeldGuidTable; }
            set { _bridadorAssemblyWeldGuidTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des pièces importés
        /// </summary>
        public Bridador_Part_Table BridadorPartTable {
            get { return _bridadorPartTable; }
            set { _bridadorPartTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des références de bloc importés
        /// </summary>
        public Bridador_KeyDwg_Table BridadorKeyDwgTable {
            get { return _bridadorKeyDwgTable; }
            set { _bridadorKeyDwgTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des références d'assemblage importés
        /// </summary>
        public Bridador_KeyAss_Table BridadorKeyAssTable {
            get { return _bridadorKeyAssTable; }
            set { _bridadorKeyAssTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des composants des références d'assemblage importés
        /// </summary>
        public Bridador_KeyAss_Item_Table BridadorKeyAssItemTable {
            get { return _bridadorKeyAssItemTable; }
            set { _bridadorKeyAssItemTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des composants des références de bloc importés
        /// </summary>
        public Bridador_KeyDwg_Item_Table BridadorKeyDwgItemTable {
            get { return _bridadorKeyDwgItemTable; }
            set { _bridadorKeyDwgItemTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des guids des références d'assemblage importés
        /// </summary>
        public Bridador_KeyAss_Guid_Table BridadorKeyAssGuidTable {
            get { return _bridadorKeyAssGuidTable; }
            set { _bridadorKeyAssGuidTable = value; }
        }

        /// <summary>
        ///   Jeu d'informations des outillages des pièces d'import
        /// </summary>
        public Bridador_PartTool_Table BridadorPartToolTable {
            get { return _bridadorPartToolTable; }
            set { _bridadorPartToolTable = value; }
        }

        /// <summary>
        ///   Numéro d'import dans le PLM
        /// </summary>
        public int NoImport {
            get { return _noImport; }
            set { _noImport = value; }
        }

        /// <summary>
        ///  Résultat de l'ouverture de la fenêtre. Valeur pouvant être
        ///  <c>DialogResult.OK</c> ou <c>DialogResult.Cancel</c>.
        /// </summary>
        public DialogResult DialogResult {
            get { return _dialogResult; }
        }

        /// <summary>
        ///   Liste des projets a mettre a jour dans l'import
        /// </summary>
        public List<string> BradavanProjectUpdate {
            get { return _bradavanProjectUpdate; }
            set { _bradavanProjectUpdate = value; }
        }
        #endregion

        #region Constructeur

        /// <summary>
        ///   Constructeur de la fenêtre
        /// </summary>
        /// <param name="mode">Mode de comparaison</param>
        public FormCompareImportManager(ProjectCompareMode mode) : base() {
            _compareMode = mode;
        }
        #endregion

        #region Evenements

        /// <summary>
        ///   Permet de mettre en place les evenements de la fenêtre
        /// </summary>
        protected override void HandleEvents() {
            // Déclaration des evênements standard
            base.HandleEvents();
            Form.Shown += FormShown;
            Form.btnBarUpdate.Click += BtnBarUpdateClick;
            Form.btnBarAdd.Click += BtnBarAddClick;
            Form.btnBarRemove.Click += BtnBarRemoveClick;
            Form.btnOk.Click += BtnOkClick;
            Form.btnCancel.Click += BtnCancelClick;
            Form.compareControl1.AdvTreeRight.CellUnselected += AdvTreeRightCellUnselected;
            Form.KeyDown += FormKeyDown;
        }

        /// <summary>
        ///   Permet de retirer les evenements au controles de la fenêtre
        /// </summary>
        protected override void UnhandleEvents() {
            // Suppression des evênements standard
            base.UnhandleEvents();
            Form.KeyDown -= FormKeyDown;
            Form.Shown -= FormShown;
            Form.btnBarUpdate.Click -= BtnBarUpdateClick;
            Form.btnBarAdd.Click -= BtnBarAddClick;
            Form.btnBarRemove.Click -= BtnBarRemoveClick;
            Form.btnCancel.Click -= BtnCancelClick;
            Form.btnOk.Click -= BtnOkClick;
            Form.compareControl1.AdvTreeRight.CellUnselected -= AdvTreeRightCellUnselected;
        }
        #endregion

        #region Publique
        /// <summary>
        ///   Permet de charger le contrôle et les éléments complémentaires
        /// </summary>
        /// <remarks>Cette rôle est mise à vrai afin de pouvoir effectuer
        /// des taches supplémentaires après le chargement du contrôle</remarks>
        public override void Load() {
            //Chargement du controle
            base.Load();
            Form.compareControl1.LoadControl();
        }

        /// <summary>
        ///   gère la tradituction des controles et éléments supplémentaires
        /// </summary>
        /// <remarks>Cette rôle est mise à vrai afin de pouvoir effectuer
        /// des taches supplémentaires</remarks>
        protected override void Trad() {
            // Tradution par défaut ded composants forms
            base.Trad();
            Form.compareControl1.HeaderTextLeft = Traduction.TradWord(1358);
            var modes = ValvoNia.Base.TradCombos.ProjectCompareModeCollection.GetAll();
            modes.DoTrad();
            var mode = modes.GetByValue((int)_compareMode);
            Form.compareControl1.HeaderTextRight = Traduction.TradWord(1360);
            Form.Text = Traduction.TradWord(Form.Text) + " - " + mode.TradText + " - ";
        }
        #endregion

        #region Evenements
        /// <summary>
        ///   Gère la construction de l'arborescence du projet importé
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void FormShown(object sender, EventArgs e) {
            BuildTreeImport();
        }

        /// <summary>
        ///   Gére si la touche echap est pressée afin de fermer la fenêtre
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Info sur la touche </param>
        private void FormKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                Form.btnCancel.RaiseClick();
            }
        }

        /// <summary>
        ///   Gère la sauvegarde du projet
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void BtnOkClick(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnOk);
            try {
                // Checking Enabled here also blocks clicks sent through RaiseClick, for example
                // from the Escape key.
                if (Form.btnOk.Enabled != true) {
                    return;
                }

                if (_nodesModified) {
                    var result = MessageBox.Show(Traduction.TradWord(3171), Traduction.TradWord(749), SP_Message_Image.Question, MessageBoxButtons.OKCancel);
                    // Cancelling at the confirmation closes the dialog without saving.
                    if (result == DialogResult.Cancel) {
                        Form.btnCancel.RaiseClick();
                        return;
                    }
                }

                // Save errors are shown to the user and the dialog result becomes Cancel.
                SaveData();
                Form.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                MessageBox.Show(ex);
                Form.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        ///   Gère la fermeture de la fenêtre
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void BtnCancelClick(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnCancel);
            try {
                if (Form.btnCancel.Enabled != true) {
                    return;
                }

                Form.DialogResult = DialogResult.Cancel;
            } catch (Exception ex) {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        ///   Gère la mise à jour des nœuds modifiés de la colonne du projet importé
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void BtnBarUpdateClick(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnBarUpdate);
            if (Form.btnBarUpdate.Enabled != true) {
                return;
            }

            // Both trees are frozen while applying because ApplyNode also changes the attached
            // nodes in the left tree.
            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();
            try {
                ApplyUpdatedNodes(Form.compareControl1.AdvTreeRight.Nodes);
            } catch (Exception ex) {
                MessageBox.Show(ex);
            }

            Form.compareControl1.AdvTreeLeft.EndUpdate();
            Form.compareControl1.AdvTreeRight.EndUpdate();
        }

        /// <summary>
        ///   Gère la suppression des nœuds absents de l'import dans la colonne du projet en base
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void BtnBarRemoveClick(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnBarRemove);
            if (Form.btnBarRemove.Enabled != true) {
                return;
            }

            try {
                RemoveDeletedNodes(Form.compareControl1.AdvTreeLeft.Nodes);
            } catch (Exception ex) {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        ///   Gère l'ajout des nœuds ajoutés de la colonne du projet importé
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Inutilisé</param>
        private void BtnBarAddClick(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnBarAdd);
            if (Form.btnBarAdd.Enabled != true) {
                return;
            }

            Form.compareControl1.AdvTreeLeft.BeginUpdate();
            Form.compareControl1.AdvTreeRight.BeginUpdate();
            try {
                ApplyAddedNodes(Form.compareControl1.AdvTreeRight.Nodes);
            } catch (Exception ex) {
                MessageBox.Show(ex);
            }

            Form.compareControl1.AdvTreeLeft.EndUpdate();
            Form.compareControl1.AdvTreeRight.EndUpdate();
        }

        /// <summary>
        ///   Referme le menu du bouton de la cellule désélectionnée
        /// </summary>
        /// <param name="sender">Inutilisé</param>
        /// <param name="e">Info sur la cellule</param>
        private void AdvTreeRightCellUnselected(object sender, AdvTreeCellEventArgs e) {
            // Closing the menu of the unselected cell stops a submenu from acting on a node that
            // is no longer selected.
            if (e.Cell.HostedItem != null) {
                ButtonItem itemboutons = e.Cell.HostedItem as ButtonItem;
                if (itemboutons != null) {
                    itemboutons.Expanded = false;
                }
            }
        }
        #endregion

        #region Private

        /// <summary>
        ///   Enregistre les données
        /// </summary>
        public void SaveData() {
            // bradavanModifyAss gathers (project, assembly) pairs and bradavanModifyBlock gathers (project,
            // part) pairs; IndexOf removes duplicates, assuming NodeIgnore compares by value.
            List<NodeIgnore> bradavanModifyAss = new List<NodeIgnore>();
            List<NodeIgnore> bradavanModifyBlock = new List<NodeIgnore>();
            for (int x = 0; x < Form.compareControl1.AdvTreeRight.Nodes.Count; x++) {
                SpCompareNode nodeproject = Form.compareControl1.AdvTreeRight.Nodes[x] as SpCompareNode;

                // Mise en place de l'état par défaut 
                if (nodeproject.StateNode == StateNode.Add || nodeproject.StateNode == StateNode.Update) {
                    Bridador_Project_Row prow = _bridadorProjectTable.FindPrimaryKey(nodeproject.Text);
                    if (prow != null) {
                        // BOO_ADD 2 marks a staging row that the user accepted for the next import
                        // step.
                        prow.BOO_ADD = 2;
                    }
                }

                for (int index = 0; index < nodeproject.Nodes.Count; index++) {
                    SpCompareNode nodedrawing = nodeproject.Nodes[index] as SpCompareNode;
                    // Mise en place de l'état par défaut 
                    if (nodedrawing.StateNode == StateNode.Add || nodedrawing.StateNode == StateNode.Update) {
                        Bridador_Drawing_Row lbdrow = _bridadorDrawingTable.FindPrimaryKey(nodeproject.Text, nodedrawing.Text);
                        if (lbdrow != null) {
                            lbdrow.BOO_ADD = 2;
                            // Si le nœud drawing a été ajouté, il faut aussi prendre en compte les références objets associées et les mettre a jours
                            if (nodedrawing.StateNode == StateNode.Add) {
                                // recherche des références principales
                                DataRow[] bradavan = _bridadorKeyDwgTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeproject.Text) + "' AND " +
                                                                               "DWG_NAM='" + StringFunctions.StringToRowFilter(nodedrawing.Text) + "'");
                                // mise en place des drapeaux pour toutes les références 
                                foreach (DataRow kw in bradavan) {
                                    kw["BOO_ADD"] = 2;
                                    // recherche les assemblages correspondant a la référence principale
                                    DataRow[] bradavan2 = _bridadorAssemblyTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeproject.Text) + "' AND " +
                                                                                      "ASS_NAM='" + StringFunctions.StringToRowFilter(kw["ASS_NAM"].ToString()) + "'");
                                    if (bradavan2.Length == 0) {
                                        continue;
                                    }

                                    // The linked assembly is also queued when its staging row
                                    // still has BOO_ADD 1.
                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(bradavan2[0]["BOO_ADD"], 0) == 1) {
                                        NodeIgnore nodebmodify2 = new NodeIgnore(nodeproject.Text, kw["ASS_NAM"].ToString());
                                        if (bradavanModifyAss.IndexOf(nodebmodify2) < 0) {
                                            bradavanModifyAss.Add(nodebmodify2);
                                        }
                                    }
                                }

                            }
                        }
                    }

                    for (int index1 = 0; index1 < nodedrawing.Nodes.Count; index1++) {
                        SpCompareNode nodeDrawingItem = nodedrawing.Nodes[index1] as SpCompareNode;
                        // Mise en place de l'état par défaut 
                        if (nodeDrawingItem.StateNode == StateNode.Add || nodeDrawingItem.StateNode == StateNode.Update) {
                            if (IsNodeToImport(nodeDrawingItem)) {
                                // recherche si la reference principale
                                Bridador_KeyDwg_Row kdrow = _bridadorKeyDwgTable.FindPrimaryKey(nodeproject.Text, nodedrawing.Text, nodeDrawingItem.Text, 0);
                                if (kdrow == null) {
                                    kdrow = _bridadorKeyDwgTable.FindPrimaryKey(nodeproject.Text, nodedrawing.Text, nodeDrawingItem.Text, 1);
                                }

                                if (kdrow != null) {
                                    kdrow.BOO_ADD = 2;
                                }

                                // Metter a jours les élément de la nomenclatures
                                Bridador_KeyDwg_Item_Row[] rowDwgItem = _bridadorKeyDwgItemTable.Select(String.Format("COM_NAM = '{0}' AND DWG_NAM = '{1}' AND ASS_NAM = '{2}'", StringFunctions.StringToRowFilter(nodeproject.Text), StringFunctions.StringToRowFilter(nodedrawing.Text), StringFunctions.StringToRowFilter(nodeDrawingItem.Text)));
                                if (rowDwgItem != null) {
                                    foreach (Bridador_KeyDwg_Item_Row kwItemRow in rowDwgItem) {
                                        kwItemRow.BOO_ADD = 2;
                                    }
                                }
                            }

                            if (nodeDrawingItem.StateNode == StateNode.Add) {
                                NodeIgnore nodebmodify1 = new NodeIgnore(nodeproject.Text, nodeDrawingItem.Text);
                                if (bradavanModifyAss.IndexOf(nodebmodify1) < 0) {
                                    bradavanModifyAss.Add(nodebmodify1);
                                }
                            }
                        }
                        for (int index2 = 0; index2 < nodeDrawingItem.Nodes.Count; index2++) {
                            SpCompareNode nodeAssembly = nodeDrawingItem.Nodes[index2] as SpCompareNode;
                            if (nodeAssembly.StateNode == StateNode.Add || nodeAssembly.StateNode == StateNode.Update) {
                                NodeIgnore nodebmodify = new NodeIgnore(nodeproject.Text, nodeAssembly.Text);
                                if (bradavanModifyBlock.IndexOf(nodebmodify) < 0) {
                                    bradavanModifyBlock.Add(nodebmodify);
                                }

                                if (IsNodeToImport(nodeAssembly)) {
                                    Bridador_KeyAss_Row arow = _bridadorKeyAssTable.FindPrimaryKey(nodeproject.Text, nodeDrawingItem.Text, nodeAssembly.Text);
                                    if (arow != null) {
                                        arow.BOO_ADD = 2;
                                    }

                                    Bridador_KeyAss_Item_Row[] rowAssembltItem = _bridadorKeyAssItemTable.Select(String.Format("COM_NAM = '{0}' AND ASS_NAM = '{1}' AND PCE_NAM = '{2}'", StringFunctions.StringToRowFilter(nodeproject.Text), StringFunctions.StringToRowFilter(nodeDrawingItem.Text), StringFunctions.StringToRowFilter(nodeAssembly.Text)));
                                    if (rowAssembltItem != null) {
                                        foreach (Bridador_KeyAss_Item_Row kwItemRow in rowAssembltItem) {
                                            kwItemRow.BOO_ADD = 2;
                                        }
                                    }

                                    Bridador_KeyAss_Guid_Row[] rowAssemblyItemGuid = _bridadorKeyAssGuidTable.Select(String.Format("COM_NAM = '{0}' AND DWG_NAM = '{1}' AND ASS_NAM = '{2}' AND PCE_NAM = '{3}'", StringFunctions.StringToRowFilter(nodeproject.Text), StringFunctions.StringToRowFilter(nodedrawing.Text), StringFunctions.StringToRowFilter(nodeDrawingItem.Text), StringFunctions.StringToRowFilter(nodeAssembly.Text)));
                                    if (rowAssemblyItemGuid != null) {
                                        foreach (Bridador_KeyAss_Guid_Row kwItemRow in rowAssemblyItemGuid) {
                                            kwItemRow.BOO_ADD = 2;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (NodeIgnore nodeIgnore in bradavanModifyAss) {
                // Assemblies that are still referenced by a drawing are left out here; only those
                // with no drawing reference get their assembly, tooling, weld and component rows
                // flagged.
                DataRow[] bradavan = _bridadorKeyDwgTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                if (bradavan.Length == 0) {
                    Bridador_Assembly_Row rws = _bridadorAssemblyTable.FindPrimaryKey(nodeIgnore.ComNam, nodeIgnore.Nam, 0);
                    if (rws == null) {
                        rws = _bridadorAssemblyTable.FindPrimaryKey(nodeIgnore.ComNam, nodeIgnore.Nam, 1);
                    }

                    if (rws != null) {
                        rws.BOO_ADD = 2;
                        // Mettre a jours les autres tables comme les données d'outillage
                        if (BridadorAssemblyToolTable != null) {

                            Bridador_AssemblyTool_Row[] lstat = BridadorAssemblyToolTable.Select("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                            if (lstat != null) {
                                if (lstat.Length != 0) {
                                    foreach (Bridador_AssemblyTool_Row kw in lstat) {
                                        kw.BOO_ADD = 2;
                                    }
                                }
                            }
                        }

                        if (BridadorAssemblyBlockToolingTable != null) {

                            Bridador_Assembly_Block_Tooling_Row[] lstat = BridadorAssemblyBlockToolingTable.Select("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                            if (lstat != null) {
                                if (lstat.Length != 0) {
                                    foreach (Bridador_Assembly_Block_Tooling_Row kw in lstat) {
                                        kw.BOO_ADD = 2;
                                    }
                                }
                            }
                        }

                        if (BridadorAssemblyWeldTable != null) {

                            Bridador_Assembly_Weld_Row[] lstat = BridadorAssemblyWeldTable.Select("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                            if (lstat != null) {
                                if (lstat.Length != 0) {
                                    foreach (Bridador_Assembly_Weld_Row kw in lstat) {
                                        kw.BOO_ADD = 2;
                                    }
                                }
                            }
                        }


                        if (BridadorAssemblyWeldGuidTable != null) {

                            Bridador_Assembly_Weld_Guid_Row[] lstat = BridadorAssemblyWeldGuidTable.Select("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                            if (lstat != null) {
                                if (lstat.Length != 0) {
                                    foreach (Bridador_Assembly_Weld_Guid_Row kw in lstat) {
                                        kw.BOO_ADD = 2;
                                    }
                                }
                            }
                        }
                    }


                    // Mettre a jours les autres composants
                    DataRow[] bradavan2 = _bridadorKeyAssTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND ASS_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                    foreach (DataRow lb in bradavan2) {
                        lb["BOO_ADD"] = 2;
                        // recherche la pièce associé
                        DataRow[] bradavanBlock = _bridadorPartTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND PCE_NAM='" + StringFunctions.StringToRowFilter(lb["PCE_NAM"].ToString()) + "'");
                        if (bradavanBlock.Length == 0) {
                            continue;
                        }

                        // A part still at BOO_ADD 1 is queued for the part pass below.
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(bradavanBlock[0]["BOO_ADD"], 0) == 1) {
                            NodeIgnore nodebmodify1 = new NodeIgnore(nodeIgnore.ComNam, lb["PCE_NAM"].ToString());
                            if (bradavanModifyBlock.IndexOf(nodebmodify1) < 0) {
                                bradavanModifyBlock.Add(nodebmodify1);
                            }
                        }
                    }
                    // Met a jrr les composants de la tables de reference
                    bradavan2 = _bridadorKeyAssItemTable.SelectDataRows(String.Format("COM_NAM = '{0}' AND ASS_NAM = '{1}'", StringFunctions.StringToRowFilter(nodeIgnore.ComNam), StringFunctions.StringToRowFilter(nodeIgnore.Nam)));
                    foreach (DataRow kwItemRow in bradavan2) {
                        kwItemRow["BOO_ADD"] = 2;
                    }

                    // Met a jrr les composants de la guid des table de reference
                    bradavan2 = _bridadorKeyAssGuidTable.SelectDataRows(String.Format("COM_NAM = '{0}' AND ASS_NAM = '{1}'", StringFunctions.StringToRowFilter(nodeIgnore.ComNam), StringFunctions.StringToRowFilter(nodeIgnore.Nam)));
                    foreach (DataRow kwItemRow in bradavan2) {
                        kwItemRow["BOO_ADD"] = 2;
                    }

                }
            }

            // Marque les pièces qui doivent être mise a jours
            foreach (NodeIgnore nodeIgnore in bradavanModifyBlock) {
                // Only parts with no assembly reference are flagged here.
                if (!(_bridadorKeyAssTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND PCE_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'").Length == 0)) {
                    continue;
                }

                {
                    Bridador_Part_Row prow = _bridadorPartTable.FindPrimaryKey(nodeIgnore.ComNam, nodeIgnore.Nam);
                    if (prow != null) {
                        // si la pièce et pas déjà mis a jours c'est qu'il a été modifier par l'utilisateur
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(prow.BOO_ADD, 0) != 0) {
                            prow.BOO_ADD = 2;
                        }
                    }

                    // Si la pièce est mis a jours sa nomenclature doit donc également être a jours 
                    DataRow[] rws = _bridadorPartToolTable.SelectDataRows("COM_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.ComNam) + "' AND PCE_NAM='" + StringFunctions.StringToRowFilter(nodeIgnore.Nam) + "'");
                    for (int index1 = 0; index1 < rws.Length; index1++) {
                        Bridador_PartTool_Row rw = rws[index1].ToSpRow<Bridador_PartTool_Row>();
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rw.BOO_ADD, 0) != 0) {
                            // A tool row is flagged when it is not 0 and either its part is not 0
                            // or its own value is not 1; a missing part row counts as 0.
                            if ((prow != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(prow.BOO_ADD, 0) != 0) || (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rw.BOO_ADD, 0) != 1)) {
                                rw.BOO_ADD = 2;
                            }
                        }
                    }
                }
            }

            // Enregistrement en base les modification
            Bridador_Project_Factory.Save(_bridadorProjectTable);
            Bridador_Drawing_Factory.Save(_bridadorDrawingTable);
            Bridador_Assembly_Factory.Save(_bridadorAssemblyTable);
            if (_bridadorAssemblyToolTable != null) {
                Bridador_AssemblyTool_Factory.Save(_bridadorAssemblyToolTable);
            }

            if (_bridadorAssemblyBlockToolingTable != null) {
                Bridador_Assembly_Block_Tooling_Factory.Save(_bridadorAssemblyBlockToolingTable);
            }

            if (_bridadorAssemblyWeldTable != null) {
                Bridador_Assembly_Weld_Factory.Save(_bridadorAssemblyWeldTable);
            }

            if (_bridadorAssemblyWeldGuidTable != null) {
                Bridador_Assembly_Weld_Guid_Factory.Save(_bridadorAssemblyWeldGuidTable);
            }

            Bridador_KeyDwg_Factory.Save(_bridadorKeyDwgTable);
            Bridador_Part_Factory.Save(_bridadorPartTable);
            Bridador_PartTool_Factory.Save(_bridadorPartToolTable);
            Bridador_KeyAss_Factory.Save(_bridadorKeyAssTable);
            Bridador_KeyAss_Item_Factory.Save(_bridadorKeyAssItemTable);
            Bridador_KeyAss_Guid_Factory.Save(_bridadorKeyAssGuidTable);
            Bridador_KeyDwg_Item_Factory.Save(_bridadorKeyDwgItemTable);
        }

        /// <summary>
        ///   Permet de construire une arborescence entre le nœud <paramref name="original"/> et le noeud a ajouter <paramref name="addition"/>
        /// </summary>
        /// <param name="original"> Nœud original ou sera construite l'arborescence</param>
        /// <param name="addition"> Nœud contenant l'arborescence</param>
        private void BuildCompareTree(NodeCollection original, NodeCollection addition) {
            for (var i = 0; i < original.Count; i++) {
                var tmpNode = original[i] as SpCompareNode;
                if (tmpNode == null) continue;
                var tmpOtherNode = tmpNode.NodeAttached;
                // NodeAttached is null only when the import has no matching node, which means the
                // element was removed from the CAD data.
                if (tmpOtherNode == null) {
                    tmpOtherNode = new SpCompareNode { Level = tmpNode.Level };
                    var tmpnode = false;
                    var parent = tmpNode.Parent as SpCompareNode;
                    // Only the highest missing ancestor is marked as deleted and given a remove
                    // button; its descendants go with it when it is removed.
                    while ((!tmpnode) && (parent != null)) {
                        tmpnode = parent.StateNode == StateNode.Delete;
                        parent = parent.Parent as SpCompareNode;
                    }

                    if (!tmpnode) {
                        tmpNode.StateNode = StateNode.Delete;
                        AddRemoveButton(tmpNode);
                        var error = string.Empty;
                        // A part's database IDs are read from its grandparent and parent, so a
                        // part node must sit three levels deep (project, drawing, assembly, part).
                        if (tmpNode.Level == Level.Part) {
                            error = Part_Factory.CanDeletePart(((SpNodeLevel)tmpNode.Parent.Parent).ID, ((SpNodeLevel)tmpNode.Parent).ID, tmpNode.ID);
                        }

                        // A non-empty error text from CanDeletePart turns off the remove button
                        // and shows the translated reason as its tooltip.
                        if (error != string.Empty) {
                            tmpNode.Cells[_ADD].HostedItem.Enabled = false;
                            tmpNode.Cells[_ADD].HostedItem.Tooltip = Traduction.TradWord(error);
                        }
                    }

                    tmpNode.NodeAttached = tmpOtherNode;
                }

                // The link is set in both directions so either tree can reach its counterpart.
                tmpOtherNode.NodeAttached = tmpNode;
                addition.Add(tmpOtherNode);
                AddNodeButtons(tmpOtherNode);
                // TestNode runs after the buttons are added and before the children are built, so
                // each node is checked on its own.
                tmpOtherNode.TestNode();
                BuildCompareTree(tmpNode.Nodes, tmpOtherNode.Nodes);
            }
        }

        /// <summary>
        ///   Permet de retourner le premier noeud nommé de la liste des nœuds passé en paramètre
        /// </summary>
        /// <param name="nodes"> Liste de node dans laquelle se trouve le noeud recherché</param>
        private SpCompareNode GetFirstNamedNode(List<SpCompareNode> nodes) {
            SpCompareNode n = null;
            foreach (SpCompareNode node in nodes) {
                if (node.Text != String.Empty) {
                    if (n == null) {
                        n = node;
                    }
                }

                if (n != null) {
                    break;
                }
            }

            return n;
        }

        /// <summary>
        ///   Permet de retourner le noeud cliqué
        /// </summary>
        /// <param name="adv"> Arborescence ou se trouve le node cliqué</param>
        /// <param name="nodeProjet"> Nom du noeud projet</param>
        /// <param name="nodeBlock">  Nom du noeud bloc</param>
        /// <param name="nodeAssembly"> Nom du noeud assemblage</param>
        /// <param name="nodePart"> Nom du noeud pièce</param>
        /// <param name="bolt">  Si le noeud doit être recherché dans l'assemblage sans nom du bloc</param>
        private SpCompareNode GetNode(AdvTree adv, string nodeProjet, string nodeBlock, string nodeAssembly, string nodePart, bool bolt) {
            SpCompareNode node = null;
            node = CompareControl.GetNodeByText(adv.Nodes, nodeProjet);
            if (node == null) {
                return null;
            }

            if (nodeBlock.Trim() != String.Empty) {
                node = CompareControl.GetNodeByText(node.Nodes, nodeBlock);
                if (node == null) {
                    return null;
                }

                if (nodeAssembly.Trim() != String.Empty) {
                    node = CompareControl.GetNodeByText(node.Nodes, nodeAssembly);
                    if (node == null && bolt) {
                        node = CompareControl.GetNodeByText(adv.Nodes, nodeProjet);
                        node = CompareControl.GetNodeByText(node.Nodes, nodeBlock);
                        node = CompareControl.GetNodeByText(node.Nodes, "");
                    }

                    if (node != null) {
                        if (nodePart.Trim() != String.Empty) {
                            node = CompareControl.GetNodeByText(node.Nodes, nodePart);
                        }
                    }
                }
            }

            return node;
        }

        /// <summary>
        ///   Permet de récupérer la liste de nœud demander
        /// </summary>
        /// <param name="adv">Arborescence ou dois se trouver le noeud cliqué</param>
        /// <param name="projectName">Nom du noeud projet</param>
        /// <param name="drawingName">Nom du noeud bloc</param>
        /// <param name="assemblyName">Nom du noeud assemblage</param>
        /// <param name="partName">Nom du noeud pièce</param>
        /// <param name="level">Niveau du noeud a récupérer</param>
        /// <param name="drawingNameEmpty">Vrai si le noeud bloc doit être vide ou faux dans le cas contraint</param>
        /// <param name="assemblyNameEmpty">Vrai si le noeud assemblage doit être vide ou faux dans le cas contraint</param>
        /// <param name="copyList">Vrai si l'assemblage est recherché par l'élément attaché au bloc</param>
        private List<SpCompareNode> GetNodeList(AdvTree adv, string projectName, string drawingName, string assemblyName, string partName, Level level, bool drawingNameEmpty, bool assemblyNameEmpty, bool copyList = false) {
            var bradavanProject = new List<SpCompareNode>();
            SpCompareNode node = null;

            if (projectName != String.Empty) {
                node = CompareControl.GetNodeByText(adv.Nodes, projectName);
                if (node != null) {
                    bradavanProject.Add(node);
                }
            }
            else {
                foreach (SpCompareNode n in adv.Nodes) {
                    bradavanProject.Add(n);
                }
            }

            var lstdwg = new List<SpCompareNode>();

            foreach (SpCompareNode lev1 in bradavanProject) {
                if (level == Level.Project) {
                    lstdwg.Add(lev1);
                    continue;
                }

                List<SpCompareNode> lstass;
                if (drawingName != String.Empty || (drawingName == String.Empty && drawingNameEmpty)) {
                    lstass = new List<SpCompareNode>();
                    node = CompareControl.GetNodeByText(lev1.Nodes, drawingName);
                    if (node != null) {
                        lstass.Add(node);
                    }
                }
                else {
                    lstass = new List<SpCompareNode>();
                    foreach (SpCompareNode n in lev1.Nodes) {
                        lstass.Add(n);
                    }
                }

                foreach (SpCompareNode lev2 in lstass) {
                    if (level == Level.Drawing) {
                        lstdwg.Add(lev2);
                        continue;
                    }

                    List<SpCompareNode> lstprod;
                    if (assemblyName != String.Empty || (assemblyName == String.Empty && assemblyNameEmpty)) {
                        lstprod = new List<SpCompareNode>();
                        if (copyList) {
                            node = lev2.ElementAttached as SpCompareNode;
                            string tmp;
                            if (node == null) {
                                tmp = null;
                            }
                            else {
                                tmp = node.Text.Trim();
                            }

                            if (tmp == assemblyName) {
                                node = CompareControl.GetFirstProduct(lev2.Nodes);
                            }
                            else {
                                node = null;
                            }
                        }
                        else {
                            node = CompareControl.GetNodeByText(lev2.Nodes, assemblyName);
                        }

                        if (node == null) {
                            continue;
                        }

                        lstprod.Add(node);
                    }
                    else {
                        lstprod = new List<SpCompareNode>();
                        foreach (SpCompareNode n in lev2.Nodes) {
                            lstprod.Add(n);
                        }
                    }

                    foreach (SpCompareNode lev3 in lstprod) {
                        if (level == Level.Assembly) {
                            lstdwg.Add(lev3);
                            continue;
                        }

                        if (partName != String.Empty) {
                            node = CompareControl.GetNodeByText(lev3.Nodes, partName);
                            if (node != null) {
                                lstdwg.Add(node);
                            }
                        }
                        else {
                            foreach (SpCompareNode n in lev3.Nodes) {
                                lstdwg.Add(n);
                            }
                        }
                    }
                }
            }

            return lstdwg;
        }

        /// <summary>
        ///   Permet de recopier les cellules d'un nœud dans un autre
        /// </summary>
        /// <param name="nodeA">Nœud recevant les cellules</param>
        /// <param name="nodeB">Nœud contenant les cellules à recopier</param>
        /// <param name="text">Texte a mettre dans la cellule titre</param>
        /// <param name="updateTitle">Si vrai, la cellule titre reçoit <paramref name="text"/></param>
        /// <param name="copyCells">Si vrai, les autres cellules sont recopiées</param>
        private void CopyNodeCells(SpCompareNode nodeA, SpCompareNode nodeB, string text, bool updateTitle, bool copyCells) {
            bool rightPanel = ((Control)nodeB.TreeControl).Name == Form.compareControl1.AdvTreeRight.Name;
            for (var i = 0; i < nodeB.Cells.Count; i++) {
                // nodeA may have fewer cells than nodeB; the missing cells are inserted at the
                // same position with the same name so cells can be matched by index.
                if (nodeA.Cells.Count < i + 1) {
                    var cellToAdd = new Cell();
                    cellToAdd.Name = nodeB.Cells[i].Name;
                    nodeA.Cells.Insert(i, cellToAdd);
                }

                // The title cell is handled on its own: it changes only when updateTitle is true,
                // whatever copyCells says.
                if (nodeA.Cells[i].Name != PART_TITLE) {
                    if (copyCells) {
                        nodeA.Cells[i].Text = nodeB.Cells[i].Text;
                        // When the source is the import tree, both nodes go back to the default
                        // style, which clears the difference highlight. When copying from the PLM
                        // tree, the source style is copied instead.
                        if (rightPanel) {
                            nodeB.Cells[i].StyleNormal = nodeB.TreeControl.NodeStyle;
                            nodeA.Cells[i].StyleNormal = nodeA.TreeControl.NodeStyle;
                        }
                        else {
                            nodeA.Cells[i].StyleNormal = nodeB.Cells[i].StyleNormal;
                        }
                    }
                }
                else if (updateTitle) {
                    nodeA.Cells[PART_TITLE].Text = text;
                    nodeB.Cells[i].StyleNormal = nodeB.TreeControl.NodeStyle;
                    nodeA.Cells[i].StyleNormal = nodeA.TreeControl.NodeStyle;
                }
            }
        }

        /// <summary>
        ///   Enregistre la suppression du nœud de la colonne PLM dans les tables d'import et retire le nœud des arborescences
        /// </summary>
        /// <param name="node">Nœud à supprimer</param>
        private void RemoveNodeFromPlm(SpCompareNode node) {
            // The flag makes BtnOkClick ask for confirmation before saving, because these removals
            // are written to the import tables.
            _nodesModified = true;
            AddProjectToUpdate(node);
            switch (node.Level) {
                case Level.Drawing:
                    Bridador_Drawing_Row drawingRow = new Bridador_Drawing_Row(_bridadorDrawingTable.GetTable());
                    drawingRow.BRIDADOR_ID = _noImport;
                    drawingRow.COM_NAM = node.Parent.Text;
                    drawingRow.DWG_NAM = node.Text;
                    drawingRow.DWG_ID = node.ID;
                    // BOO_ADD 3 marks a new staging row asking the next import step to remove the
                    // element from the database; these rows are created here, not found in the
                    // import.
                    drawingRow.BOO_ADD = 3;
                    _bridadorDrawingTable.NewRow(drawingRow);
                    // The attached import node is removed first; once node.Remove() runs, the node
                    // is no longer part of the tree.
                    node.NodeAttached.Remove();
                    node.Remove();
                    break;

                case Level.Assembly:
                    int drawingId = ((SpCompareNode)node.Parent).ID;
                    string drawingName = node.Parent.Text;
                    Bridador_KeyDwg_Row keyDwgRow = new Bridador_KeyDwg_Row(_bridadorKeyDwgTable.GetTable());
                    keyDwgRow.BRIDADOR_ID = _noImport;
                    keyDwgRow.COM_NAM = node.Parent.Parent.Text;
                    keyDwgRow.DWG_ID = drawingId;
                    keyDwgRow.DWG_NAM = drawingName;
                    keyDwgRow.ASS_ID = node.ID;
                    keyDwgRow.ASS_NAM = node.Text;
                    keyDwgRow.BOO_ADD = 3;
                    // BOO_BOLT is set to 0 on these removal rows.
                    keyDwgRow.BOO_BOLT = 0;
                    _bridadorKeyDwgTable.NewRow(keyDwgRow);
                    node.NodeAttached.Remove();
                    node.Remove();
                    break;

                case Level.Part:
                    int assemblyId = ((SpCompareNode)node.Parent).ID;
                    string assemblyName = node.Parent.Text;
                    string projectName = node.Parent.Parent.Parent.Text;
                    Bridador_KeyAss_Row keyAssRow = new Bridador_KeyAss_Row(BridadorKeyAssTable.GetTable());
                    keyAssRow.BRIDADOR_ID = _noImport;
                    keyAssRow.COM_NAM = projectName;
                    keyAssRow.ASS_ID = assemblyId;
                    keyAssRow.ASS_NAM = assemblyName;
                    keyAssRow.PCE_ID = node.ID;
                    keyAssRow.PCE_NAM = node.Text;
                    keyAssRow.BOO_ADD = 3;
                    keyAssRow.BOO_BOLT = 0;
                    _bridadorKeyAssTable.NewRow(keyAssRow);
                    // A part can show up under several drawings for the same assembly, so every
                    // copy of it in the PLM tree is removed along with its import counterpart.
                    foreach (SpCompareNode item in GetNodePLMList(projectName, string.Empty, assemblyName, node.Text, Level.Part, false, assemblyName == string.Empty)) {
                        item.NodeAttached.Remove();
                        item.Remove();
                    }
                    break;
            }
        }

        /// <summary>
        ///   Applique au nœud de la colonne Import l'action correspondant à son état
        /// </summary>
        /// <param name="node">Nœud à appliquer</param>
        /// <param name="applyTitle">Vrai si le titre doit être appliqué</param>
        /// <param name="applyData">Vrai si les données doivent être appliquées</param>
        private void ApplyNode(SpCompareNode node, bool applyTitle, bool applyData) {
            AddProjectToUpdate(node);
            // A node with no Tag has already been applied or reset, so the only effect is
            // recording its project in revision mode.
            if (node.Tag == null) {
                return;
            }

            switch (node.Level) {
                case Level.Project:
                case Level.Drawing: {
                    // The state is read before ResetNode, because ResetNode sets it back to
                    // Same.
                    bool added = node.StateNode == StateNode.Add;
                    ResetNode(node);
                    if (added) {
                        // Without _applyChildren, the children only get their own buttons so each
                        // one can be chosen separately; the node is collapsed, then expanded again
                        // to refresh what is shown.
                        if (!_applyChildren) {
                            node.Collapse();
                        }

                        for (int i = 0; i < node.Nodes.Count; i++) {
                            if (_applyChildren) {
                                ApplyNode((SpCompareNode)node.Nodes[i], applyTitle, applyData);
                            }
                            else {
                                AddNodeButtons((SpCompareNode)node.Nodes[i]);
                            }
                        }

                        if (!_applyChildren) {
                            node.Expand();
                        }
                    }
                    break;
                }

                case Level.Assembly: {
                    AdvTree tree = node.TreeControl;
                    string projectName = node.Parent.Parent.Text;
                    string drawingName = node.Parent.Text;
                    bool nameEmpty = node.Text == string.Empty;
                    switch ((StateTagNode)node.Tag) {
                        case StateTagNode.NewDataQty:
                            // For an assembly, the lookup ignores the drawing, so every copy of
                            // the assembly under any drawing of the project is handled together;
                            // the first argument is the clicked node's parent name.
                            ApplyAddOrUpdate(GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, node.IsProduct), drawingName.Trim());
                            return;

                        case StateTagNode.NewQty:
                            foreach (SpCompareNode item in GetNodeList(tree, projectName, drawingName, node.Text, string.Empty, Level.Assembly, drawingName == string.Empty, nameEmpty, node.IsProduct)) {
                                ResetNode(item);
                            }
                            break;

                        case StateTagNode.NewQtyUpdateData:
                            if (applyData) {
                                ApplyUpdate(GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, node.IsProduct), drawingName.Trim());
                                return;
                            }

                            // With only the title applied to an updated assembly, the PLM cells
                            // are copied onto the attached node with the import title. The node is
                            // then tagged UpdateData so a later data apply resets it.
                            SpCompareNode plmNode = GetFirstNamedNode(GetNodeList(Form.compareControl1.AdvTreeLeft, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, node.IsProduct));
                            if (plmNode != null) {
                                CopyNodeCells(node.NodeAttached, plmNode, node.Cells[PART_TITLE].Text, true, true);
                                node.Tag = StateTagNode.UpdateData;
                                if (node.Cells[_ADD] != null) {
                                    ButtonItem button = node.Cells[_ADD].HostedItem as ButtonItem;
                                    if (button != null) {
                                        // The return happens only when a button is present;
                                        // without one, control falls through to the break.
                                        button.Symbol = "0xf136";
                                        button.SubItems.Clear();
                                        return;
                                    }
                                }
                            }
                            else if (_compareMode == ProjectCompareMode.Project) {
                                ApplyUpdate(GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, false), drawingName.Trim());
                                return;
                            }
                            break;

                        case StateTagNode.UpdateData:
                            foreach (SpCompareNode item in GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, false)) {
                                ResetNode(item);
                            }
                            break;

                        case StateTagNode.UpdateQty:
                            foreach (SpCompareNode item in GetNodeList(tree, projectName, drawingName, node.Text, string.Empty, Level.Assembly, drawingName == string.Empty, nameEmpty, false)) {
                                ResetNode(item);
                            }
                            break;

                        case StateTagNode.UpdateDataQty:
                            if (applyData && applyTitle) {
                                ApplyAllChanges(GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, false), drawingName.Trim());
                                return;
                            }

                            if (applyTitle) {
                                ApplyTitleChanges(GetNodeList(tree, projectName, drawingName, node.Text, string.Empty, Level.Assembly, drawingName == string.Empty, nameEmpty, false));
                                return;
                            }

                            ApplyDataChanges(GetNodeList(tree, projectName, string.Empty, node.Text, string.Empty, Level.Assembly, false, nameEmpty, false));
                            return;

                        default:
                            return;
                    }
                    break;
                }

                case Level.Part: {
                    AdvTree tree = node.TreeControl;
                    string projectName = node.Parent.Parent.Parent.Text;
                    string assemblyName = node.Parent.Text;
                    switch ((StateTagNode)node.Tag) {
                        case StateTagNode.NewDataQty:
                            ApplyAddOrUpdate(GetNodeList(tree, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false), assemblyName.Trim());
                            return;

                        case StateTagNode.NewQty:
                            foreach (SpCompareNode item in GetNodeList(tree, projectName, string.Empty, assemblyName, node.Text, Level.Part, false, assemblyName == string.Empty, false)) {
                                ResetNode(item);
                            }
                            break;

                        case StateTagNode.NewQtyUpdateData: {
                            if (applyData) {
                                ApplyUpdate(GetNodeList(tree, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false), assemblyName.Trim());
                                return;
                            }

                            List<SpCompareNode> bradavanNodes = GetNodeList(tree, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false);
                            SpCompareNode plmNode = GetFirstNamedNode(GetNodeList(Form.compareControl1.AdvTreeLeft, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false));
                            if (plmNode == null) {
                                break;
                            }

                            foreach (SpCompareNode item in bradavanNodes) {
                                // Only named copies under an assembly with the same name as the
                                // clicked node's parent are changed; the cells whose text differs
                                // keep the first cell's highlight style.
                                if (item.Text != string.Empty && item.Parent.Text.Trim() == node.Parent.Text.Trim()) {
                                    CopyNodeCells(item.NodeAttached, plmNode, node.Cells[PART_TITLE].Text, true, true);
                                    item.StateNode = StateNode.Update;
                                    item.NodeAttached.StateNode = StateNode.Update;
                                    for (int t = 0; t < item.Cells.Count; t++) {
                                        if (item.Cells[t].Name != _ADD) {
                                            if (item.Cells[t].Text.Trim() != item.NodeAttached.Cells[t].Text.Trim()) {
                                                item.Cells[t].StyleNormal = item.Cells[0].StyleNormal;
                                                item.NodeAttached.Cells[t].StyleNormal = item.NodeAttached.Cells[0].StyleNormal;
                                            }
                                        }
                                    }

                                    item.Tag = StateTagNode.UpdateData;
                                    if (item.Cells[_ADD] != null) {
                                        ButtonItem button = item.Cells[_ADD].HostedItem as ButtonItem;
                                        if (button != null) {
                                            button.Text = "";
                                            button.SubItems.Clear();
                                        }
                                    }
                                }
                            }
                            break;
                        }

                        case StateTagNode.UpdateData:
                            ApplyPartChanges(GetNodeList(tree, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false));
                            return;

                        case StateTagNode.UpdateQty:
                            foreach (SpCompareNode item in GetNodeList(tree, projectName, string.Empty, assemblyName, node.Text, Level.Part, false, assemblyName == string.Empty, false)) {
                                ResetNode(item);
                            }
                            break;

                        case StateTagNode.UpdateDataQty:
                            if (applyData && applyTitle) {
                                ApplyAllChanges(GetNodeList(tree, projectName, string.Empty, string.Empty, node.Text, Level.Part, false, false, false), assemblyName.Trim());
                                return;
                            }

                            if (applyTitle) {
                                ApplyTitleChanges(GetNodeList(tree, projectName, string.Empty, assemblyName, node.Text, Level.Part, false, assemblyName == string.Empty, false));
                                return;
                            }

                            ApplyDataChanges(GetNodeList(tree, projectName, string.Empty, assemblyName, node.Text, Level.Part, false, assemblyName == string.Empty, false));
                            break;

                        default:
                            return;
                    }
                    break;
                }
            }
        }

        /// <summary>
        ///   Applique l'ajout ou la mise à jour aux nœuds de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        /// <param name="parentName">Nom du parent du nœud cliqué</param>
        private void ApplyAddOrUpdate(List<SpCompareNode> nodes, string parentName) {
            // A node whose parent name matches parentName is the clicked occurrence and is reset.
            // Any other occurrence is only retagged NewQty, so its own button still confirms it.
            foreach (SpCompareNode node in nodes) {
                if (node.Text != string.Empty || node.NameEmpty) {
                    if (node.Parent.Text.Trim() == parentName) {
                        ResetNode(node);
                        // Project, drawing and assembly nodes show NodeValidated once applied;
                        // parts stay at Same.
                        if (!_applyChildren && node.Level != Level.Part) {
                            node.StateNode = StateNode.Synchronized;
                        }
                    }
                    else {
                        node.Tag = StateTagNode.NewQty;
                    }
                }

                if (!_applyChildren) {
                    node.Collapse();
                }

                for (int i = 0; i < node.Nodes.Count; i++) {
                    if (_applyChildren) {
                        ApplyNode((SpCompareNode)node.Nodes[i], true, true);
                    }
                    else {
                        AddNodeButtons((SpCompareNode)node.Nodes[i]);
                    }
                }

                if (!_applyChildren) {
                    node.Expand();
                }
            }
        }

        /// <summary>
        ///   Applique la mise à jour complète aux nœuds de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        /// <param name="parentName">Nom du parent du nœud cliqué</param>
        private void ApplyUpdate(List<SpCompareNode> nodes, string parentName) {
            foreach (SpCompareNode node in nodes) {
                // Nodes with an empty text are skipped unless they are flagged NameEmpty, which
                // covers placeholder nodes.
                if (node.Text == string.Empty && !node.NameEmpty) {
                    continue;
                }

                if (node.Parent.Text.Trim() == parentName) {
                    ResetNode(node);
                    continue;
                }

                // An added copy still waiting for its update switches to the added stage.
                if (node.StateNode == StateNode.Add && (StateTagNode)node.Tag == StateTagNode.NewQtyUpdateData) {
                    node.Tag = StateTagNode.NewQty;
                    if (node.Cells[_ADD] != null) {
                        ButtonItem button = node.Cells[_ADD].HostedItem as ButtonItem;
                        if (button != null) {
                            button.Symbol = "0xf136";
                            button.SubItems.Clear();
                        }
                    }
                    continue;
                }

                if (node.StateNode == StateNode.Update) {
                    // When the title has already been applied (UpdateData), applying the data
                    // completes the node. A UpdateDataQty node copies its data and waits as
                    // UpdateQty.
                    if ((StateTagNode)node.Tag == StateTagNode.UpdateData) {
                        ResetNode(node);
                    }
                    else if ((StateTagNode)node.Tag == StateTagNode.UpdateDataQty) {
                        node.Tag = StateTagNode.UpdateQty;
                        CopyNodeCells(node.NodeAttached, node, string.Empty, false, true);
                    }
                }
            }
        }

        /// <summary>
        ///   Applique le titre et les données aux nœuds de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        /// <param name="parentName">Nom du parent du nœud cliqué</param>
        private void ApplyAllChanges(List<SpCompareNode> nodes, string parentName) {
            foreach (SpCompareNode node in nodes) {
                if (node.Text == string.Empty && !node.NameEmpty) {
                    continue;
                }

                if (node.Parent.Text.Trim() == parentName) {
                    ResetNode(node);
                }
                else if (node.StateNode == StateNode.Add && (StateTagNode)node.Tag == StateTagNode.NewQtyUpdateData) {
                    node.Tag = StateTagNode.NewQty;
                    // This assumes the node has an _ADD cell; a null cell there would throw.
                    ButtonItem button = node.Cells[_ADD].HostedItem as ButtonItem;
                    if (button != null) {
                        button.Symbol = "0xf136";
                        button.SubItems.Clear();
                    }
                }
                else if ((StateTagNode)node.Tag == StateTagNode.UpdateData) {
                    ResetNode(node);
                }
                else if ((StateTagNode)node.Tag == StateTagNode.UpdateDataQty) {
                    node.Tag = StateTagNode.UpdateQty;
                    ButtonItem button = node.Cells[_ADD].HostedItem as ButtonItem;
                    if (button != null) {
                        button.Symbol = "0xf136";
                        button.SubItems.Clear();
                    }

                    CopyNodeCells(node.NodeAttached, node, string.Empty, false, true);
                }
            }
        }

        /// <summary>
        ///   Applique uniquement le titre aux nœuds de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        private void ApplyTitleChanges(List<SpCompareNode> nodes) {
            ButtonItem button = null;
            foreach (SpCompareNode node in nodes) {
                if (node.Text == string.Empty && !node.NameEmpty) {
                    continue;
                }

                // Once the title is applied, the UpdateData tag means the next click applies the
                // data.
                node.Tag = StateTagNode.UpdateData;
                button = node.Cells[_ADD].HostedItem as ButtonItem;
                if (button != null) {
                    button.Symbol = "0xf136";
                    button.SubItems.Clear();
                }

                // Only the title cell is copied (copyCells is false).
                CopyNodeCells(node.NodeAttached, node, node.Cells[PART_TITLE].Text, true, false);
            }
        }

        /// <summary>
        ///   Applique uniquement les données aux nœuds de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        private void ApplyDataChanges(List<SpCompareNode> nodes) {
            ButtonItem button = null;
            foreach (SpCompareNode node in nodes) {
                if (node.Text == string.Empty && !node.NameEmpty) {
                    continue;
                }

                if ((StateTagNode)node.Tag == StateTagNode.UpdateData) {
                    ResetNode(node);
                }
                else if ((StateTagNode)node.Tag == StateTagNode.UpdateDataQty) {
                    node.Tag = StateTagNode.UpdateQty;
                    button = node.Cells[_ADD].HostedItem as ButtonItem;
                    if (button != null) {
                        button.Symbol = "0xf136";
                        button.SubItems.Clear();
                    }

                    CopyNodeCells(node.NodeAttached, node, string.Empty, false, true);
                }
            }
        }

        /// <summary>
        ///   Applique l'état des pièces de la liste
        /// </summary>
        /// <param name="nodes">Nœuds à appliquer</param>
        private void ApplyPartChanges(List<SpCompareNode> nodes) {
            foreach (SpCompareNode node in nodes) {
                if (node.Tag == null) {
                    continue;
                }

                if ((StateTagNode)node.Tag == StateTagNode.UpdateData) {
                    ResetNode(node);
                }
                else if ((StateTagNode)node.Tag == StateTagNode.UpdateDataQty) {
                    var bradavanNodes = new List<SpCompareNode>();
                    bradavanNodes.Add(node);
                    ApplyDataChanges(bradavanNodes);
                }
                else if ((StateTagNode)node.Tag == StateTagNode.NewQtyUpdateData) {
                    node.Tag = StateTagNode.NewQty;
                    ButtonItem button = node.Cells[_ADD].HostedItem as ButtonItem;
                    if (button != null) {
                        button.Symbol = "0xf136";
                        button.SubItems.Clear();
                    }
                }
            }
        }

        /// <summary>
        ///   Remet le nœud et son nœud attaché à l'état par défaut en recopiant ses cellules
        /// </summary>
        /// <param name="node">Nœud à remettre à l'état par défaut</param>
        private void ResetNode(SpCompareNode node) {
            string text = string.Empty;
            // A null Tag marks the node as done: IsNodeToImport then returns false and ApplyNode
            // only records its project.
            node.Tag = null;
            node.StateNode = StateNode.Same;
            node.NodeAttached.StateNode = StateNode.Same;
            if (node.Cells[PART_TITLE] != null) {
                text = node.Cells[PART_TITLE].Text;
            }

            CopyNodeCells(node.NodeAttached, node, text, true, true);
            if (node.Cells[_ADD] != null) {
                // Dropping the hosted button means the node can no longer be applied a second
                // time.
                node.Cells[_ADD].HostedItem = null;
            }
        }

        /// <summary>
        ///   Retourne si le nœud doit être pris en compte lors de l'enregistrement
        /// </summary>
        /// <param name="node">Nœud à vérifier</param>
        private bool IsNodeToImport(SpCompareNode node) {
            // This throws when Tag is null, because a null cannot be unboxed to an enum; SaveData
            // only calls it on added or updated nodes.
            switch ((StateTagNode)node.Tag) {
                case StateTagNode.NewDataQty:
                case StateTagNode.NewQty:
                case StateTagNode.NewQtyUpdateData:
                case StateTagNode.UpdateQty:
                case StateTagNode.UpdateDataQty:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        ///   Retourne si le noeud a un noeud parent *ajouté* ou non.
        /// </summary>
        /// <param name="node">Noeud à vérifier si il a un parent ajouté</param>
        /// <returns>Retourne vrai si il a un parent ajouté ou faux</returns>
        private bool HasAddedParent(SpCompareNode node) {
            var istatenode = false;
            var pspcompare = node.Parent as SpCompareNode;
            while ((!istatenode) && (pspcompare != null)) {
                istatenode = pspcompare.StateNode == StateNode.Add;
                pspcompare = pspcompare.Parent as SpCompareNode;
            }

            return istatenode;
        }

        /// <summary>
        /// Supprime de la colonne PLM tous les nœuds absents de l'import
        /// </summary>
        /// <param name="nodes">Nœuds parcourus</param>
        private void RemoveDeletedNodes(NodeCollection nodes) {
            // The loop runs backwards because RemoveNodeFromPlm removes nodes from the collection
            // being walked.
            for (var i = nodes.Count - 1; i >= 0; i--) {
                var node = nodes[i] as SpCompareNode;
                if (node != null && node.StateNode == StateNode.Delete) {
                    RemoveNodeFromPlm(node);
                    // The children of a removed node are not visited.
                    continue;
                }

                RemoveDeletedNodes(nodes[i].Nodes);
            }
        }

        /// <summary>
        /// Applique tous les nœuds ajoutés
        /// </summary>
        /// <param name="nodes">Nœuds parcourus</param>
        private void ApplyAddedNodes(NodeCollection nodes) {
            SpCompareNode node;
            for (var i = 0; i < nodes.Count; i++) {
                node = nodes[i] as SpCompareNode;
                if (node != null && node.StateNode == StateNode.Add) {
                    ApplyNode(node, true, false);
                }

                // Recursion runs even after the node has been applied, so nested added nodes are
                // reached too.
                ApplyAddedNodes(node.Nodes);
            }
        }

        /// <summary>
        ///  Applique tous les nœuds mis à jour
        /// </summary>
        /// <param name="nodes">Nœuds parcourus</param>
        private void ApplyUpdatedNodes(NodeCollection nodes) {
            SpCompareNode node;
            for (var i = 0; i < nodes.Count; i++) {
                node = nodes[i] as SpCompareNode;
                if (node != null && node.StateNode == StateNode.Update) {
                    ApplyNode(node, true, true);
                }

                ApplyUpdatedNodes(node.Nodes);
            }
        }

        /// <summary>
        /// En gestion de révision, ajoute le projet du nœud à la liste des projets à mettre à jour
        /// </summary>
        /// <param name="node">Nœud modifié</param>
        private void AddProjectToUpdate(SpCompareNode node) {
            // Projects are only tracked when revision management is on; _bradavanProjectUpdate must be
            // set by the caller before that.
            if (Param.GestionRevision) {
                string tmpLevelName = node.Text.Trim();
                switch (node.Level) {
                    case Level.Project:
                        break;
                    case Level.Drawing:
                        tmpLevelName = node.Parent.Text.Trim();
                        break;
                    case Level.Assembly:
                        tmpLevelName = node.Parent.Parent.Text.Trim();
                        break;
                    // The project name is found by walking up from the node's level, for example
                    // part, assembly, drawing, then project.
                    case Level.Part:
                        tmpLevelName = node.Parent.Parent.Parent.Text.Trim();
                        break;
                    default:
                        break;
                }
                if (_bradavanProjectUpdate.IndexOf(tmpLevelName) < 0)
                {
                    _bradavanProjectUpdate.Add(tmpLevelName);
                }
            }
        }

        /// <summary>
        /// Ajoute un bouton sur le noeud
        /// </summary>
        /// <param name="node">Noeud à mettre à jours</param>
        private ButtonItem AddButton(SpCompareNode node) {

            // The button cell has to come after at least two cells, so empty filler cells are
            // added first.
            while (node.Cells.Count < 2) {
                Cell cellToAdd = new Cell();
                node.Cells.Add(cellToAdd);
            }

            var item = new ButtonItem();
            Cell cell = new Cell();
            cell.Name = _ADD;
            item.Style = eDotNetBarStyle.OfficeMobile2014;
            item.SymbolSize = 12f;
            cell.HostedItem = item;
            node.Cells.Add(cell);
            item.FixedSize = new Size(26, 14);
            item.ColorTable = eButtonColor.Flat;
            return item;
        }

        /// <summary>
        /// Ajoute le bouton de suppression sur le nœud de la colonne PLM
        /// </summary>
        /// <param name="node"> Nœud a supprimer</param>
        private void AddRemoveButton(SpCompareNode node) {
            var item = AddButton(node);
            item.Symbol = "0xE170";
            item.Tooltip = Traduction.TradWord(1870);
            item.Click += Editremove;
        }

        /// <summary>
        ///  Ajoute les boutons sur le noeud en fonction de son état
        /// </summary>
        /// <param name="node">Nœud à mettre à jour</param>
        private void AddNodeButtons(SpCompareNode node) {
            switch (node.StateNode) {
                case StateNode.Update:
                    AddUpdatedNodeButtons(node);
                    break;

                case StateNode.Add:
                    AddAddedNodeButtons(node);
                    break;
            }
        }

        /// <summary>
        /// Ajoute les boutons sur le noeud s'il a été ajouté
        /// </summary>
        /// <param name="node">Nœud à mettre à jour</param>
        private void AddAddedNodeButtons(SpCompareNode node) {
            // A node under an added ancestor gets no button of its own, since applying the
            // ancestor covers it.
            if (HasAddedParent(node)) {
                return;
            }

            // Project and drawing nodes that were added are always handled as NewDataQty.
            if (node.Level == Level.Project || node.Level == Level.Drawing) {
                node.Tag = StateTagNode.NewDataQty;
            }

            var item = AddButton(node);
            item.Symbol = "0xe16a";
            item.Tooltip = Traduction.TradWord(1872);
            item.Click += EditApplyAll;

            if (node.Tag == null) {
                return;
            }

            switch ((StateTagNode)(node.Tag)) {
                case StateTagNode.NewDataQty:
                    // An added part in NewDataQty gets only the main button, with no submenu.
                    if (node.Level == Level.Part) {
                        return;
                    }

                    var buttonapply = new ButtonItem();
                    buttonapply.Text = Traduction.TradWord(1872);
                    buttonapply.Click += EditApplyAll;

                    var buttonrefresh = new ButtonItem();
                    buttonrefresh.Text = Traduction.TradWord(1871);
                    buttonrefresh.Click += Editrefresh;

                    item.Text = "";
                    item.SubItems.Add(buttonapply);
                    item.SubItems.Add(buttonrefresh);
                    break;

                case StateTagNode.NewQtyUpdateData:
                    var buttonall = new ButtonItem();
                    buttonall.Text = Traduction.TradWord(1872);
                    buttonall.Click += EditApplyAll;

                    var button = new ButtonItem();
                    button.Text = Traduction.TradWord(1871);
                    button.Click += EditApplyTitleOnly;

                    item.Text = "";
                    item.SubItems.Add(buttonall);
                    item.SubItems.Add(button);
                    break;
            }
        }

        /// <summary>
        /// Ajoute les boutons sur le noeud s'il a été mis à jour
        /// </summary>
        /// <param name="node">Nœud à mettre à jour</param>
        private void AddUpdatedNodeButtons(SpCompareNode node) {
            var button = AddButton(node);

            button.Symbol = "0xf114";
            button.Tooltip = Traduction.TradWord(1147);
            button.Click += EditApplyAll;

            // Only updated nodes tagged UpdateDataQty get the menu to apply all, the title only or the
            // data only.
            if (node.Tag != null && ((StateTagNode)node.Tag) == StateTagNode.UpdateDataQty) {
                var button1 = new ButtonItem();

                button1.Text = Traduction.TradWord(1878);
                button1.Click += EditApplyAll;

                var button2 = new ButtonItem();

                button2.Text = Traduction.TradWord(1874);
                button2.Click += EditApplyTitle;

                var button3 = new ButtonItem();

                button3.Text = Traduction.TradWord(1875);
                button3.Click += EditApplyData;

                button.Text = "";
                button.SubItems.Add(button1);
                button.SubItems.Add(button2);
                button.SubItems.Add(button3);
            }
        }
        #endregion

        #region Evenements Memu

        /// <summary>
        ///  Applique uniquement les données du noeud cliqué
        /// </summary>
        private void EditApplyData(object sender, EventArgs e) {
            ApplyNode(Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode, false, true);
        }

        /// <summary>
        ///  Applique uniquement le titre du noeud cliqué
        /// </summary>
        private void EditApplyTitle(object sender, EventArgs e) {
            ApplyNode(Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode, true, false);
        }

        /// <summary>
        ///  Applique uniquement le titre du noeud ajouté cliqué
        /// </summary>
        private void EditApplyTitleOnly(object sender, EventArgs e) {
            ApplyNode(Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode, true, false);
        }

        /// <summary>
        ///  Applique le titre et les données du noeud cliqué
        /// </summary>
        private void EditApplyAll(object sender, EventArgs e) {
            ApplyNode(Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode, true, true);
        }

        /// <summary>
        ///   Supprime le noeud cliqué du PLM
        /// </summary>
        private void Editremove(object sender, EventArgs e)
        {
            // Removal works on the node selected in the PLM tree, while the apply actions use the
            // import tree's selection.
            RemoveNodeFromPlm(Form.compareControl1.AdvTreeLeft.SelectedNode as SpCompareNode);
        }

        /// <summary>
        ///  Met à jour le noeud cliqué et ses enfants
        /// </summary>
        private void Editrefresh(object sender, EventArgs e)
        {
            // The flag is reset in finally so an exception cannot leave later applies working on
            // children.
            _applyChildren = true;
            try
            {
                ApplyNode(Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode, true, true);
            }
            finally
            {
                _applyChildren = false;
            }
        }

        #endregion

        #region Methode Compare
        public void SetUpdate()
        {
            Form.btnBarUpdate.RaiseClick();
        }

        public void SetRemove()
        {
            Form.btnBarRemove.RaiseClick();
        }

        public void SetAdded()
        {
            Form.btnBarAdd.RaiseClick();
        }

        public void BuildTreeImport()
        {
            Form.compareControl1.AdvTreeRight.BeginUpdate();
            // Each PLM node is paired with an import node on the right; a PLM node with no import
            // match gets an empty placeholder so both trees keep the same shape, row for row.
            BuildCompareTree(Form.compareControl1.AdvTreeLeft.Nodes, Form.compareControl1.AdvTreeRight.Nodes);
            Form.compareControl1.AdvTreeRight.EndUpdate();
            // In revision mode, building the tree can add project names through
            // AddProjectToUpdate; clearing the list afterwards keeps only the projects the user
            // really changes.
            if (Param.GestionRevision)
                _bradavanProjectUpdate.Clear();
        }

        public void CreeTreePLM(int iNoImport, IEnumerable<ITabGenericStringString> bridadorDrawing, IEnumerable<ITabGenericStringStringString> bridadorKeyDwg)
        {
            SpCompareNode nodeProject = null, nodeBlock, nodeAssembly, nodePaint;
            ValvoNia.Base.Tools.UnitConverter quantityConverter;
            nodeBlock = null;
            nodeAssembly = null;
            nodePaint = null;
            quantityConverter = new ValvoNia.Base.Tools.UnitConverter(2, default(DecimalSeparator), default(Unite), default(MeasurementType));
            Form.compareControl1.AdvTreeLeft.BeginUpdate();

            // Chargement de l'arborescence du projet depuis la base
            {
                using (DbDataReader reader = Project_Factory.GetProjectComponentForImport(iNoImport, bridadorDrawing, bridadorKeyDwg))
                {
                    while (reader.Read())
                    {
                        // The reader's rows are grouped by project, then drawing, then assembly,
                        // then part; a new node is created only when the ID changes from the
                        // previous row, so an unsorted result would split one project into several
                        // nodes.
                        if ((nodeProject == null) || (((SpNodeLevel)nodeProject).ID != Convert.ToInt32(reader[PROJECT_NUMBER])))
                        {
                            nodeProject = new SpCompareNode(reader[PROJECT_NAME].ToString(), Convert.ToInt32(reader[PROJECT_NUMBER]), Level.Project, false);
                            Form.compareControl1.AdvTreeLeft.Nodes.Add(nodeProject);
                            // Resetting the lower levels keeps a drawing, assembly or part with
                            // the same ID under a new project from being attached to the previous
                            // project's node.
                            nodeBlock = null;
                            nodeAssembly = null;
                            nodePaint = null;
                        }
                        // A DBNull drawing number means the row carries only the project, so no
                        // drawing node is built for it.
                        if (reader[DRAWING_NUMBER] != DBNull.Value)
                        {
                            if ((nodeBlock == null) || (((SpNodeLevel)nodeBlock).ID != Convert.ToInt32(reader[DRAWING_NUMBER])))
                            {
                                // The last argument marks a drawing whose name is empty, so
                                // name-based lookups can still match it.
                                nodeBlock = new SpCompareNode(reader[DRAWING_NAME].ToString(), Convert.ToInt32(reader[DRAWING_NUMBER]), Level.Drawing, reader[DRAWING_NAME].ToString() == String.Empty);

                                if (Param.bQuantitePlan)
                                    nodeBlock.CreateStringCell(QUANTITY, reader[QUANTITY].ToString());

                                nodeProject.Nodes.Add(nodeBlock);
                                nodeAssembly = null;
                                nodePaint = null;

                                // A drawing with a blank name (after trimming) is flagged as a
                                // product node.
                                if (reader[DRAWING_NAME].ToString().Trim() == String.Empty)
                                    nodeBlock.IsProduct = true;
                            }
                        }
                        if (reader[ASSEMBLY_NUMBER] != DBNull.Value)
                        {
                            if ((nodeAssembly == null) || (((SpNodeLevel)nodeAssembly).ID != Convert.ToInt32(reader[ASSEMBLY_NUMBER])))
                            {
                                nodeAssembly = new SpCompareNode(reader[ASSEMBLY_NAME].ToString(), Convert.ToInt32(reader[ASSEMBLY_NUMBER]), Level.Assembly, reader[ASSEMBLY_NAME].ToString() == String.Empty);
                                nodeAssembly.CreateStringCell(PART_TITLE, reader[ASSEMBLY_TITLE].ToString());

                                // This assumes a drawing node already exists for this project; an
                                // assembly row with no drawing number before it would hit a null
                                // nodeBlock.
                                nodeBlock.Nodes.Add(nodeAssembly);
                                nodePaint = null;

                                if (reader[ASSEMBLY_NAME].ToString().Trim() == String.Empty)
                                    nodeAssembly.IsProduct = true;
                            }
                        }
                        if (reader[PAINT_NUMBER] != DBNull.Value)
                        {
                            if ((nodePaint == null) || (((SpNodeLevel)nodePaint).ID != Convert.ToInt32(reader[PAINT_NUMBER])))
                            {
                                nodePaint = new SpCompareNode(reader[PAINT_NAME].ToString(), Convert.ToInt32(reader[PAINT_NUMBER]), Level.Part, false);
                                // The unit is set on the converter for each new part, from the
                                // row's QUANTITY_UNITE value.
                                quantityConverter.SP_Unite = (Unite)Convert.ToInt32(reader[QUANTITY_UNITE]);
                                nodePaint.CreateStringCell(PART_TITLE, reader[TITLE_NAME].ToString());
                                nodeAssembly.Nodes.Add(nodePaint);

                                // A part with a positive plan quantity is flagged as a product; a
                                // null or unreadable value counts as 0.
                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(reader[QUANTITY_PLAN], 0) > 0)
                                    nodePaint.IsProduct = true;
                            }
                        }
                    }

                    reader.Close();
                }

                // The PLM tree is sorted only after every row has been read, so the grouping above
                // still sees the rows in reader order.
                Form.compareControl1.AdvTreeLeft.Nodes.Sort();
                Form.compareControl1.AdvTreeLeft.EndUpdate();
            }
        }

        public void CreeNewProjectPLM(SpCompareNode node)
        {
            SpCompareNode nodeProject = new SpCompareNode();
            nodeProject.Level = Level.Project;
            nodeProject.NodeAttached = node;
            Form.compareControl1.AdvTreeLeft.Nodes.Add(nodeProject);

        }

        public SpCompareNode GetNodePLM(string projectName, string drawingName, string assemblyName, string partName, bool bolt)
        {
            return GetNode(Form.compareControl1.AdvTreeLeft, projectName, drawingName, assemblyName, partName, bolt);
        }
        public List<SpCompareNode> GetNodePLMList(string projectName, string drawingName, string assemblyName, string partName, Level level, bool drawingNameEmpty, bool assemblyNameEmpty)
        {
            return GetNodeList(Form.compareControl1.AdvTreeLeft, projectName, drawingName, assemblyName, partName, level, drawingNameEmpty, assemblyNameEmpty);
        }
        #endregion
    }
}
