/*
 * Builds tree nodes for a project's drawings, phases and jobs, and loads their children lazily.
 * DrawingsNode and PhasesNode start a BackgroundWorker the first time they are expanded. The
 * worker reads rows through the factories off the UI thread and sends each row to the tree
 * control's thread. There, a lookup by node Name either refreshes an existing child or creates a
 * new one. PhasesNode adds phase nodes before job nodes, so each job can be placed under its phase
 * or under a shared placeholder. The leaf node classes share FilterComponentNode, which keeps a
 * debug tooltip in step with the filter name and id.
 */
using System;
using System.ComponentModel;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Group node whose drawing children are fetched only when it is first expanded; comId is kept
    /// in parentId and later passed to the factory as the project id.
    /// </summary>
    public class DrawingsNode : FilterGroupNode
    {
        public DrawingsNode(int comId)
        {
            parentId = comId;
            ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            Text = Traduction.TradWord("Drawings");
            ImageKey = "Drawings_16x16.png";
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            Expanded = false;
        }
        /// <summary>
        /// Keeps one child per drawing id: the Name key "Drawing " plus the id finds a child added
        /// by an earlier load, so a reload updates its text and key instead of adding a duplicate.
        /// </summary>
        DrawingNode GetNode(Drawing_Row r)
        {
            DrawingNode node;

            var name = "Drawing " + r.DWG_ID.ToString().Trim();
            // The false argument limits the search to direct children, which is where this method
            // adds drawing nodes.
            var nodes = Nodes.Find(name, false);
            if (nodes != null && nodes.Length > 0)
            {
                node = nodes[0] as DrawingNode;
                node.Text = r.DWG_NAM.ToString().Trim();
                node.DataKey = r.DWG_ID.ToInt32();
            }
            else
            {
                node = new DrawingNode(r.COM_ID.ToInt32(), r.DWG_ID.ToInt32(), r.DWG_NAM.ToString().Trim());
                Nodes.Add(node);
                node.Name = name;
            }
            return node;
        }
        /// <summary>
        /// Runs on a worker thread, so the table is read here but every change to Nodes is sent
        /// through TreeControl.Invoke.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            drawingTable = Drawing_Factory.GetByProjectId(parentId);
            foreach (Drawing_Row r in drawingTable)
            {
                Func<Drawing_Row, DrawingNode> d = GetNode;
                // Invoke blocks until GetNode has run on the control's thread, so the rows are
                // added one at a time and in table order.
                TreeControl.Invoke(d, new object[] { r });
            }
        }
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var tc = (SpTreeView)TreeControl;
            if (tc != null)
                tc.EnableWaitAnim = false;
            // Runs on the UI thread after DoWork finishes. It stops the wait animation started in
            // OnExpandChanging and marks the data as loaded when the load succeeded.
            if (e.Error == null)
                expanded = true;
        }
        /// <summary>
        /// Starts the load only when the node opens, no earlier load has succeeded and the worker
        /// is idle; without the IsBusy check, a second expand during a load would make
        /// RunWorkerAsync throw.
        /// </summary>
        protected override void OnExpandChanging(bool expanded, DevComponents.AdvTree.eTreeAction action)
        {
            if (expanded)
            {
                if (!this.expanded && !backgroundWorker.IsBusy)
                {
                    var tc = (SpTreeView)TreeControl;
                    if (tc != null)
                        tc.EnableWaitAnim = true;
                    backgroundWorker.RunWorkerAsync();
                }
            }
            base.OnExpandChanging(expanded, action);
        }
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Set only after an error-free load, so a failed load is retried on the next expand; the
        /// parameter of OnExpandChanging shadows this field, hence this.expanded there.
        /// </summary>
        bool expanded;
        Drawing_Table drawingTable;
    }
    /// <summary>
    /// Same lazy loading as DrawingsNode, but it fills two levels: phase nodes as direct children,
    /// and job nodes under them.
    /// </summary>
    public class PhasesNode : FilterGroupNode
    {
        public PhasesNode(int comId)
        {
            parentId = comId;
            ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Visible;
            Text = Traduction.TradWord("Phases");
            ImageKey = "Cycle_16x16.png";
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            Expanded = false;
        }
        PhaseNode GetPhaseNode(Phase_Row r)
        {
            PhaseNode node;
          
            var name = "Phase " + r.FAS_ID.ToString().Trim();
            var nodes = Nodes.Find(name, false);
            if (nodes != null && nodes.Length > 0)
            {
                node = nodes[0] as PhaseNode;
                node.Text = r.FAS_NAM.ToString().Trim();
                node.DataKey = r.FAS_ID.ToInt32();
            }
            else
            {
                node = new PhaseNode(parentId, r.FAS_ID.ToInt32(), r.FAS_NAM.ToString().Trim());
                node.Name = name;
                Nodes.Add(node);

            }
            return node;
        }
        /// <summary>
        /// The Name key "Job: " plus the id identifies a job node, whichever phase node holds it.
        /// </summary>
        JobNode GetJobNode(Job_Row r)
        {
            JobNode node;
            var name = "Job: " + r.JOB_ID.ToString().Trim();
            // The search is recursive (true) because job nodes sit below phase nodes, not directly
            // under this node.
            var nodes = Nodes.Find(name, true);
           
            if (nodes != null && nodes.Length > 0)
            {
                node = nodes[0] as JobNode;
                node.Text = r.JOB_NAM.ToString().Trim();
                node.DataKey = r.JOB_ID.ToInt32();
            }
            else
            {
                node = new JobNode(parentId, r.JOB_ID.ToInt32(), r.JOB_NAM.ToString().Trim());
                node.Name = name;
                // A job with a phase id is attached under the direct child named "Phase " plus
                // that id, which GetPhaseNode has already created during the same load.
                if(r.FAS_ID != DBNull.Value)
                {
                    var g = Nodes.Find("Phase " + r.FAS_ID.ToString().Trim(), false);
                    if (g != null && g.Length == 1)
                    {
                        g[0].Nodes.Add(node);
                    }
                }
                else
                {
                    // A job whose phase id is DBNull goes under the shared placeholder phase node.
                    GetNoPhaseNode().Nodes.Add(node);
                }
            }
            return node;
        }
        /// <summary>
        /// Creates the placeholder once and caches it in noPhaseNode, so every job without a phase
        /// shares it and later calls return the same node.
        /// </summary>
        PhaseNode GetNoPhaseNode()
        {
            if (noPhaseNode == null)
            {
                // The id -1 keeps this node apart from real phase ids; because FilterId is not
                // above zero, SetToolTip gives it no tooltip.
                noPhaseNode = new PhaseNode(parentId, -1, ShipHelper.NO_PHASE_NAME);
                // Inserting at index 0 keeps the placeholder above the real phase nodes.
                Nodes.Insert(0, noPhaseNode);
            }
            return noPhaseNode;
        }
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            phaseTable = NormeLin.Plm.Phase.Phase_Factory.GetByProjectId(parentId);
            foreach (Phase_Row r in phaseTable)
            {
                Func<Phase_Row, PhaseNode> f = GetPhaseNode;
                TreeControl.Invoke(f, new object[] { r });
            }

            // Jobs are read only after every phase node exists; reversing the two loops would
            // leave GetJobNode with no phase node to attach jobs to.
            jobTable = Job_Factory.GetAllByProjectId(parentId);
            foreach (Job_Row r in jobTable)
            {
                Func<Job_Row, JobNode> f = GetJobNode;
                TreeControl.Invoke(f, new object[] { r });
            }
        }
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var tc = (SpTreeView)TreeControl;
            if (tc != null)
                tc.EnableWaitAnim = false;
            if (e.Error == null)
                expanded = true;
        }
        protected override void OnExpandChanging(bool expanded, DevComponents.AdvTree.eTreeAction action)
        {
            if (expanded)
            {
                if (!this.expanded && !backgroundWorker.IsBusy)
                {
                    var tc = (SpTreeView)TreeControl;
                    if (tc != null)
                        tc.EnableWaitAnim = true;
                    backgroundWorker.RunWorkerAsync();
                }
            }
            base.OnExpandChanging(expanded, action);
        }
        PhaseNode noPhaseNode;
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        bool expanded;
        Phase_Table phaseTable;
        Job_Table jobTable;
    }

    /// <summary>
    /// Base class for the leaf filter nodes; every setter of FilterId or FilterName refreshes the
    /// tooltip, so the two values can be set in either order.
    /// </summary>
    public abstract class FilterComponentNode : FilterGroupNode
    {
        private string filterName;

        public override int FilterId { 
            get => base.FilterId; 
            protected set
            {
                base.FilterId = value;
                SetToolTip();
            }
        }

        public string FilterName { 
            get => filterName;
            protected set
            {
                filterName = value;
                SetToolTip();
            }
        }
        
        /// <summary>
        /// Writes the tooltip only in debug-tech mode, and only when both the name and a positive
        /// id are known; otherwise any earlier tooltip stays as it was.
        /// </summary>
        void SetToolTip()
        {
            if (Variables.IsModeDebugTech)
            {
                if(!string.IsNullOrWhiteSpace(filterName) && FilterId > 0)
                {
                    Tooltip = string.Format("{0} Id = {1}", filterName, FilterId);
                }
            }
        }
        protected FilterComponentNode() : base()
        {

        }  

    }

    public class SubcontractorNode : FilterComponentNode
    {
        public SubcontractorNode(int comId, int supId, string supNam):base()
        {
            parentId = comId;
           
            ImageKey = "Windfarm_16x16.png";
            // FilterId is set before FilterName, so the first SetToolTip call sees no name and
            // skips. The FilterName setter then writes, for example, "SUP_CTR Id = 7" when supId
            // is 7.
            FilterId = supId;
            Text = supNam;
            DataKey = supId;
            FilterName = "SUP_CTR";
        }


    }

    public class DrawingNode : FilterComponentNode
    {
        public DrawingNode(int comId, int dwgId, string dwgNam) : base()
        {
            parentId = comId;
           
            ImageKey = "Drawing_16x16.png";
            // DataKey and FilterId both hold the drawing id; GetNode in DrawingsNode later
            // refreshes only DataKey for an existing node.
            FilterId = dwgId;
            Text = dwgNam;
            DataKey = dwgId;
            FilterName = "HULL_DWG";
        }


    }
    public class PhaseNode : FilterComponentNode
    {
        public PhaseNode(int comId, int fasId, string fasNam) : base()
        {
            parentId = comId;
            Text = fasNam;
            ImageKey = "Cycle_16x16.png";
            // A real phase id gives a tooltip such as "FAS_ID Id = 3"; the placeholder's -1 gives
            // none.
            FilterId = fasId;
            DataKey = fasId;
            FilterName = "FAS_ID";
        }
    }
    public class JobNode : FilterComponentNode
    {
        public JobNode(int comId, int jobId, string jobNam) : base()
        {
            parentId = comId;
           
            ImageKey = "Event_16x16.png";
            // For example, jobId 42 and jobNam "Weld" give Text "Weld", DataKey 42 and, in
            // debug-tech mode, the tooltip "JOB_ID Id = 42".
            FilterId = jobId;
            Text = jobNam;
            DataKey = jobId;
            FilterName = "JOB_ID";
        }
    }

}
