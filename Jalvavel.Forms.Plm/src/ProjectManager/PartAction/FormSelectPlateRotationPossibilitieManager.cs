/*
 * Shows a dialog listing the ways a plate part can be rotated, with a 2D preview of each. When the
 * form is shown, a BackgroundWorker clones the part's Cam3D and collects the distinct directions
 * of the outline's straight segments. For each direction it rotates the clone, measures the
 * outline's bounding width and height, and builds a tree node with rotated graphics. The
 * completion handler fills tvData, selects the first node and previews it. Picking a node stores
 * its possibility in SelectedPossibility, and OK, Cancel, Enter or Escape close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa;
using NormeLin.Plm.PartView;
using NormeLin.Plm;
using System.Linq;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ElnoRa.Graphics;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Graphics;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormSelectPlateRotationPossibilitieManager : FormBaseDialogManager<FormSelectPlateRotationPossibilitie>
    {
        /// <summary>
        /// Source of the Cam3D, read through GetPartRow().GetManager(false), and of the profile
        /// category used to pick representation options.
        /// </summary>
        PartView_Row partViewRow;
        /// <summary>
        /// Set only when a RotationPossibilitySolutionNode is selected; stays null until then.
        /// </summary>
        RotationPossibility currentSelectedPossibility;
        ValvoNia.Cad.Graphics.Options.Representation2DOptions representationOptions;
        /// <summary>
        /// Set only once Load has finished creating the preview, so Dispose knows whether there are
        /// preview settings worth saving.
        /// </summary>
        bool isLoaded = false;
        public RotationPossibility SelectedPossibility
        {
            get
            {
                return currentSelectedPossibility;
            }
            set
            {
                currentSelectedPossibility = value;
            }
        }
        public FormSelectPlateRotationPossibilitieManager(PartView_Row partViewRow)
        {
            this.partViewRow = partViewRow;
        }
        protected override void Trad()
        {
            base.Trad();
            Form.Text = Traduction.TradWord(Form.Text);
        }
        public override void Load()
        {
            // Uses the company's stored preview options when they deserialize; otherwise, or when
            // they carry no representation options, the default mode is used.
            ElnoRa.Graphics.Options.Preview2DOptions cacheOptions = ElnoRa.Graphics.Options.Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);
            if (cacheOptions != null)
                representationOptions = cacheOptions.RepresentationOptions;

            if (representationOptions == null)
                representationOptions = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(ValvoNia.Base.Enums.RepresentationMode.Default); // the default representation (this version has no employment-study mode)

            // The key and flags match SaveToLocalSettings in Dispose, so the preview settings from
            // the last session are restored here.
            Form.preview.Options.LoadFromLocalSettings("FormSelectPlateRotationPossibilitieManager", true, false, false);
            Form.preview.Options.ControlOptions.TabOptions.Enabled = false;
            Form.preview.Options.ControlOptions.MenuOptions.Enabled = false;

            // The preview must be initialized before viewports and the part-preview manager are
            // added to it.
            Form.preview.Initialize();
            Form.preview.CreateViewports(ViewportType.OneViewport, ManagerType.PartPreview, "", DataType.CAM);
            Form.preview.AddManager(ElnoRa.Graphics.ManagerType.PartPreview); // the 2D view of one part: a preview manager
            isLoaded = true;
            base.Load();
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Starting the computation on Shown lets the dialog appear, with its wait animation,
            // before the background work begins.
            Form.Shown += FndShown;
            Form.btnOk.Click += FndOkClick;
            Form.btnCancel.Click += FndCancelClick;
            Form.tvData.SelectedIndexChanged += FndTvDataSelectedIndexChanged;
            Form.KeyDown += FndKeyDown;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.tvData.SelectedIndexChanged -= FndTvDataSelectedIndexChanged;
            Form.KeyDown -= FndKeyDown;
            Form.btnCancel.Click -= FndCancelClick;
            Form.Shown -= FndShown;
            Form.btnOk.Click -= FndOkClick;
        }
        public override void Dispose()
        {
            // Without this guard, disposing a manager whose Load never ran would save settings
            // from an uninitialized preview.
            if (isLoaded)
                Form.preview.Options.SaveToLocalSettings("FormSelectPlateRotationPossibilitieManager", true, false, false);
            base.Dispose();
        }
        private void FndKeyDown(Object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so Shift+Escape or Ctrl+Enter match neither branch.
            if (e.KeyData == Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
                return;
            }
            if (e.KeyData == Keys.Return)
            {
                Form.btnOk.RaiseClick();
            }
        }
        private void FndOkClick(object sender, EventArgs e)
        {
            try
            {

                Log.WriteLogClickButton(Form.btnOk);

                // On a modal WinForms dialog, setting DialogResult closes the form.
                Form.DialogResult = DialogResult.OK;

            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        private void FndCancelClick(object sender, EventArgs e)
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
        private void FndTvDataSelectedIndexChanged(object sender, EventArgs e)
        {
            // For a non-solution node, SelectedPossibility keeps its previous value, but the
            // preview below is still deactivated because the cast yields null.
            if (Form.tvData.SelectedNode != default)
            {
                if (Form.tvData.SelectedNode is RotationPossibilitySolutionNode)
                {
                    SelectedPossibility = ((RotationPossibilitySolutionNode)Form.tvData.SelectedNode).RotationPossibility;
                }
            }
            PreviewSolution(Form.tvData.SelectedNode as RotationPossibilitySolutionNode);
        }
        /// <summary>
        /// Applies profile-specific representation options, then shows the node's cached graphics.
        /// It builds them lazily if the background pass produced none, and deactivates the view
        /// when no solution node is given.
        /// </summary>
        private void PreviewSolution(RotationPossibilitySolutionNode node)
        {
            // Set the representation options
            Form.preview.Options.RepresentationOptions = representationOptions.GetByProfil(CamConverter.ToProfileSection(partViewRow.PRF_CAT));
            if (node != null)
            {
                // Activate the 2D view
                Form.preview.Activate(ManagerType.PartPreview, true);
                // Create the graphics if it does not exist
                if (node.Graphics == default)
                {
                    // A clone is passed because GetGraphicsObject rotates the Cam3D it receives,
                    // and rotating the part row's own Cam3D would change the stored part.
                    FillSolutionGraphics(node, (Cam3D)((Cam3DRowManager)partViewRow.GetPartRow().GetManager(false)).Cam3D.Clone());
                }
                // If graphics exist, then the preview is filled.
                if (node.Graphics != default)
                {
                    Form.preview.Graphics = node.Graphics;
                }
                // Clean the preview if no graphic data exist
                else
                {
                    Form.preview.ClearGraphics();
                }
            }
            // Deactivate the 2D view
            else
            {
                Form.preview.Deactivate();
            }
        }
        private void FillSolutionGraphics(RotationPossibilitySolutionNode node, Cam3D cam3DCopy)
        {
            if (node != default)
            {
                GraphicsObject gr = GetGraphicsObject(node.RotationPossibility, cam3DCopy);
                if (gr != default)
                {
                    node.Graphics = gr;
                }
            }
        }
        /// <summary>
        /// Rotates the first part of the given Cam3D by the negated angle, the same rotation
        /// ComputeSolutions applies when measuring that possibility. The Cam3D is modified in
        /// place, so callers pass a clone.
        /// </summary>
        private GraphicsObject GetGraphicsObject(RotationPossibility rot, Cam3D cam3d)
        {
            if (cam3d != default)
            {
                Part part3D = cam3d.ProjectStructure.Parts.GetFirst();
                part3D.RotatePlate(-rot.RotationAngle);
                GraphicsObject go = part3D.GetGraphics(forceUpdate: true); // no outline switch here: the rotated clone's graphics are rebuilt
                return go;
            }
            return default;
        }
        /// <summary>
        /// The buttons and the wait animation always take opposite states: during computation the
        /// buttons are off and the animation runs.
        /// </summary>
        private void EnableTreeView(bool enable)
        {
            Form.btnOk.Enabled = enable;
            Form.tvData.EnableWaitAnim = !enable;
            Form.btnCancel.Enabled = enable;
        }
        private void FndShown(object sender, EventArgs e)
        {
            ComputeSolutions();
        }
        private void ComputeSolutions()
        {
            EnableTreeView(false);
            // Tolerance in degrees, used both to snap directions near ±180 to 180 and to merge
            // directions that differ by less than it.
            double tolerance = 0.1;
            // These locals are captured by both worker delegates; the completion handler reads
            // nodeList and selectedNode only after DoWork has ended.
            List<double> angles = new List<double>();
            List<RotationPossibility> rotPossibilities = new List<RotationPossibility>();
            int solutionNumber = 0;
            List<RotationPossibilitySolutionNode> nodeList = new List<RotationPossibilitySolutionNode>();
            RotationPossibilitySolutionNode selectedNode = null;
            // Create the worker thread
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
            // Create the Do Work event handler for the background thread
            backgroundWorker.DoWork += delegate (object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                // Add the tooling to the analysis
                if (partViewRow != default)
                {
                    // The original is only read and cloned here; all rotations happen on clones.
                    Cam3D cam3DOriginal = ((Cam3DRowManager)partViewRow.GetPartRow().GetManager(false)).Cam3D;
                    if (cam3DOriginal != default)
                    {
                        // A single clone is used for every measurement, so each rotation below is
                        // undone before the next one.
                        Part part3D = ((Cam3D)cam3DOriginal.Clone()).ProjectStructure.Parts.GetFirst();
                        if (part3D != default)
                        {
                            // Get the inner or outer contour
                            PartContour cont2D = part3D.GetToolings().Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault();
                            if (cont2D != default)
                            {
                                // Get the segments
                                using (IEnumerator<Segment3D> enumSeg = ((PartTooling)cont2D).Path3D.Curves.OfType<Segment3D>().GetEnumerator())
                                {
                                    // OfType keeps only Segment3D curves, so arcs or other curve
                                    // types add no direction.
                                    while (enumSeg.MoveNext())
                                    {
                                        Segment3D seg = enumSeg.Current;
                                        double deltaX = seg.EndPoint.X - seg.StartPoint.X;
                                        // Atan2 gives degrees in the range -180 to 180, and 0 for
                                        // a zero-length segment. For example, (0,0) to (0,10)
                                        // gives 90, and (10,0) to (0,0) gives 180.
                                        double angle = Math.Atan2(seg.EndPoint.Y - seg.StartPoint.Y, deltaX) * (180.0 / Math.PI);
                                        // Both ends of the range are folded onto 180, so 179.95
                                        // and -179.95 become one direction. Opposite directions
                                        // such as 0 and 180 stay distinct.
                                        if (Math.Abs(angle - 180.0) < tolerance)
                                        {
                                            angle = 180.0;
                                        }
                                        else if (Math.Abs(angle + 180.0) < tolerance)
                                        {
                                            angle = 180.0;
                                        }
                                        bool angleAlreadyExists = false;

                                        // The first direction seen within tolerance wins. A
                                        // rectangle traced edge by edge yields 0, 90, 180 and -90.
                                        foreach (double existingAngle in angles)
                                        {
                                            if (Math.Abs(existingAngle - angle) < tolerance)
                                            {
                                                angleAlreadyExists = true;
                                                break;
                                            }
                                        }
                                        if (!angleAlreadyExists)
                                        {
                                            angles.Add(angle);
                                        }
                                    }
                                }

                                // Sort the angles
                                angles.Sort((x, y) => x == 0 ? -1 : (y == 0 ? 1 : x.CompareTo(y)));

                                // The comparer puts an exact 0 first and sorts the rest ascending,
                                // so {0, 90, 180, -90} becomes {0, -90, 90, 180}, and the
                                // unrotated option is listed first.
                                foreach (double angle in angles)
                                {
                                    // Rotate, measure the outline's bounding box, then rotate
                                    // back, so every angle is measured from the same starting
                                    // orientation of the shared clone.
                                    part3D.RotatePlate(-angle);
                                    double maxLength = part3D.GetToolings().Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault().Path3D.BoundingBox.Width;
                                    double maxHeight = part3D.GetToolings().Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault().Path3D.BoundingBox.Height;
                                    rotPossibilities.Add(new RotationPossibility(angle, maxLength, maxHeight));
                                    part3D.RotatePlate(angle);
                                }
                            }
                        }
                    }
                    // Nodes are numbered from 1 because the counter is incremented before the node
                    // is built.
                    foreach (RotationPossibility rot in rotPossibilities)
                    {
                        int number = solutionNumber;
                        ++solutionNumber;
                        RotationPossibilitySolutionNode node = new RotationPossibilitySolutionNode(solutionNumber, rot);
                        // Each node gets its own fresh clone of the original, since
                        // GetGraphicsObject rotates the copy it receives. Graphics are rendered
                        // here on the worker thread rather than on selection.
                        GraphicsObject go = GetGraphicsObject(rot, (Cam3D)cam3DOriginal.Clone());
                        if (go != default)
                        {
                            node.Graphics = go;
                        }
                        nodeList.Add(node);
                    }
                    // Throws if no possibility was found (no main contour, no segments, or no
                    // Cam3D); BackgroundWorker catches it and passes it to RunWorkerCompleted in
                    // e.Error, which is shown there with OK left off, and the tree stays empty.
                    selectedNode = nodeList[0];
                }
            };
            // Create an Run Worker Completed event handler for the background thread
            backgroundWorker.RunWorkerCompleted += delegate (object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
            {
                // BackgroundWorker raises this on the thread that called RunWorkerAsync, here the
                // UI thread, so tvData can be updated directly. Any nodes built before an error
                // are still added.
                Form.tvData.BeginUpdate();
                Form.tvData.Nodes.AddRange(nodeList.ToArray());
                Form.tvData.EndUpdate();
                if (selectedNode != default)
                {
                    Form.tvData.SelectedNode = selectedNode;
                }
                PreviewSolution(Form.tvData.SelectedNode as RotationPossibilitySolutionNode);
                // Must come before the error check: it re-enables OK, and the error branch then
                // switches OK off again.
                EnableTreeView(true);
                if (e.Error != null)
                {
                    Form.btnOk.Enabled = false;
                    ElnoRa.MessageBox.Show(e.Error);
                }
            };
            // Start the background thread
            backgroundWorker.RunWorkerAsync();
        }
    }
}
