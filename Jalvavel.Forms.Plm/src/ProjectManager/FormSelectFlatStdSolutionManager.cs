/*
 * Runs a dialog that lists the candidate flat standard solutions held by the event args and shows
 * each one as a 3D part preview, so the user can pick one. The constructor keeps the args, and
 * Load sets up the preview. When the form is shown, a BackgroundWorker builds one node per RecPos
 * through GetEntityGraphicsObject, reusing a single temporary part row. On completion the nodes go
 * into the tree and the previously chosen solution is selected. Each later selection writes its
 * RecPos back into the args and shows that node's graphics. Double-clicking the preview exports
 * the part's CAM text to a temp file and opens it.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.UI;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Base;
using Jalvavel.Graphics;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
#endregion

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormSelectFlatStdSolutionManager : FormBaseDialogManager<FormSelectFlatStdSolution>
    {
        #region Constructeur - Destructeur - Initialize
        /// <summary>
        /// Rejects null at once because the loader, the selection handler and
        /// GetEntityGraphicsObject all read from this object.
        /// </summary>
        public FormSelectFlatStdSolutionManager(FlatStdSelectSolutionEventArgs flatStdSelectSolutionEventArgs)
        {
            if (flatStdSelectSolutionEventArgs == null)
                throw new ArgumentNullException(nameof(flatStdSelectSolutionEventArgs));

            // The user's choice is written back into this object as SelectedRecPos, so whoever
            // holds it sees the selection.
            _flatStdSelectSolutionEventArgs = flatStdSelectSolutionEventArgs;
        }
        #endregion

        #region Methods
        /// <summary>
        /// The title is translated after the base translation has run.
        /// </summary>
        protected override void Trad()
        {
            base.Trad();

            Form.Text = Traduction.TradWord(Form.Text);
        }
        public override void Load()
        {
            // Preview options are read under the same key that Dispose saves them to, so preview
            // settings carry over between openings.
            Form.preview.Options.LoadFromLocalSettings("ProjectManagerForm", true, false);

            Form.preview.CreateViewports(ViewportType.OneViewport);
            Form.preview.AddManager(ManagerType.PartPreview);
            Form.preview.Options.ControlOptions.MenuOptions.Enabled = false;
            Form.preview.Options.ControlOptions.TabOptions.Enabled = false;

            // Marks that the options were loaded, so Dispose writes them back only after Load has
            // run.
            _setting = true;

            base.Load();

            // The preview is initialised only after base.Load, once viewports, manager and options
            // are in place.
            Form.preview.Initialize();
        }
        /// <summary>
        /// The list is not loaded here; the Shown handler starts it, so loading begins once the
        /// form is visible.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnOk.Click += OnBtnOkClick;
            Form.btnCancel.Click += OnBtnCancelClick;

            Form.KeyDown += OnFormKeyDown;
            Form.Shown += OnFormShown;
            Form.tvData.SelectedIndexChanged += OnTvDataSelectedIndexChanged;
            Form.preview.DoubleClick += OnPreviewDoubleClick;
        }
        /// <summary>
        /// Detaches exactly the handlers attached in HandleEvents.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.KeyDown -= OnFormKeyDown;
            Form.Shown -= OnFormShown;
            Form.tvData.SelectedIndexChanged -= OnTvDataSelectedIndexChanged;
            Form.preview.DoubleClick -= OnPreviewDoubleClick;

            Form.btnOk.Click -= OnBtnOkClick;
            Form.btnCancel.Click -= OnBtnCancelClick;
        }
        public override void Dispose()
        {
            if (_setting)
            {
                Form.preview.Options.SaveToLocalSettings("ProjectManagerForm", true, false);
            }
            base.Dispose();
        }
        #region Events
        #region Events • Form
        /// <summary>
        /// Escape and Return raise the button clicks, so they go through the same logging and
        /// DialogResult path as a mouse click.
        /// </summary>
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                Form.btnCancel.RaiseClick();
            else if (e.KeyData == Keys.Return)
                Form.btnOk.RaiseClick();
        }
        /// <summary>
        /// In a modal WinForms dialog, setting DialogResult closes the form; any exception is shown
        /// to the user instead of propagating.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            try
            {
                Log.WriteLogClickButton(Form.btnOk);
                Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            try
            {
                Log.WriteLogClickButton(Form.btnCancel);
                Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Forwards whatever graphics the preview currently shows.
        /// </summary>
        private void OnPreviewDoubleClick(object sender, EventArgs e)
        {
            OnPreviewDoubleClick(Form.preview.Graphics);
        }
        /// <summary>
        /// Does nothing unless the object is a part with a Part row, a CAM data object and
        /// non-empty CAM text; a null at any step ends the handler quietly.
        /// </summary>
        private void OnPreviewDoubleClick(GraphicsObject graphicsObject)
        {
            if (graphicsObject != null)
            {
                if (graphicsObject.Type == ObjectType.Part)
                {
                    PartObject partObject = (PartObject)graphicsObject;

                    if (partObject.Part != null)
                    {
                        Graphics.GraphicsData.CamData cadData = partObject.Part.CAM;
                        if (cadData != null)
                        {
                            string txt = cadData.CamString;

                            if (!string.IsNullOrEmpty(txt))
                            {
                                // The path is fixed, so each double-click overwrites the file from
                                // the previous export.
                                string path = System.IO.Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

                                // The writer is disposed before FicheDebit.Show receives the path,
                                // so the file is complete and closed when it is opened.
                                using (System.IO.StreamWriter writer = System.IO.File.CreateText(path))
                                {
                                    writer.Write(txt);
                                }
                                FicheDebit.Show(path);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Events • tvData / node value changed
        /// <summary>
        /// A null node deactivates the preview. Otherwise graphics are built on first use and
        /// cached on the node, and the preview is cleared if they still can't be built.
        /// </summary>
        private void SetEntity(FlatStdSolutionNode node)
        {
            if (node != null)
            {
                Form.preview.Activate(ManagerType.PartPreview);

                if (node.Graphics == null)
                    CreateGraphics(node);

                if (node.Graphics != null)
                    Form.preview.Graphics = node.Graphics;
                else
                    Form.preview.ClearGraphics();
            }
            else
                Form.preview.Deactivate();
        }
        /// <summary>
        /// Only a FlatStdSolutionNode updates SelectedRecPos. With any other node or no selection,
        /// the previous value stays, and SetEntity receives null and deactivates the preview.
        /// </summary>
        private void OnTvDataSelectedIndexChanged(object sender, EventArgs e)
        {
            if (Form.tvData.SelectedNode != null)
            {
                if (Form.tvData.SelectedNode is FlatStdSolutionNode)
                    _flatStdSelectSolutionEventArgs.SelectedRecPos =
                        ((FlatStdSolutionNode)Form.tvData.SelectedNode).RecPos;
            }

            SetEntity(Form.tvData.SelectedNode as FlatStdSolutionNode);
        }
        #endregion
        #region Events • Form / shown
        private void OnFormShown(object sender, EventArgs e)
        {
            LoadList();
        }
        #endregion
        #endregion
        #region Methods
        #region Procedures
        /// <summary>
        /// On failure node.Graphics stays null, so building is tried again on the next selection of
        /// that node.
        /// </summary>
        private void CreateGraphics(FlatStdSolutionNode node)
        {
            if (node != null)
            {
                GraphicsObject entityGraphics = GetEntityGraphicsObject(node.RecPos);

                if (entityGraphics != null)
                    node.Graphics = entityGraphics;
            }
        }
        /// <summary>
        /// Returns null when the args give no cam for recPos or no positive profile id can be
        /// found. When no tempPart is passed, a fresh temporary part row is created for this call.
        /// </summary>
        private GraphicsObject GetEntityGraphicsObject(RecPos recPos, Part_Row tempPart = null)
        {
            CCam cam = _flatStdSelectSolutionEventArgs.GetCam(recPos);

            if (cam != null)
            {
                if (tempPart == null)
                {
                    Part_Table temp = Part_Factory.GetById(-1);
                    tempPart = new Part_Row(temp.GetTable())
                        {PCE_NAM = AssignResourcePartEventArgs.DefaultPartName};
                    temp.NewRow(tempPart);
                }

                int profilId = tempPart.PRF_ID.ToInt32(-1);

                // With the shared row from LoadSolutionList, the profile found for the first
                // solution stays in PRF_ID, so later solutions skip this lookup.
                if (profilId <= 0)
                {
                    var profilRow = NormeLin.Plm.PartView.PartView_Table.GetProfil(
                        cam.ReadHead("PCE_MCG"),
                        cam.Shape.Unit);

                    if (profilRow != null)
                    {
                        profilId = profilRow.PRF_ID.ToInt32();
                    }
                }

                if (profilId > 0)
                {
                    ((Part_Row) tempPart.GetPartRow()).GetManager().Context.SuspendUpdating = true;
                    tempPart.PRF_ID = profilId;
                    tempPart.PCE_LEN = cam.Shape.Length;
                    tempPart.PCE_WDT = cam.Shape.Width;
                    // The RecPos itself is changed too: its width is taken from Larg and its
                    // length from the cam shape, so entries in the args' list carry these values
                    // afterwards.
                    recPos.Width = recPos.Larg;
                    recPos.Length = cam.Shape.Length;

                    ((Part_Row) tempPart.GetPartRow()).GetManager().Context.SuspendUpdating = false;
                    tempPart.GetPartRow().UpdateCam3DWithCam(cam, false);

                    return ((Part_Row) tempPart).GetManager().Graphics;
                }
            }
            return null;
        }
        #endregion

        #region Sub Methods
        #region Sub Methods • Procedures
        /// <summary>
        /// Puts the dialog in busy mode and resets the node list and preselection before the worker
        /// starts; both are filled off the UI thread.
        /// </summary>
        private void LoadList()
        {
            OperationMode(false);

            _nodeList = new List<FlatStdSolutionNode>();
            _selectedNode = null;

            BackgroundWorker loadSolutionListBackGroundWorker = new BackgroundWorker();
            loadSolutionListBackGroundWorker.DoWork += LoadSolutionList;
            loadSolutionListBackGroundWorker.RunWorkerCompleted += LoadSolutionListWorkerCompleted;
            loadSolutionListBackGroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Runs on the worker thread. One temporary part row is shared by every RecPos.
        /// solutionNumber counts every RecPos, including those that yield no graphics, so shown
        /// numbers can have gaps: if the second of three fails, the nodes are numbered 1 and 3.
        /// </summary>
        private void LoadSolutionList(object sender, DoWorkEventArgs e)
        {
            var tempPartTable = Part_Factory.GetById(-1);
            var tempPart = new Part_Row(tempPartTable.GetTable())
                    {PCE_NAM = AssignResourcePartEventArgs.DefaultPartName};
            tempPartTable.NewRow(tempPart);

            RecPos[] recposs = _flatStdSelectSolutionEventArgs.RecPosList;

            int solutionNumber = 0;
            for (int i = 0; i < recposs.Length; i++)
            {
                RecPos recpos = recposs[i];

                solutionNumber++;
                GraphicsObject entityGraphics = GetEntityGraphicsObject(recpos, tempPart);

                if (entityGraphics != null)
                {
                    FlatStdSolutionNode node = new FlatStdSolutionNode(solutionNumber, recpos,
                        tempPart.GetManager().Cam.Shape.Unit);

                    if (entityGraphics != null)
                    {
                        node.Graphics = entityGraphics;
                    }
                    _nodeList.Add(node);

                    // Preselects the node whose RecPos equals the args' current SelectedRecPos, so
                    // reopening the dialog restores the earlier choice.
                    if (recpos == _flatStdSelectSolutionEventArgs.SelectedRecPos)
                        _selectedNode = node;
                }
            }
        }
        /// <summary>
        /// On a worker error, the error is shown and controls are re-enabled, leaving the tree
        /// empty.
        /// </summary>
        private void LoadSolutionListWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.MessageBox.Show(e.Error);
                OperationMode(true);
                return;
            }

            // Append value, but dont render
            Form.tvData.BeginUpdate();
            Form.tvData.Nodes.AddRange(_nodeList.ToArray());
            Form.tvData.EndUpdate();


            // If no node matched, the tree keeps its own selection; SetEntity then gets null when
            // nothing is selected and deactivates the preview.
            if (_selectedNode != null)
                Form.tvData.SelectedNode = _selectedNode;

            SetEntity(Form.tvData.SelectedNode as FlatStdSolutionNode);

            OperationMode(true);
        }
        #endregion
        #region Sub Methods • Functions
        /// <summary>
        /// false means busy: both buttons are disabled and the tree's wait animation runs; true
        /// reverses both.
        /// </summary>
        private void OperationMode(bool mode)
        {
            Form.btnOk.Enabled = mode;
            Form.btnCancel.Enabled = mode;
            Form.tvData.EnableWaitAnim = !mode;
        }
        #region Sub Methods • Variables
        /// <summary>
        /// Set by Load and read by Dispose to decide whether preview options are saved.
        /// </summary>
        private bool _setting;
        private FlatStdSelectSolutionEventArgs _flatStdSelectSolutionEventArgs;
        /// <summary>
        /// Built by the worker and read only after it completes.
        /// </summary>
        private List<FlatStdSolutionNode> _nodeList;
        /// <summary>
        /// The node matching the incoming SelectedRecPos, or null when none matched.
        /// </summary>
        private FlatStdSolutionNode _selectedNode;
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
