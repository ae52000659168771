/*
 * Lets the user pick which entities built from template assemblies to update, then runs the
 * update. Loading initializes the updater and builds a two-level tree: one parent node per
 * template assembly, sorted by project name and then assembly name, with a child node for each
 * entity linked to it. Saving flags the checked entities in the infos object built during loading
 * and runs the updater, which reports progress to the form's background worker. If loading finds
 * no templated assemblies, no infos object is built, saving does nothing and the dialog result is
 * set to Cancel.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Cad;
using NormeLin.Plm.Assembly;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.TemplatedEntities;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormTemplatedAssembliesManager : FormTemplatedEntityManager
    {
        /// <summary>
        /// Set in DoLoading only when the templated table has rows; while it is null, DoSaving
        /// skips the update.
        /// </summary>
        private TemplatedAssembliesInfos assembliesInfos;
        private TemplatedAssembliesUpdater assembliesUpdater;

        public FormTemplatedAssembliesManager(TemplatedAssembliesUpdater templatedAssembliesUpdater)
        {
            assembliesUpdater = templatedAssembliesUpdater;
        }

        protected override void DoLoading()
        {
            #region Variables locales
            Assembly_Table templatedAssembliesTable;
            #endregion

            base.DoLoading();
            // Initialize must come first, since the table, the template entities and the renamed
            // list read below come from the updater.
            assembliesUpdater.Initialize();
            templatedAssembliesTable = assembliesUpdater.TemplatedAssembliesTable;
            if (templatedAssembliesTable != null && templatedAssembliesTable.Count > 0)
            {
                assembliesInfos = new TemplatedAssembliesInfos(assembliesUpdater.TemplateAssemblyEntities, assembliesUpdater.TemplatedAssembliesTable,
                                                    assembliesUpdater.TemplateAssembliesRenamed);
                // Populate the templated entities tree.
                if (assembliesInfos != null)
                {
                    // For example, project A with assembly Z is listed before project B with
                    // assembly A.
                    foreach (ProjectEntity item in assembliesUpdater.TemplateAssemblyEntities.OrderBy(ass => ass.ProjectName).ThenBy(ass => ass.AssemblyName))
                    {
                        ProjectEntityNode templateAssemblyNode = new ProjectEntityNode(item, true);
                        // Children are the entities the infos object links to this template
                        // assembly.
                        foreach (ProjectEntity e in ((TemplatedEntitiesInfos)assembliesInfos).GetEntities(item))
                        {
                            var node = new ProjectEntityNode(e, true);
                            node.Tooltip = e.Lock ? Traduction.TradWord("Cet assemblage est en cours d'utilisation.") : null;
                            // Locked entities get a tooltip and no checkbox, so the user cannot
                            // check them for the update.
                            node.CheckBoxVisible = !e.Lock;
                            node.Checked = false;
                            templateAssemblyNode.Nodes.Add(node);
                        }
                        // Each parent is added through Invoke only after all of its children are
                        // attached.
                        this.Invoke(new Action(() =>
                        {
                            this.Form.tvTemplatedEntities.Nodes.Add(templateAssemblyNode);
                        }));
                    }
                }
            }
        }

        protected override void DoSaving()
        {
            #region Variables locales
            
            List<Node> checkedNodes;
            #endregion
            base.DoSaving();
            if (assembliesUpdater != null)
            {
                if(assembliesInfos != null)
                {
                    checkedNodes = this.GetCheckedNodes(this.Form.tvTemplatedEntities.Nodes);
                    if (checkedNodes.Count > 0)
                    {
                        // Sets the flag to true for each checked entity; entries for unchecked
                        // nodes are not changed here.
                        foreach (ProjectEntityNode node in checkedNodes)
                        {
                            assembliesInfos.AssemblyEntities[node.ProjectEntity] = true;
                        }
                        // The handler is attached before Run, so progress raised during the run
                        // reaches the form.
                        assembliesUpdater.ProgressChanged += OnUpdaterProgressChanged;
                        assembliesUpdater.QtyUpdate = Form.chbQuantity.Checked;
                        assembliesUpdater.Run(assembliesInfos);
                    }
                }
            }
        }

        protected override void OnLoadingCompleted()
        {
            base.OnLoadingCompleted();
            // Both quantity controls show only when DwgIdForQtyChange is positive; zero or a
            // negative value hides them.
            Form.chbQuantity.Visible = assembliesUpdater.DwgIdForQtyChange > 0;
            Form.lblQty.Visible = assembliesUpdater.DwgIdForQtyChange > 0;
            if (assembliesUpdater.TemplatedAssembliesTable != null && assembliesUpdater.TemplatedAssembliesTable.Count > 0)
            {
                this.Invoke(new Action(ExpandTemplatedNodes));
            }
            else
            {
                // With no templated assemblies there is nothing to choose, so the dialog ends with
                // Cancel.
                Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        protected override void OnSavingCompleted()
        {
            base.OnSavingCompleted();
        }

        protected override void Trad()
        {
            #region Variables locales
            string strUpdateMode;
            #endregion
            base.Trad();
            // In Update mode the title becomes the translations of "Projet : Dossier (Gestion
            // familles)".
            switch (assembliesUpdater.UpdateMode)
            {
                case TemplatedUpdateMode.Add:
                    strUpdateMode = Traduction.TradWord("Gestion familles (initialisation)");
                    break;
                case TemplatedUpdateMode.Update:
                    strUpdateMode = Traduction.TradWord("Gestion familles");
                    break;
                default:
                    strUpdateMode = Traduction.TradWord("Familles");
                    break;
            }
            Form.Text = Traduction.TradWord("Projet") + " : " + Traduction.TradWord("Dossier") + " (" + strUpdateMode + ")";
        }

        public override void Dispose()
        {
            assembliesInfos = null;
            if (assembliesUpdater != null)
            {
                // The updater passed to the constructor is disposed here, and the field is set to
                // null so a second Dispose call skips it.
                assembliesUpdater.Dispose();
                assembliesUpdater = null;
            }
            base.Dispose();
        }

        private void OnUpdaterProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e)
        {
            // Passes the updater's percentage and user state on to the background worker
            // unchanged.
            base.Form.bgwProcess.ReportProgress(e.Percent, e.UserState);
        }

        private void ExpandTemplatedNodes()
        {
            // Only top-level nodes are collected; ExpandAll on each one opens all the children
            // beneath it.
            List<ProjectEntityNode> nodes = Form.tvTemplatedEntities.Nodes.OfType<ProjectEntityNode>().ToList();
            nodes.ForEach(node => node.ExpandAll());
        }
    }
}
