/*
 * A tree control that loads workstation rows on a background task and then, on the UI thread,
 * builds a hierarchy under one company root node. Load signals the previous load's token, starts a
 * task that first waits for the previous load task and then runs LoadWorkstations, and schedules a
 * continuation on the caller's synchronization context. That continuation runs BuildTree, resets
 * the cursor and wait animation, and raises LoadCompleted. BuildTree turns each row into a site,
 * department or workstation node and attaches it through AddChildNode. Subclasses override
 * LoadSpecificData and BuildSpecificNodes to change the data source and add extra nodes.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Threading;

namespace ElnoRa.Data.Alridex
{
    [ToolboxBitmap(typeof(AdvTree))]
    public partial class SpWorkstationTree : SpTreeView
    {
        #region Membres
        /// <summary>
        /// Makes BuildTree use Icon32 instead of Icon16; it is only read while the tree is built,
        /// so set it before Load or RebuildTree.
        /// </summary>
        protected bool useLargeIcon;
        /// <summary>
        /// Filled on the background task by LoadWorkstations and read by BuildTree to look up each
        /// node's icon by WsType.
        /// </summary>
        protected WorkstationTypeCollection workstationTypeCollection;
        protected NormeLin.Plm.Ws.Ws_Table wsTable;
        protected ColumnHeader chWs;
        protected Node companyNode;
        /// <summary>
        /// Replaced on every Load; its token is passed to both the load task and the UI
        /// continuation.
        /// </summary>
        protected CancellationTokenSource cancelTokenSource;
        /// <summary>
        /// Holds the most recently started load so the next Load can wait for it before fetching,
        /// which keeps fetches from overlapping.
        /// </summary>
        private Task loadTask;
        protected UnitConverter converter;
        #endregion //Membres


        #region Events

        /// <summary>
        /// Raised on the UI thread after BuildTree at the end of a Load whose continuation was not
        /// cancelled.
        /// </summary>
        public event EventHandler LoadCompleted;

        #endregion //Events


        #region Properties

        public UnitConverter Converter
        {
            get { return this.converter; }
        }

        public Node CompanyNode
        {
            get { return this.companyNode; }
        }

        public bool UseLargeIcon
        {
            get { return this.useLargeIcon; }
            set { this.useLargeIcon = value; }
        }

        #endregion //Properties


        #region Constructor
        public SpWorkstationTree()
            : base()
        {
            InitializeComponent();
            // Set up for lengths with 2 decimals in the unit from Param.Unite; this class only
            // exposes it through Converter.
            converter = new UnitConverter();
            converter.SP_Unite = ValvoNia.Base.Param.Unite;
            converter.SP_Nb_Decimale = 2;
            converter.SP_Type = MeasurementType.Length;
            // InitializeTree is virtual and called from the constructor, so an override runs
            // before the derived constructor body.
            InitializeTree();
        }


        #endregion //Constructor

        private void LoadWorkstations(params object[] parameters)
        {
            try
            {
                workstationTypeCollection = WorkstationTypeCollection.GetAll();
                // Reset before LoadSpecificData, so if that call throws, wsTable stays null and
                // BuildTree adds only the company node.
                wsTable = null;
                LoadSpecificData(parameters);
            }
            catch (Exception ex)
            {
                // The exception is caught here and does not fault the task, so the continuation
                // still runs BuildTree.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BuildTree()
        {

            // The company root is added even when the table is null or empty.
            companyNode = new CompanyNode(ValvoNia.Base.CurrentCompany.ID, ValvoNia.Base.CurrentCompany.Name);
            this.Nodes.Add(companyNode);

            int id = -1;
            int parentId = -1;
            Node node = null;
            WsType wsType = WsType.Unknown;
            if (wsTable != null && wsTable.Count > 0)
            {
                foreach (NormeLin.Plm.Ws.Ws_Row r in wsTable)
                {
                    id = r[NormeLin.Plm.Ws.Ws_Row.Cols.Fld_Ws_Id].ToInt32(-1);

                    parentId = r[NormeLin.Plm.Ws.Ws_Row.Cols.Parent_Id].ToInt32(-1);
                    wsType = r[NormeLin.Plm.Ws.Ws_Row.Cols.Type].ToEnumType<WsType>();
                    // Site and Department rows use their type's fixed icon; any other type uses
                    // the icon of its own WsType.
                    if (wsType != WsType.Site)
                    {
                        if (wsType == WsType.Department)
                        {
                            node = new DepartmentNode(id, r[NormeLin.Plm.Ws.Ws_Row.Cols.Libelle].ToString());

                            if (!useLargeIcon)
                                node.Image = workstationTypeCollection.GetByWsType(WsType.Department).Icon16.ToBitmap();
                            else
                                node.Image = workstationTypeCollection.GetByWsType(WsType.Department).Icon32.ToBitmap();
                        }
                        else
                        {
                            node = new WorkstationNode(id, r[NormeLin.Plm.Ws.Ws_Row.Cols.Libelle].ToString());
                            if (!useLargeIcon)
                                node.Image = workstationTypeCollection.GetByWsType(r[NormeLin.Plm.Ws.Ws_Row.Cols.Type].ToEnumType<WsType>()).Icon16.ToBitmap();
                            else
                                node.Image = workstationTypeCollection.GetByWsType(r[NormeLin.Plm.Ws.Ws_Row.Cols.Type].ToEnumType<WsType>()).Icon32.ToBitmap();
                        }
                    }
                    else
                    {
                        node = new SiteNode(id, r[NormeLin.Plm.Ws.Ws_Row.Cols.Libelle].ToString());
                        if (!useLargeIcon)
                            node.Image = workstationTypeCollection.GetByWsType(WsType.Site).Icon16.ToBitmap();
                        else
                            node.Image = workstationTypeCollection.GetByWsType(WsType.Site).Icon32.ToBitmap();
                    }

                    // Rows are attached in table order, so a parent row must come before its
                    // children.
                    AddChildNode(parentId, node);

                }
                BuildSpecificNodes();
            }

            // Expands every level so the whole hierarchy is visible after each build.
            companyNode.ExpandAll();
        }

        private void AddChildNode(int parentId, Node node)
        {

            // A parent id of zero or less, including the -1 fallback, puts the node directly under
            // the company node.
            if (parentId > 0)
            {
                // Searches the whole company subtree for the parent id as text; when there is no
                // match or more than one, the node is not added.
                Node[] nodes = this.companyNode.Nodes.Find(parentId.ToString(), true);
                if (nodes.Length == 1)
                    nodes[0].Nodes.Add(node);
            }
            else
                this.companyNode.Nodes.Add(node);
        }

        protected virtual void InitializeTree()
        {
            this.FullRowSelect = true;
            //ColW
            this.chWs = new ColumnHeader();
            this.Columns.Add(chWs);
            this.chWs.Name = "chWs";
            this.chWs.Text = "Poste";
            this.chWs.Width.Absolute = 300;
            this.chWs.SortingEnabled = false;

        }
        #region Abstract
        protected virtual void LoadSpecificData(params object[] parameters)
        {
            // Overrides must assign wsTable themselves, because LoadWorkstations clears it before
            // this call.
            wsTable = NormeLin.Plm.Ws.Ws_Factory.GetOnlyUsed(ValvoNia.Base.CurrentCompany.ID);
        }
        /// <summary>
        /// Ajout des noeuds spécifiques à la stucture de l'arbre
        /// </summary>
        protected virtual void BuildSpecificNodes()
        {
        }
        #endregion //Abstract


        #region Public methods

        public void RebuildTree()
        {
            // Rebuilds from the current wsTable without fetching again and runs synchronously, so
            // it belongs on the UI thread.
            this.Nodes.Clear();
            BuildTree();
        }

        public NormeLin.Plm.Ws.Ws_Table WsTable
        {
            get { return this.wsTable; }
        }


        public void Cancel()
        {
            if (cancelTokenSource != null)
                cancelTokenSource.Cancel();
        }

        public void Load(params object[] parameters)
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.EnableWaitAnim = true;
                this.Nodes.Clear();
                // Cancels the previous token, so the earlier load's continuation does not build
                // the tree or raise LoadCompleted.
                this.Cancel();
                this.cancelTokenSource = new CancellationTokenSource();
                // Captured before loadTask is overwritten so the new task waits for the old one.
                Task previousTask = this.loadTask;
                Task task = new Task(delegate()
                {
                    if (previousTask != null)
                    {
                        // Only the previous task's completion matters here, so its
                        // AggregateException is ignored.
                        try { previousTask.Wait(); }
                        catch (AggregateException) { }
                    }
                    this.LoadWorkstations(parameters);
                }, this.cancelTokenSource.Token);
                this.loadTask = task;
                task.ContinueWith(delegate
                {
                    this.BuildTree();
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.EnableWaitAnim = false;
                    if (this.LoadCompleted != null)
                        this.LoadCompleted(this, new EventArgs());
                }, this.cancelTokenSource.Token, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext()); 
                task.Start();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion //Public methods
    }
}
