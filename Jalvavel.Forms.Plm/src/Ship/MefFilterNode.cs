/*
 * Fills a tree node lazily: the first expand starts a background worker that loads the project
 * rows and intersite rows for the node's id and, when subcontracting is on, adds a subcontractors
 * node. Each row is passed to the tree control's UI thread through Invoke. There setProjectRow or
 * setIntersiteRow either refreshes a child with the same name or creates its folder on first need
 * and adds a new child under it. On completion the project folder is expanded and the wait
 * animation stopped.
 */
using DevComponents.AdvTree;
using System;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Ship
{
    public class MefFilterNode : FilterNode
    {
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Set by RunWorkerCompleted only when the load ended without an error; while it is false,
        /// each expand that finds the worker idle starts a new load.
        /// </summary>
        private bool treeCreationComplete;
        private Project_Table projectTable;
        private Ws_Table intersiteTable;
        /// <summary>
        /// Created on the first project row and added as a direct child; it stays null when the id
        /// has no projects, which is why RunWorkerCompleted checks it.
        /// </summary>
        private FolderNode projectFolderNode;
        private FolderNode intersiteFolderNode;
        private Supplier_Table supplierTable;
        public SubcontractorsNode SubcontractorsNode { get; private set; }
       private int _mefId=-1;

        /// <summary>
        /// supplierTable is only kept and handed on to the subcontractors node, and it may be null.
        /// </summary>
        public MefFilterNode(int mefId, Supplier_Table supplierTable = null) : base(mefId)
        {
            _mefId = mefId;
            ImageKey = Ui_Res.ImagesStr.Project;
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            this.supplierTable = supplierTable;
            Expanded = false;
            // Shows the expand button before any child exists, so the user can trigger the first
            // load.
            ExpandVisibility = eNodeExpandVisibility.Visible;
        }

        /// <summary>
        /// Called on the UI thread through Invoke from DoWork, because it adds or changes tree
        /// nodes; returns the node that now stands for the row.
        /// </summary>
        private MefProjectNode setProjectRow(Project_Row projectRow)
        {
            
            // The key is the trimmed id with a prefix, e.g. id 12 gives "Project12", and it
            // becomes the node's Name so that a later pass can look it up.
            string projectName = $"Project{projectRow.COM_ID.ToString().Trim()}";
            var node = Nodes.Find(projectName, false);
            MefProjectNode projectNode = null;
            if (node != null && node.Length > 0)
            {
                // An existing node gets its text and DataKey refreshed from the row instead of
                // being added a second time.
                projectNode = node[0] as MefProjectNode;
                projectNode.Text = projectRow.COM_NAM.ToString().Trim();
                projectNode.DataKey = projectRow.COM_ID.ToInt32(0);
            }
            else
            {
                // The folder is created and attached only when needed, so an id without projects
                // shows no empty folder.
                if (projectFolderNode == null)
                {
                    CreateProjectFolderNode();
                    Nodes.Add(projectFolderNode);
                }

                projectNode = new MefProjectNode(_mefId, projectRow.COM_ID.ToInt32(0), projectRow.COM_NAM.ToString().Trim());
                projectNode.Name = projectName;
                projectFolderNode.Nodes.Add(projectNode);

            }
            return projectNode;
        }
        /// <summary>
        /// Follows the same steps as setProjectRow for an intersite row, using the prefix "Ws" and
        /// passing the row's WS_TYPint to the new node.
        /// </summary>
        private MefWsNode setIntersiteRow(Ws_Row wsRow)
        {

            string wsName = $"Ws{wsRow.WS_ID.ToString().Trim()}";
            var node = Nodes.Find(wsName, false);
            MefWsNode wsNode = null;
            if (node != null && node.Length > 0)
            {
                wsNode = node[0] as MefWsNode;
                wsNode.Text = wsRow.WS_NAM.ToString().Trim();
                wsNode.DataKey = wsRow.WS_ID.ToInt32(0);
            }
            else
            {
                if (intersiteFolderNode == null)
                {
                    CreateIntersiteFolderNode();
                    Nodes.Add(intersiteFolderNode);
                }
                wsNode = new MefWsNode(_mefId, wsRow.WS_ID.ToInt32(0), wsRow.WS_NAM.ToString().Trim(),wsRow.WS_TYPint);
                wsNode.Name = wsName;
                intersiteFolderNode.Nodes.Add(wsNode);

            }
            return wsNode;
        }
        private void CreateProjectFolderNode()
        {
            projectFolderNode = new FolderNode(_mefId, "Projects".TradWord());
        }
        private void CreateIntersiteFolderNode()
        {
            intersiteFolderNode = new FolderNode(_mefId, "Intersites".TradWord());
        }

        /// <summary>
        /// Runs on the worker thread: the queries run here, but every node change goes to the UI
        /// thread through a blocking Invoke per row, so nodes appear in table order.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
           
            projectTable = Project_Factory.GetByMefId(_mefId);

            foreach(var project in projectTable){
                var func=new Func<Project_Row, MefProjectNode>(setProjectRow);
                TreeControl.Invoke(func, new object[] { project });
            }

            // Gestion Intersites
            intersiteTable = Ws_Factory.GetIntersitesByMefId(_mefId);
            
            foreach (var intersite in intersiteTable)
            {
                var func = new Func<Ws_Row, MefWsNode>(setIntersiteRow);
                TreeControl.Invoke(func, new object[] { intersite });
            }


            // The tables are dropped once their rows have become nodes; each node keeps the name
            // and id it needs.
            projectTable = null;
            intersiteTable = null;
            // Gestion Sous traitance
            if (Param.SubContracting) {
                // Like the rows above, this node is added on the UI thread through Invoke.
                SubcontractorsNode = new SubcontractorsNode(_mefId, true, supplierTable);
                TreeControl.Invoke(new Action(() => Nodes.Add(SubcontractorsNode)));
            }


        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the thread that called RunWorkerAsync, here the UI
            // thread from the expand handler, so nodes can be changed directly.
            var treeControl = (SpTreeView)TreeControl;

            if (treeControl != null)
            {
                if (projectFolderNode != null && !projectFolderNode.Expanded)
                {
                    projectFolderNode.Expanded = true;
                }
                treeControl.EnableWaitAnim = false;    
            }
            // An error leaves the flag false, so the next expand runs the load again.
            treeCreationComplete = e.Error == null;

        }

        protected override void OnExpandChanging(bool expanded, eTreeAction action)
        {

            // Only expanding can start a load; collapsing just passes through to the base.
            if (expanded)
                if (!treeCreationComplete && !backgroundWorker.IsBusy)
                {
                    var treeControl = (SpTreeView)TreeControl;
                    if (treeControl != null)
                    {
                        treeControl.EnableWaitAnim = true;
                    }
                    // The worker gives no protection against reentry, so it is only started
                    // when it is not already running.
                    backgroundWorker.RunWorkerAsync();
                }


            // The base is called whether or not a load was started.
            base.OnExpandChanging(expanded, action);
        }
    }
}
