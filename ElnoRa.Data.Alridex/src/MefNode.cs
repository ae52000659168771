/*
 * A tree node for a fab job that fills its children lazily from a background worker the first time
 * it is expanded. The worker fetches a table of rows for the job, filter and filter type, then has
 * the tree control's thread create or refresh one child per row, keyed by its "Nes" name. When the
 * worker completes, children whose name matches no row are pruned. Update swaps the job and
 * filter, then either reloads in place or clears the children. A load requested while the worker
 * is running is remembered and started after the current one completes. BeginLoad and EndLoad
 * bracket each load.
 */
using DevComponents.AdvTree;
using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex
{
    public class MefNode : Node
    {
        public event EventHandler BeginLoad;
        public event EventHandler EndLoad;
        #region PrivateMembers

        private TvMefFilter _filterType = TvMefFilter.AnyFilter;
        private Element _filter = Element.Null;
        private Element _fabJob = Element.Null;
        private BackgroundWorker _worker = new BackgroundWorker();
        private DataTable _mefs;
        /// <summary>
        /// Set only after every row has been applied and cleared by Update on a collapsed node; it
        /// stays false if the fetch throws, so the next expand retries.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Records a load request that arrived while the worker was busy; RunWorkerCompleted
        /// consumes it.
        /// </summary>
        private bool _reloadPending = false;
        #endregion
        #region Properties
        public Element Fabjob
        {
            get { return _fabJob; }
        }

        public Element Filter
        {
            get { return _filter; }
        }
        #endregion
        #region Constructor and Destructor

        //================================================================
        public MefNode(Element fabJob, Element filter, TvMefFilter filterType)
        //================================================================
        {
            _worker.DoWork += worker_DoWork;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;

            // States 1 to 3 map to images 7 to 9 (State 2 gives 8); any other state, including 0
            // or negative, uses image 1.
            if (fabJob.State > 0 && fabJob.State <= 3)
                ImageIndex = 6 + fabJob.State;
            else
                ImageIndex = 1;

            Expanded = false;
            // Shows the expand button even with no children, so the user can trigger the first
            // load.
            ExpandVisibility = eNodeExpandVisibility.Visible;

            // Expanded was just set false, so this sets Text and Name and clears children rather
            // than loading.
            Update(fabJob, filter, filterType);
        }

        #endregion
        #region Public Methods

        //================================================
        public void Update(Element fabJob, Element filter, TvMefFilter filterType)
        //================================================
        {
            _filter = filter;
            _filterType = filterType;
            _fabJob = fabJob;

            this.Text = _fabJob.Name;
            this.Name = GetNodeFabJobName(_fabJob);

            // An expanded node reloads so existing children are refreshed by name; a collapsed one
            // drops its children and resets loaded so the next expand fetches with the new filter.
            if (this.Expanded)
            {
                LoadChildren();
            }
            else
            {
                loaded = false;
                this.Nodes.Clear();
            }
        }

        //==========================
        private void LoadChildren()
        //==========================
        {
            // BackgroundWorker throws if started while busy, so the request is deferred instead.
            if (_worker.IsBusy)
            {
                _reloadPending = true;
                return;
            }

            OnBeginLoad();

            _worker.RunWorkerAsync();
        }
        #endregion
        #region PrivateMethods
        private delegate Node TvMefCreateHandler(DataRow row);

        //==============================================
        private Node TvMefCreate(DataRow row)
        //==============================================
        {
            Node[] child;
            Node ret;

            // Reusing a direct child with the same name lets a reload update nodes in place
            // instead of adding duplicates.
            string name = GetNodeNestingName(row);

            child = this.Nodes.Find(name, false);
            if (child != null && child.Length > 0)
            {
                ret = child[0];
            }
            else
            {
                ret = new Node();
                this.Nodes.Add(ret);
                ret.Name = name;
            }

            int type = Convert.ToInt32(row["cb_type"]);
            // Only types 1 and 2 set an image; any other type keeps whatever image a reused node
            // already had.
            switch (type)
            {
                case 1:
                    ret.ImageIndex = 2;
                    break;

                case 2:
                    ret.ImageIndex = 3;
                    break;
            }

            ret.Text = row["cb_ligne_denomination"].ToString().Trim();

            return ret;
        }

        //=======================================================
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        //=======================================================
        {
            // Runs off the UI thread and reads the job, filter and filter type when it starts, so
            // an Update made during a load is not reflected until the queued reload.
            _mefs = NormeLin.Plm.Nesting.Nesting_Factory.GetNestingForTreeView(_fabJob.ID, _filter.ID, (int)_filterType);

            for (int m = 0; m < _mefs.Rows.Count; m++)
            {
                DataRow row = _mefs.Rows[m];
                // Invoke runs the node change on the tree control's thread and waits for it before
                // the next row.
                this.TreeControl.Invoke(new TvMefCreateHandler(TvMefCreate), row);
            }

            loaded = true;
        }

        //===============================================================
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        //===============================================================
        {
            // On error the existing children are left unpruned.
            if (e.Error != null)
            {
                MessageBox.Show(new NormeLin.SP_SQLDatabaseException(e.Error));
            }
            else if (_mefs != null)
            {
                // Walking backwards keeps RemoveAt from shifting indices not yet visited; each
                // child is matched by name against every row.
                for (int i = this.Nodes.Count - 1; i >= 0; i--)
                {
                    bool found = false;
                    foreach (DataRow row in _mefs.Rows)
                    {
                        if (GetNodeNestingName(row) == this.Nodes[i].Name)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        this.Nodes.RemoveAt(i);
                }
            }

            OnEndLoad();

            // The queued load starts after EndLoad, so listeners see a fresh BeginLoad after each
            // EndLoad.
            if (_reloadPending)
            {
                _reloadPending = false;
                LoadChildren();
            }
        }

        //==================================================
        protected override void OnExpandChanging(bool expanded, DevComponents.AdvTree.eTreeAction action)
        //==================================================
        {
            // Only expanding a node not yet loaded starts a fetch; collapsing or re-expanding a
            // loaded node does not.
            if (expanded && !loaded)
                LoadChildren();

            base.OnExpandChanging(expanded, action);
        }

        //===========================
        protected virtual void OnBeginLoad()
        //===========================
        {
            if (BeginLoad != null)
            {
                BeginLoad(this, new System.EventArgs());
            }
        }

        //===========================
        protected virtual void OnEndLoad()
        //===========================
        {
            if (EndLoad != null)
            {
                EndLoad(this, new System.EventArgs());
            }
        }
        #endregion
        #region Dispose
        //=======================================================
        protected override void Dispose(bool disposing)
        //=======================================================
        {
            // The null check makes a second Dispose call skip the worker cleanup.
            if(_worker != null)
            {
                _worker.DoWork -= worker_DoWork;
                _worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
                _worker.Dispose();
                _worker = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        public static string GetNodeFilterName(Element filter)
        {
            String sID = filter.ID.ToString().Trim();
            // Filter ID 42 gives "Filter42".
            return "Filter" + sID;
        }

        public static string GetNodeFabJobName(Element fabJob)
        {
            String sID = fabJob.ID.ToString().Trim();
            // Fab job ID 42 gives "FabJob42"; this is the node's Name.
            return "FabJob" + sID;
        }

        public static string GetNodeNestingName(DataRow row)
        {
            String sID = row["ces_bon"].ToString().Trim();
            // A ces_bon of " 17 " gives "Nes17"; this is the key matched by Find and by pruning.
            return "Nes" + sID;
        }
    }
}
