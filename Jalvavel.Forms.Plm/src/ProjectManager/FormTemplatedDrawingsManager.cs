/*
 * Lets the user pick which templated drawings the supplied updater should process. DoLoading
 * initializes the updater, wraps its entities, table and renamed list in a TemplatedDrawingsInfos,
 * and builds one tree node per template entity with its drawings as child nodes.
 * OnLoadingCompleted expands the tree, or closes the dialog as Cancel when the table is null or
 * empty. DoSaving flags each checked drawing in DrawingEntities, then runs the updater and
 * forwards its progress to bgwProcess. Trad builds the window title from the update mode, and
 * Dispose releases the updater.
 */
using DevComponents.AdvTree;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.TemplatedEntities;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class FormTemplatedDrawingsManager : FormTemplatedEntityManager
    {
        private TemplatedDrawingsInfos templatedDrawingsInfos;
        private TemplatedDrawingsUpdater templatedDrawingsUpdater;

        /// <summary>
        /// The manager takes ownership of the updater: Dispose disposes it and clears the
        /// reference.
        /// </summary>
        public FormTemplatedDrawingsManager(TemplatedDrawingsUpdater templatedDrawingsUpdater) => this.templatedDrawingsUpdater = templatedDrawingsUpdater;

        protected override void DoLoading()
        {
            base.DoLoading();

            this.templatedDrawingsUpdater.Initialize();
            // With a null table the ?. gives null, and null > 0 is false, so both a null and an
            // empty table skip building. OnLoadingCompleted then cancels the dialog.
            if (this.templatedDrawingsUpdater.TemplatedDrawingsTable?.Count > 0)
            {
                this.templatedDrawingsInfos = new TemplatedDrawingsInfos(this.templatedDrawingsUpdater.TemplateDrawingEntities, this.templatedDrawingsUpdater.TemplatedDrawingsTable, this.templatedDrawingsUpdater.TemplateDrawingsRenamed);
                if (this.templatedDrawingsInfos != null)
                {
                    // Parents are sorted by ProjectName, then DrawingName. For example, every
                    // entity of project "A" comes before those of "B", and within "A" drawing "D1"
                    // comes before "D2".
                    foreach (ProjectEntity ent in this.templatedDrawingsUpdater.TemplateDrawingEntities.OrderBy(ent => ent.ProjectName).ThenBy(ent => ent.DrawingName))
                    {
                        ProjectEntityNode templateAssemblyNode = new ProjectEntityNode(ent, true);

                        foreach (ProjectEntity drawing in this.templatedDrawingsInfos.GetEntities(ent))
                        {
                            ProjectEntityNode drawingsNode = new ProjectEntityNode(drawing, true);
                            // A locked drawing gets a tooltip and no visible checkbox, so it
                            // cannot be checked and is never flagged in DrawingEntities. Unlocked
                            // drawings start unchecked.
                            drawingsNode.Tooltip = drawing.Lock ? ValvoNia.Base.Traduction.TradWord(aps.aicm(277322)) : null;
                            drawingsNode.Checked = false;
                            drawingsNode.CheckBoxVisible = !drawing.Lock;
                            templateAssemblyNode.Nodes.Add(drawingsNode);
                        }

                        // The finished node is added through Invoke, so the tree control is
                        // touched only on its own thread.
                        this.Invoke(() => this.Form.tvTemplatedEntities.Nodes.Add(templateAssemblyNode));
                    }
                }
            }
        }

        protected override void DoSaving()
        {
            base.DoSaving();

            if (this.templatedDrawingsUpdater != null &&
                this.templatedDrawingsInfos != null)
            {
                List<Node> nodesChecked = GetCheckedNodes(this.Form.tvTemplatedEntities.Nodes);
                // When nothing is checked the updater is not run at all.
                if (nodesChecked.Count > 0)
                {
                    foreach (ProjectEntityNode ent in nodesChecked)
                    {
                        // Only checked nodes are set to true. Entries for unchecked drawings keep
                        // whatever value DrawingEntities already had.
                        this.templatedDrawingsInfos.DrawingEntities[ent.ProjectEntity] = true;
                    }
                    // Progress is subscribed and QtyUpdate is taken from the quantity checkbox
                    // before Run starts, so both apply to this run.
                    this.templatedDrawingsUpdater.ProgressChanged += this.TemplatedDrawingsUpdater_ProgressChanged;
                    this.templatedDrawingsUpdater.QtyUpdate = this.Form.chbQuantity.Checked;
                    this.templatedDrawingsUpdater.Run(this.templatedDrawingsInfos);
                }
            }
        }

        protected override void OnLoadingCompleted()
        {
            base.OnLoadingCompleted();
            // The quantity option and its label show only when bQuantitePlan is set.
            this.Form.chbQuantity.Visible = ValvoNia.Base.Param.bQuantitePlan;
            this.Form.lblQty.Visible = ValvoNia.Base.Param.bQuantitePlan;

            //------- teste si la table des template drawings est nul ou vide -------//
            if (this.templatedDrawingsUpdater.TemplatedDrawingsTable?.Count > 0)
            {
                this.Invoke(() => this.Form.tvTemplatedEntities.Nodes.OfType<ProjectEntityNode>().ToList().ForEach(node => node.ExpandAll()));
            }
            else
            {
                // Closing with Cancel ends the dialog whenever there are no templated drawings to
                // offer.
                this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }

        protected override void OnSavingCompleted() => base.OnSavingCompleted();

        protected override void Trad()
        {
            base.Trad();
            string Action;

            switch (this.templatedDrawingsUpdater.UpdateMode)
            {
                // Update, and any mode not listed, share the default action text.
                case TemplatedUpdateMode.Update:
                default:
                    Action = Traduction.TradWord(aps.aicm(277001));
                    break;

                case TemplatedUpdateMode.Gallery:
                    Action = Traduction.TradWord(aps.aicm(277013));
                    break;

                case TemplatedUpdateMode.UpdateGallery:
                    Action = Traduction.TradWord(aps.aicm(277105));
                    break;
            }

            // The title joins translated words, untranslated separator pieces and the chosen
            // action text, in that order.
            this.Form.Text = Traduction.TradWord(aps.aicm(276559)) + aps.aicm(313191) + Traduction.TradWord(aps.aicm(313195)) + aps.aicm(313201) + Action + aps.aicm(313204);
        }

        public override void Dispose()
        {
            this.templatedDrawingsInfos = null;
            if (this.templatedDrawingsUpdater != null)
            {
                this.templatedDrawingsUpdater.Dispose();
                this.templatedDrawingsUpdater = null;
            }
            base.Dispose();
        }

        #region Private Methods

        /// <summary>
        /// Passes the updater's percent and user state unchanged to the background worker's
        /// ReportProgress.
        /// </summary>
        private void TemplatedDrawingsUpdater_ProgressChanged(object sender, Jalvavel.Processes.ProgressChangedEventArgs e) => this.Form.bgwProcess.ReportProgress(e.Percent, e.UserState);

        #endregion Private Methods
    }
}
