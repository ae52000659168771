/*
 * Drives the tooling dialog for one positive id. The constructor rejects ids of zero or less,
 * disables the close button, clears the tree and sets up a length converter with two decimals.
 * When the form is shown, the background worker reads the rows from
 * Fabjob_Factory.GetToolingForMef. It puts one top-level node per tooling id and one child node
 * per row under it, and each tree change is sent to the UI thread through Invoke. On completion
 * the close button is enabled again and any error is shown, so the dialog cannot be closed by the
 * button or Escape while loading.
 */
#region NAMESPACE
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI;
using NormeLin.Plm.Fabjob;
using Jalvavel.Forms.Base;
#endregion NAMESPACE


namespace Jalvavel.Forms.Plm.Production
{
    using Traduction = ValvoNia.Base.Traduction;
    public sealed class FormToolingForMefManager : FormBaseDialogManager<FormToolingForMef>
    {
        #region MEMBERS
        #region INT
        /// <summary>
        /// Holds -1 only until the constructor runs; after that it always holds a positive id.
        /// </summary>
        private int mefId = -1;
        #endregion INT

        #region UNIT CONVERTER
        private UnitConverter unitConverter;
        #endregion UNIT CONVERTER
        #endregion MEMBERS


        #region CONSTRUCTOR
        public FormToolingForMefManager(int mefId) : base()
        {
            // Zero or negative ids throw before the field is set.
            if (mefId <= 0)
            {
                throw new ArgumentOutOfRangeException(global::aps.aicm(384846));
            }

            this.mefId = mefId;
            // Stays disabled until RunWorkerCompleted; btnClose_Click checks Enabled, so a click
            // or Escape during loading leaves the dialog open.
            this.Form.btnClose.Enabled = false;
            this.Form.tvData.Nodes.Clear();

            // Formats lengths in the application unit with two decimals, both for the description
            // text and for the halved value in the Round case.
            this.unitConverter = new UnitConverter();
            this.unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
            this.unitConverter.SP_Nb_Decimale = 2;
            this.unitConverter.SP_Type = MeasurementType.Length;
        }
        #endregion CONSTRUCTOR


        #region METHOD
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Form.Shown += new EventHandler(this.Form_Shown);
            this.Form.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Form.bgwDataLoading.DoWork += new DoWorkEventHandler(this.bgwDataLoading_DoWork);
            this.Form.bgwDataLoading.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwDataLoading_RunWorkerCompleted);
        }


        /// <summary>
        /// Removes the same handlers HandleEvents adds; a new delegate with the same target and
        /// method compares equal, so the removal works.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.KeyDown -= new KeyEventHandler(this.Form_KeyDown);
            this.Form.Shown -= new EventHandler(this.Form_Shown);
            this.Form.btnClose.Click -= new EventHandler(this.btnClose_Click);
            this.Form.bgwDataLoading.DoWork -= new DoWorkEventHandler(this.bgwDataLoading_DoWork);
            this.Form.bgwDataLoading.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bgwDataLoading_RunWorkerCompleted);
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.Form.btnClose.Enabled)
            {
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Escape goes through the close button so the same Enabled rule applies to the keyboard.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Form.btnClose.RaiseClick();
            }
        }

        /// <summary>
        /// Loading starts only once the window is visible, so the wait animation is seen while rows
        /// are read.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            this.Form.tvData.EnableWaitAnim = true;
            this.Form.bgwDataLoading.RunWorkerAsync();
        }

        private void bgwDataLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Read on the worker thread and used only for the parent node icons.
                WorkstationTypeCollection workstationTypes = WorkstationTypeCollection.GetAll();
                // Suspends tree repainting; the matching EndTreeUpdate is in the finally block, so
                // it runs even if loading throws.
                MultiThreading.InvokeMethod(this.Form, new MethodInvoker(this.BeginTreeUpdate));
                // All tree access from this worker thread goes through Invoke, because the tree
                // belongs to the UI thread.
                this.Form.Invoke(new MethodInvoker(() => this.Form.tvData.Nodes.Clear()));

                DataTable table = (DataTable)Fabjob_Factory.GetToolingForMef(this.mefId);
                foreach (DataRow row in table.Rows)
                {
                    // Rows whose id is zero, negative or falls back to -1 are skipped.
                    int toolingId = row[global::aps.aicm(384954)].ToInt32(-1);
                    if (toolingId <= 0)
                    {
                        continue;
                    }

                    Node parentNode = null;
                    // Only top-level nodes are searched, keyed by the id string set as Name, so
                    // rows sharing an id group under one parent: ids 5, 5, 7 give two parents,
                    // with two children under 5.
                    Node[] foundNodes = (Node[])this.Form.Invoke(new Func<Node[]>(() => this.Form.tvData.Nodes.Find(toolingId.ToString(), false)));
                    if (foundNodes != null && foundNodes.Length > 0)
                    {
                        parentNode = foundNodes[0];
                    }
                    else
                    {
                        // Built off-thread and then added on the UI thread; its text, icon and
                        // expanded state come from the first row with this id.
                        parentNode = new Node();
                        parentNode.Name = toolingId.ToString();
                        parentNode.Text = row[global::aps.aicm(384905)].ToString().Trim();
                        parentNode.Expanded = true;
                        parentNode.Image = workstationTypes.GetByWsType(row[global::aps.aicm(384912)].ToEnumType<WsType>()).Icon16.ToBitmap();
                        this.Form.Invoke(new MethodInvoker(() => this.Form.tvData.Nodes.Add(parentNode)));
                    }

                    Node node3 = new Node();
                    Cell cell = new Cell();
                    Cell cell2 = new Cell();
                    Cell cell3 = new Cell();
                    cell2.Text = row[global::aps.aicm(385000)].ToString();
                    cell3.Text = row[global::aps.aicm(384446)].ToString();

                    // A row with no tool type adds no child node, though its parent node was
                    // already created above.
                    if (!row[global::aps.aicm(384468)].IsNullOrDbNull())
                    {
                        string desc = this.unitConverter.SetVal(row[global::aps.aicm(384476)].ToDouble(0.0)) + this.unitConverter.sLibUnit();
                        ToolType enumType = row[global::aps.aicm(384468)].ToEnumType<ToolType>();
                        PartHoleGeometry enumType2 = row[global::aps.aicm(384045)].ToEnumType<PartHoleGeometry>();

                        // This case must come before the general Chamfering branch. Otherwise
                        // chamfering with this geometry would show the formatted length instead of
                        // the fixed translated word.
                        if (enumType == ToolType.Chamfering && enumType2 == PartHoleGeometry.one_point_five_corner)
                        {
                            cell.Text += string.Format(global::aps.aicm(384007), Traduction.TradWord(global::aps.aicm(384023)), Traduction.TradWord(global::aps.aicm(384104)));
                        }
                        else if (enumType == ToolType.Chamfering || enumType == ToolType.RouterCutting || enumType == ToolType.GrooveCutting || enumType == ToolType.Marking || enumType == ToolType.Milling)
                        {
                            cell.Text += string.Format(global::aps.aicm(384007), Traduction.TradWord(global::aps.aicm(384023)), desc);
                        }
                        else if (enumType == ToolType.Contour)
                        {
                            // Contour rows with a geometry other than Square, Round or _long get
                            // an empty description cell.
                            switch (enumType2)
                            {
                                case PartHoleGeometry.Square:
                                    cell.Text += string.Format(global::aps.aicm(384120), Traduction.TradWord(global::aps.aicm(384083)));
                                    cell.Text += string.Format(global::aps.aicm(384007), Traduction.TradWord(global::aps.aicm(384023)), desc);
                                    break;

                                case PartHoleGeometry.Round:
                                    cell.Text += string.Format(global::aps.aicm(384120), Traduction.TradWord(global::aps.aicm(384165)));
                                    // Shows half of the length used in desc: a value of 10 is
                                    // halved to 5 before unit conversion and formatting.
                                    cell.Text += string.Format(global::aps.aicm(384231), Traduction.TradWord(global::aps.aicm(384193)), this.unitConverter.SetVal(row[global::aps.aicm(384476)].ToDouble(0.0) / 2.0) + this.unitConverter.sLibUnit());
                                    cell.Text += string.Format(global::aps.aicm(384231), Traduction.TradWord(global::aps.aicm(383969)), row[global::aps.aicm(383978)].ToDouble(0.0));
                                    cell.Text += string.Format(global::aps.aicm(384007), Traduction.TradWord(global::aps.aicm(384188)), row[global::aps.aicm(384147)].ToDouble(0.0));
                                    break;

                                case PartHoleGeometry._long:
                                    cell.Text += string.Format(global::aps.aicm(384120), Traduction.TradWord(global::aps.aicm(383993)));
                                    cell.Text += string.Format(global::aps.aicm(384231), Traduction.TradWord(global::aps.aicm(384023)), desc);
                                    cell.Text += string.Format(global::aps.aicm(384231), Traduction.TradWord(global::aps.aicm(383969)), row[global::aps.aicm(383978)].ToDouble(0.0));
                                    break;
                            }
                        }

                        node3.Cells.Add(cell);
                        node3.Cells.Add(cell2);
                        node3.Cells.Add(cell3);
                        // The child text is the translated tool type name; cell1 holds the
                        // description and cells 2 and 3 the raw column texts.
                        node3.Text = Traduction.TradWord(Traduction.GetTradEnumKeyWord<ToolType>(enumType));
                        // Falls back to image index 1 when the column gives no value.
                        node3.ImageIndex = row[global::aps.aicm(383520)].ToInt32(1);
                        // parentNode is declared inside the loop, so each closure captures that
                        // row's own parent.
                        this.Form.Invoke(new MethodInvoker(() => parentNode.Nodes.Add(node3)));
                    }
                }
            }
            catch (Exception ex)
            {
                // Clears partial results so a failed load shows an empty tree; the rethrow lets
                // the BackgroundWorker pass the exception to RunWorkerCompleted as e.Error.
                this.Form.Invoke(new MethodInvoker(() => this.Form.tvData.Nodes.Clear()));
                throw ex;
            }
            finally
            {
                // Runs after the catch block's clear, so repainting resumes on the final tree
                // state.
                MultiThreading.InvokeMethod(this.Form, new MethodInvoker(this.EndTreeUpdate));
            }
        }

        /// <summary>
        /// Enables the close button even when loading failed, so the user can dismiss the dialog
        /// after the error message.
        /// </summary>
        private void bgwDataLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Form.tvData.EnableWaitAnim = false;
            this.Form.btnClose.Enabled = true;
            if (e.Error != null)
            {
                ElnoRa.MessageBox.Show(e.Error);
            }
        }

        /// <summary>
        /// Kept as a method so it can be passed to MultiThreading.InvokeMethod as a MethodInvoker.
        /// </summary>
        private void BeginTreeUpdate()
        {
            this.Form.tvData.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            this.Form.tvData.EndUpdate();
        }
        #endregion METHOD
    }
}
