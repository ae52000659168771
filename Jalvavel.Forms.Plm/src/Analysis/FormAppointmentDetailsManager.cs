/*
 * Shows the detail lines of the project appointment that is current in the form's binding source
 * as nodes in the tvProd tree, with text search and double-click drill-down over them. Each load
 * starts when the form loads and whenever the current item changes. It resolves the
 * ProjectAppointment, raises LoadDetailsRequired inside a started task to obtain the nodes,
 * colours them, and reveals the comment and project columns if any node fills them. A load counter
 * lets only the newest load fill the tree when loads overlap, and CurrentAppointmentChanged is
 * raised after each load that is not superseded. HandleEvents and UnhandleEvents attach and detach
 * the same four handlers.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using NormeLin.Plm.Plan.CalendarEventColor;
using CE = NormeLin.Plm.Plan.CalendarEventColor;


namespace Jalvavel.Forms.Plm.Analysis
{
    public partial class FormAppointmentDetailsManager : Data.FormEditBindingSourceManager<FormAppointmentDetails>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Last resolved appointment. It is read by the task in loadDataAsync and exposed through
        /// ProjectAppt.
        /// </summary>
        ProjectAppointment projectAppt = null;
        /// <summary>
        /// Incremented at the start of each LoadData; a load whose captured number no longer
        /// matches after its await has been superseded and discards its nodes. E.g. load 1 awaits,
        /// the current item changes and load 2 sets this to 2, then load 1 resumes with 1 != 2 and
        /// adds nothing.
        /// </summary>
        int loadVersion = 0;
        public ProjectAppointment ProjectAppt
        {
            get { return projectAppt; }
        }

        public event EventHandler CurrentAppointmentChanged = null;

        /// <summary>
        /// Handlers return the tree nodes for the current appointment and are invoked inside the
        /// task built by loadDataAsync; with several subscribers only the last handler's returned
        /// list is used.
        /// </summary>
        public delegate List<DevComponents.AdvTree.Node> LoadDetailsRequiredEventHandler(object sender, EventArgs e);
        public event LoadDetailsRequiredEventHandler LoadDetailsRequired = null;

        /// <summary>
        /// Plain style for uncoloured nodes and for clearing search highlights; the yellow style
        /// marks search hits and the other three map detail colours.
        /// </summary>
        ElementStyle elementStyle = new ElementStyle();
        ElementStyle elementStyleYellow = new ElementStyle() { BackColor = System.Drawing.Color.Yellow };
        ElementStyle elementStyleBlue = new ElementStyle() { BackColor = System.Drawing.Color.LightBlue };
        ElementStyle elementStyleOrange = new ElementStyle() { BackColor = System.Drawing.Color.Orange };
        ElementStyle elementStyleGreen = new ElementStyle() { BackColor = System.Drawing.Color.Green };

        /// <summary>
        /// The project and comment columns start hidden and are only made visible by loadDataAsync
        /// when some node has text in them; nothing in this class hides them again.
        /// </summary>
        public FormAppointmentDetailsManager(BindingSource bs) : base(bs)
        {
            Form.chProject.Visible = false;
            Form.chComment.Visible = false;
        }

        /// <summary>
        /// Walks the child controls of c, passing each to ControlReadOnlyRecursif with value; a
        /// child's own children are visited only when that call returns true.
        /// </summary>
        void setReadOnly(Control c, bool value = false)
        {
            foreach (Control item in c.Controls)
            {
                if (Data.SP_Fonction_Form.ControlReadOnlyRecursif(value, item))
                {
                    setReadOnly(item, value);
                }
            }
        }

        /// <summary>
        /// async void because it is called from event handlers; nothing awaits it, so errors from
        /// the load are caught and shown here.
        /// </summary>
        private async void LoadData()
        {
            Form.btnDelete.Enabled = false;
            Form.btnNew.Enabled = false;

            Form.tvProd.Nodes.Clear();
            // Captured before the await so the check after it can tell whether a newer load
            // started meanwhile.
            int version = ++loadVersion;

            DevComponents.AdvTree.Node[] nodes = null;

            // The current item may be a scheduler Appointment carrying the ProjectAppointment in
            // Tag, or the ProjectAppointment itself; the as cast yields null when Tag holds
            // something else.
            DevComponents.Schedule.Model.Appointment app = null;
            if (Form.bsFormEdit.Current is DevComponents.Schedule.Model.Appointment)
            {
                app = (DevComponents.Schedule.Model.Appointment)Form.bsFormEdit.Current;
                projectAppt = app.Tag as ProjectAppointment;
            }
            else
            {
                if (Form.bsFormEdit.Current is ProjectAppointment)
                {
                    projectAppt = Form.bsFormEdit.Current as ProjectAppointment;
                }
            }

            if (projectAppt != null)
            {
                Form.Text = projectAppt.ToString();

                try
                {
                    // BeginUpdate and the wait animation are undone in finally, so each
                    // overlapping load pairs its own BeginUpdate with an EndUpdate, even when it
                    // throws or is superseded.
                    Form.tvProd.BeginUpdate();
                    Form.tvProd.EnableWaitAnim = true;

                    nodes = await loadDataAsync();

                    if (version != loadVersion)
                    {
                        // Returning here still runs finally, but skips the status line and
                        // CurrentAppointmentChanged, so only the newest load reports.
                        return;
                    }

                    if (nodes != null)
                    {
                        if (nodes.Length > 0)
                        {
                            Form.tvProd.Nodes.AddRange(nodes);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
                finally
                {
                    Form.tvProd.EnableWaitAnim = false;
                    Form.tvProd.EndUpdate();
                }

            }
            else
            {
                Form.Text = Traduction.TradWord("Détails - Aucun objet sélectionné");
            }

            // nodes stays null when no appointment is resolved, the handler returns null, or the
            // load threw, giving a count of 0.
            Form.lblStatus.Text = string.Format("{0} {1}", nodes == null ? 0 : nodes.Length, Traduction.TradWord("ligne(s)"));

            if (CurrentAppointmentChanged != null)
            {
                CurrentAppointmentChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds and starts a task that fetches nodes from LoadDetailsRequired and styles them. It
        /// returns null when there is no appointment, no handler, or the handler returns null, and
        /// an empty array for an empty list.
        /// </summary>
        Task<DevComponents.AdvTree.Node[]> loadDataAsync()
        {
            Task<DevComponents.AdvTree.Node[]> ta = new Task<DevComponents.AdvTree.Node[]>(() =>
            {
                List<DevComponents.AdvTree.Node> nodes = null;

                if (projectAppt != null)
                {
                    if (LoadDetailsRequired != null)
                    {
                        nodes = LoadDetailsRequired(this, new EventArgs());
                    }
                }

                if (nodes != null)
                {
                    if (nodes.Count > 0)
                    {
                        foreach (var node in nodes)
                        {
                            // Nodes whose DataKey is not a ProjectAppointmentDetail, or whose
                            // colour is None or unmapped, keep the plain style.
                            var style = elementStyle;

                            if (node.DataKey != null)
                            {
                                if (node.DataKey is ProjectAppointmentDetail)
                                {
                                    switch (((ProjectAppointmentDetail)node.DataKey).Color)
                                    {
                                        case CalendarEventColorName.None:
                                            break;
                                        case CalendarEventColorName.Blue:
                                            style = elementStyleBlue;
                                            break;
                                        case CalendarEventColorName.Orange:
                                            style = elementStyleOrange;
                                            break;
                                        case CalendarEventColorName.Vert:
                                            style = elementStyleGreen;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }

                            node.Style = style;

                            // The Visible checks keep InvokeMethod from being called for every
                            // node once a column is already shown.
                            if (!string.IsNullOrWhiteSpace(node.Cells[cComment].Text))
                            {
                                if (!Form.chComment.Visible)
                                {
                                    Form.InvokeMethod(() => Form.chComment.Visible = true);
                                }
                            }

                            if (!string.IsNullOrWhiteSpace(node.Cells[cProject].Text))
                            {
                                if (!Form.chProject.Visible)
                                {
                                    Form.InvokeMethod(() => Form.chProject.Visible = true);
                                }
                            }
                        }
                    }
                }

                return nodes == null ? null : nodes.ToArray();
            });

            // Start queues the task on the current task scheduler; LoadData awaits the returned
            // task.
            ta.Start();

            return ta;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // First load once the form is ready; later loads come from CurrentItemChanged.
            LoadData();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.tbElement.TextChanged += TbElement_TextChanged;
            Form.bsFormEdit.CurrentItemChanged += BsFormEdit_CurrentItemChanged;
            Form.tvProd.NodeDoubleClick += TvProd_NodeDoubleClick;

            Form.tbElement.KeyDown += TbElement_KeyDown;
        }

        private void TbElement_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter with non-blank text runs the highlight pass and marks the key handled. Blank
            // text does nothing here, because TextChanged has already cleared the highlights.
            if (e.KeyCode == Keys.Return)
            {
                if (!string.IsNullOrWhiteSpace(Form.tbElement.Text))
                {
                    e.Handled = true;

                    getNextSearchText();
                }
            }
        }

        private void TbElement_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(Form.tbElement.Text))
            {
                resetNodes();
            }
        }

        /// <summary>
        /// Clears search highlights on the description cell of each top-level node.
        /// </summary>
        void resetNodes()
        {
            foreach (DevComponents.AdvTree.Node item in Form.tvProd.Nodes)
            {
                item.Cells[cDescription].StyleNormal = this.elementStyle;
            }

            Form.tvProd.Refresh();
        }

        /// <summary>
        /// Highlights in yellow the description cell of each top-level node containing the search
        /// text (case-sensitive string.Contains) and resets the others. It scrolls only to the
        /// first hit, and nowhere when nothing matches; child nodes are not searched.
        /// </summary>
        void getNextSearchText()
        {
            bool firstFind = false;

            foreach (DevComponents.AdvTree.Node item in Form.tvProd.Nodes)
            {
                var cell = item.Cells[cDescription];

                if (cell.Text.Contains(Form.tbElement.Text))
                {
                    if (!firstFind)
                    {
                        item.EnsureVisible();
                        firstFind = true;
                    }

                    cell.StyleNormal = elementStyleYellow;
                }
                else
                {
                    cell.StyleNormal = this.elementStyle;
                }
            }

            Form.tvProd.Refresh();
        }

        /// <summary>
        /// Must remove exactly the handlers HandleEvents added.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.tbElement.TextChanged -= TbElement_TextChanged;
            Form.bsFormEdit.CurrentItemChanged -= BsFormEdit_CurrentItemChanged;
            Form.tvProd.NodeDoubleClick -= TvProd_NodeDoubleClick;

            Form.tbElement.KeyDown -= TbElement_KeyDown;
        }

        private void BsFormEdit_CurrentItemChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void TvProd_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            var node = e.Node;

            if (node != null)
            {
                if (node.DataKey != null)
                {
                    if (node.DataKey is ProjectAppointmentDetail)
                    {
                        var det = (ProjectAppointmentDetail)node.DataKey;

                        // Only details with a positive Id are passed to
                        // AnalysisHelper.GetFeedbackDetails; others are ignored.
                        if (det.Id > 0)
                        {
                            AnalysisHelper.GetFeedbackDetails(det.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only true has an effect: it runs setReadOnly over pnlPrincipal with its default false
        /// argument, then keeps the panel itself enabled. Passing false leaves the controls
        /// unchanged.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            if (value)
            {
                setReadOnly(Form.pnlPrincipal);
                Form.pnlPrincipal.Enabled = true;
            }
        }

    }
}
