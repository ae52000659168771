/*
 * Shows templated parts in a tree and runs their update. DoLoading initialises the updater and, if
 * its table has rows, builds the shared TemplatedPartsInfos. It then adds one node per template
 * part, with child nodes for its entities, to the tree on the UI thread. OnLoadingCompleted then
 * either expands those nodes or cancels the dialog when the table was empty. DoSaving flags each
 * checked entity in TemplatedPartsInfos and runs the updater with it, forwarding its progress to
 * the form's background worker. Dispose disposes the updater passed to the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DevComponents.AdvTree;
using ValvoNia.Base;
namespace Jalvavel.Forms.Plm.ProjectManager {
    using ElnoRa.Data.Alridex;
    using Jalvavel.Processes.Base.Nesting;
    using Jalvavel.Processes.Plm.TemplatedEntities;

    public class FormTemplatedPartsManager
        : FormTemplatedEntityManager {

        /// <summary>
        /// Set only in DoLoading when the table has rows. While it is null, DoSaving does nothing.
        /// </summary>
        private TemplatedPartsInfos templatedPartsInfos = null;
        /// <summary>
        /// Passed in by the constructor and disposed by this form in Dispose.
        /// </summary>
        private TemplatedPartsUpdater templatedPartsUpdater = null;

        #region Processus

        public FormTemplatedPartsManager(
            TemplatedPartsUpdater templatedPartsUpdater) {

            this.templatedPartsUpdater = templatedPartsUpdater;
        }

        #endregion Processus

        #region ApplicationForm

        #region Loading

        protected override void DoLoading() {

            base.DoLoading();
            // Initialize is called before the table, entity and renamed lists are read below,
            // since all of them are taken from the updater afterwards.
            this.templatedPartsUpdater.Initialize();

            if (this.templatedPartsUpdater.TemplatedPartsTable != null
                && this.templatedPartsUpdater.TemplatedPartsTable.Count > 0) {

                this.templatedPartsInfos =
                    new TemplatedPartsInfos(
                        this.templatedPartsUpdater.TemplatePartEntities,
                        this.templatedPartsUpdater.TemplatedPartsTable,
                        this.templatedPartsUpdater.TemplatePartsRenamed);

                if (this.templatedPartsInfos != null) {

                    // boucle sur les projectEntities templates et leurs entities envoyées :
                    // pour les projets
                    // puis pour les pièces : on récupère les entities
                    foreach (var templatePartEntity
                        in this.templatedPartsUpdater.TemplatePartEntities
                            .OrderBy(ent => ent.ProjectName)
                            .ThenBy(ent => ent.PartName)) {
                        ProjectEntityNode templatePartNode = null;

                        templatePartNode = new ProjectEntityNode(templatePartEntity, true);

                        foreach (var entity in this.templatedPartsInfos
                            .GetEntities(templatePartEntity)) {

                            var folderToSaveNode = new ProjectEntityNode(entity, true);
                            // A locked entity gets an explanatory tooltip and a hidden checkbox,
                            // so it cannot be picked for saving. Both branches leave every child
                            // unchecked at first.
                            folderToSaveNode.Tooltip = entity.Lock ? Traduction.TradWord("Les nomenclatures de cette pièce sont verrouillées") : null;
                            if (entity.Lock) {
                                folderToSaveNode.Checked = false;
                                folderToSaveNode.CheckBoxVisible = false;
                            }
                            else {
                                folderToSaveNode.Checked = false;
                                folderToSaveNode.CheckBoxVisible = true;
                            }


                            templatePartNode.Nodes.Add(folderToSaveNode);

                        }

                        // invocation du thread UI
                        this.Invoke(
                            new Action(
                                () => {
                                    this.Form.tvTemplatedEntities.Nodes.Add(templatePartNode);
                                }
                            )
                        );

                    }
                }
            }
        }

        #endregion Loading

        #region Saving

        protected override void DoSaving() {

            List<Node> checkedNodes;

            base.DoSaving();

            if (this.templatedPartsUpdater != null) {

                if (this.templatedPartsInfos != null) {

                    // Each checked node is cast to ProjectEntityNode in the loop below. A checked
                    // node of another type would throw an InvalidCastException there.
                    checkedNodes = GetCheckedNodes(this.Form.tvTemplatedEntities.Nodes);

                    // If nothing is checked, the updater is not run.
                    if (checkedNodes.Count > 0) {

                        // est-ce qu'on met à jour la nomenclature
                        foreach (ProjectEntityNode checkedNode in checkedNodes) {
                            // Only checked entities are set to true here. No entry is set to
                            // false.
                            this.templatedPartsInfos.PartEntities[checkedNode.ProjectEntity] = true;
                        }

                        // The handler is attached before Run, so the progress that Run reports
                        // reaches the form's background worker.
                        this.templatedPartsUpdater.ProgressChanged
                            += new Jalvavel.Processes.ProgressChangedEventHandler(
                                this.templatedPartsUpdateProcess_ProgressChanged);

                        this.templatedPartsUpdater.Run(this.templatedPartsInfos);
                    }
                }
            }
        }

        #endregion Saving

        #region Event

        protected override void OnLoadingCompleted() {

            base.OnLoadingCompleted();

            // The quantity option and its label do not apply to templated parts and are hidden.
            this.Form.chbQuantity.Visible = false;
            this.Form.lblQty.Visible = false;

            // With no table or an empty table there is nothing to show, so the dialog closes with
            // Cancel.
            if (this.templatedPartsUpdater.TemplatedPartsTable != null
                && this.templatedPartsUpdater.TemplatedPartsTable
                    .Count > 0) {

                this.Invoke(new Action(parts_load));
            }
            else {
                this.Form.DialogResult =
                  System.Windows.Forms.DialogResult.Cancel;
            }
        }

        protected override void OnSavingCompleted() {

            base.OnSavingCompleted();
        }

        #endregion Event

        #endregion ApplicationForm

        #region Trad

        protected override void Trad() {
            base.Trad();

            // The update title is the default and is replaced only when the updater's mode is Add.
            var strOption = ValvoNia.Base.Traduction.TradWord("Mise à jour");
            // The add mode shows the add-part title (another version's Make and Create, both joined to
            // Add); any other mode shows the update title.
            if (this.templatedPartsUpdater.UpdateMode
                == TemplatedUpdateMode.Add) {
                strOption = ValvoNia.Base.Traduction.TradWord("Ajout de pièce");
            }
            else if (this.templatedPartsUpdater.UpdateMode == TemplatedUpdateMode.Add) {
                strOption = ValvoNia.Base.Traduction.TradWord("Ajout de pièce");
            }

            this.Form.Text = ValvoNia.Base.Traduction.TradWord("Pièces templées") + " : "
                + ValvoNia.Base.Traduction.TradWord("Options") + " : "
                + strOption + "";
        }

        #endregion Trad

        #region Destructeur

        public override void Dispose() {

            // Dropping the infos reference before the base dispose runs makes any later DoSaving
            // skip the update.
            this.templatedPartsInfos = null;

            if (this.templatedPartsUpdater != null) {

                this.templatedPartsUpdater.Dispose();
                this.templatedPartsUpdater = null;
            }

            base.Dispose();
        }

        #endregion Destructeur

        #region Methodes

        //pour récupérer la pg des messages de l'Update
        private void templatedPartsUpdateProcess_ProgressChanged(
            object sender, Jalvavel.Processes.ProgressChangedEventArgs e) {

            // The updater's percent and user state are passed on unchanged.
            this.Form.bgwProcess.ReportProgress(e.Percent, e.UserState);
        }

        private void parts_load() {

            // Only top-level ProjectEntityNode items are taken. Each one is expanded with its
            // whole subtree, so every entity under a template part is visible.
            List<ProjectEntityNode> templatePartNodes
                = this.Form.tvTemplatedEntities.Nodes
                    .OfType<ProjectEntityNode>().ToList();

            // expand parts nodes: invokation unnécessaire
            templatePartNodes.ForEach(node => { node.ExpandAll(); });
        }

        #endregion Methodes
    }
}
