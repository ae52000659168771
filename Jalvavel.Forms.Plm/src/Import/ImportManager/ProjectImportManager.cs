using DevComponents.AdvTree;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.ImportManager;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Import.ImportManager
{
    /// <summary>
    /// Import project.
    /// </summary>
    public class ProjectImportManager : Jalvavel.Processes.Plm.Import.ImportManager.ProjectImportManagerBase
    {
        /// <summary>
        /// Windows control.
        /// </summary>
        private Control control;

        /// <summary>
        /// Background worker form used to do things in the main thead.
        /// </summary>
        private ElnoRa.IBackGroundWorkerForm backGroundWorkerForm;

        /// <summary>
        /// Form to compare model and project in Jalvavel-View.
        /// </summary>
        private FormCompareImportManager formCompareImportManager;

        /// <summary>
        /// Form to compare assembly models and project in Jalvavel-View.
        /// </summary>
        private FormComparePartImportManager formComparePartImportManager;

        /// <summary>
        /// Initialises a new instance of the <see cref="ProjectImportManager"/>.
        /// </summary>
        /// <param name="control">Contrôle.</param>
        /// <param name="lnkId">Link id.</param>
        /// <param name="options">Project import options.</param>
        /// <param name="result">Link import result.</param>
        public ProjectImportManager(Control control, int lnkId, Jalvavel.Processes.Plm.Import.ImportManager.ProjectImportOptions options, Processes.Api.Model.Link.ILinkImportResult result = null)
            : base(lnkId, options, result)
        {
            // Invok falls back to this control and ShowDialog uses it as the owner, so a null
            // value is refused here rather than failing later on the worker thread.
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            this.control = control;
        }

        /// <summary>
        /// Sets the background worker form used to do things in the main thead.
        /// </summary>
        /// <param name="value">Background worker form.</param>
        public void SetBackGroundWorkerForm(ElnoRa.IBackGroundWorkerForm value)
        {
            this.backGroundWorkerForm = value;
        }

        /// <summary>
        /// Executes a delegate on the thread the System.Windows.Forms.Control underlying this <paramref name="targetMethod"/> was created on.
        /// </summary>
        /// <param name="targetMethod">A delegate to a method that takes parameters of the same number and type that are contained in args. </param>
        private void Invok(MethodInvoker targetMethod)
        {
            // A background worker form, when one has been set, takes priority over the control for
            // marshalling calls. It must be set before any hook that shows a dialog runs, or those
            // calls go through the control.
            if (this.backGroundWorkerForm != null)
            {
                this.backGroundWorkerForm.InvokMethod(targetMethod);
            }
            else
            {
                // Reached only when no background worker form has been set. The constructor has
                // already rejected a null control.
                MultiThreading.InvokeMethod(this.control, targetMethod);
            }
        }

        /// <summary>
        /// Shows a loaded form manager as a modal dialog, owned by the control when there is one.
        /// </summary>
        /// <param name="form">Loaded form manager.</param>
        /// <returns>The dialog result.</returns>
        private DialogResult ShowDialog(IFormManager form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }

            // Every caller runs Load before ShowDialog. Showing a form that has not been loaded is
            // rejected, so a new dialog must keep that order.
            if (!form.IsLoad)
            {
                throw new ArgumentException("The form must be loaded before being shown.");
            }

            // With an owner the dialog stays above the import window. The constructor already
            // forbids a null control, so the second return is only a guard.
            if (this.control != null)
            {
                return form.ShowDialog(this.control);
            }

            return form.ShowDialog();
        }

        /// <summary>
        /// Raises the revision selection event.
        /// </summary>
        protected override void OnSelectRevision()
        {
            // The base class calls these hooks from the import worker, while the dialogs must be
            // created and shown on the interface thread. Every dialog here is therefore built
            // inside Invok, and the captured locals carry the result back to the calling thread.
            this.Invok(() =>
            {
                using (FormSelectRevisionManager dialog = new FormSelectRevisionManager(this.Import.BridadorProjectTable, this.BradavanProjectUpdate))
                {
                    dialog.Load();
                    ShowDialog(dialog);
                }
            });
        }

        /// <summary>
        /// Raises the compare selection event.
        /// </summary>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnProfileAutoUnit(Jalvavel.Processes.Plm.Import.ImportManager.SelectProfileUnitList selectProfileUnitList)
        {
            // Stays false if the dialog is closed with anything other than OK. That is what the
            // base class reads as canceled.
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormSelectProfileUnitManager dialog = new FormSelectProfileUnitManager(selectProfileUnitList))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="materialStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnMaterialStrict(MaterialStrictManager materialStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormMaterialStrictManager dialog = new FormMaterialStrictManager(materialStrictManager))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="productStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnProductStrict(ProductStrictManager productStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormProductStrictManager dialog = new FormProductStrictManager(productStrictManager))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="treatmentStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnTreatmentStrict(TreatmentStrictManager treatmentStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormTreatmentStrictManager dialog = new FormTreatmentStrictManager(treatmentStrictManager))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="toolingStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnToolingStrict(ToolingStrictManager toolingStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormToolingStrictManager dialog = new FormToolingStrictManager(toolingStrictManager))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="paintingStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnPaintingStrict(PaintingStrictManager paintingStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormPaintingStrictManager dialog = new FormPaintingStrictManager(paintingStrictManager))
                {
                    dialog.Load();

                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the strict selection event.
        /// </summary>
        /// <param name="profileStrictManager">Strict manager.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnProfileStrict(ProfileStrictManager profileStrictManager)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormProfileStrictManager dialog = new FormProfileStrictManager(profileStrictManager))
                {
                    dialog.Load();
                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the child part update event.
        /// </summary>
        /// <param name="nodes">Changed part nodes.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnChildPartUpdate(Node[] nodes)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormPartSrcChangedManager dialog = new FormPartSrcChangedManager(nodes))
                {
                    dialog.Load();
                    // This dialog is shown without an owner, unlike the others here.
                    returnValue = dialog.ShowDialog() == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the drawing dispatching event.
        /// </summary>
        /// <param name="import">Import filling manager.</param>
        /// <param name="e">Drawing dispatching arguments.</param>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool OnDrawingDispatching(Jalvavel.Processes.Plm.Import.ImportFillingManager import, Jalvavel.Processes.Plm.Import.DrawingDispatchingEventArgs e)
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                using (FormVentilationPlanManager dialog = new FormVentilationPlanManager(e.ContractProjectTable))
                {
                    dialog.Load();

                    var bradavanConversion = this.Import.BradavanProjectConversion;
                    // The conversion list is passed only when it holds at least one entry. An
                    // empty or null list leaves the dialog's own value unchanged, and it is set
                    // after Load but before the dialog is shown.
                    if (bradavanConversion != null && bradavanConversion.Count > 0)
                    {
                        dialog.bradavanConversion = bradavanConversion;
                    }

                    returnValue = ShowDialog(dialog) == DialogResult.OK;
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the project profile comparison event.
        /// </summary>
        /// <param name="profileComparisonDic">Project profiles.</param>
        /// <returns>The selected profiles.</returns>
        protected override List<string> OnProfileComparison(Dictionary<string, ProfileComparison> profileComparisonDic)
        {
            List<string> result = null;
            this.Invok(() =>
            {
                using (FormProfileComparisonManager dialog = new FormProfileComparisonManager(profileComparisonDic))
                {
                    dialog.Load();
                    // The selection is checked right after Load. A null selection means no dialog is
                    // shown and null is returned to the caller. The selection is taken once the dialog
                    // closes; it stays empty unless OK was pressed.
                    if (dialog.SelectedProfiles != null)
                    {
                        ShowDialog(dialog);
                        result = dialog.SelectedProfiles;
                    }
                }
            });
            return result;
        }

        /// <summary>
        /// Builds the compare trees.
        /// </summary>
        protected override void OnBuildCompareTree()
        {
            // Nothing is built unless OnInitCompare has run. The compare form stands for both
            // forms being present.
            if (this.formCompareImportManager != null)
            {
                List<TabGenericStringString> bridadorDrawing = null;
                List<TabGenericStringStringString> bridadorKeyDwg = null;

                // The compare mode decides which lists exist. Project builds both, Drawing
                // builds drawings only, and any other mode leaves both null, so the loops below
                // skip them and the trees get null.
                if (base.CompareMode == ValvoNia.Base.Enums.ProjectCompareMode.Project)
                {
                    bridadorKeyDwg = new List<TabGenericStringStringString>();
                    bridadorDrawing = new List<TabGenericStringString>();
                }
                else if (base.CompareMode == ValvoNia.Base.Enums.ProjectCompareMode.Drawing)
                {
                    bridadorDrawing = new List<TabGenericStringString>();
                }

                // These are plain lists built on the calling thread. Only the tree creation that
                // follows is marshalled to the interface thread.
                foreach (Project_Import projet in base.Import.BradavanProject)
                {
                    if (bridadorDrawing != null)
                    {
                        foreach (Drawing_Import dwg in projet.BradavanDrawing)
                        {
                            bridadorDrawing.Add(new TabGenericStringString(projet.COM_NAM.ToString(), dwg.DWG_NAM.ToString()));
                        }
                    }

                    if (bridadorKeyDwg != null)
                    {
                        foreach (KeyDwg_Import keyDwg in projet.BradavanKeyDwg)
                        {
                            bridadorKeyDwg.Add(new TabGenericStringStringString(projet.COM_NAM.ToString(), keyDwg.DWG_NAM.ToString(), keyDwg.ASS_NAM.ToString()));
                        }
                    }
                }

                // Both trees are built in the same interface call. The part form is used without
                // its own null check because OnInitCompare always creates the two forms together.
                this.Invok(() =>
                {
                    this.formCompareImportManager.CreeTreePLM(this.NoImport, bridadorDrawing, bridadorKeyDwg);
                    this.formComparePartImportManager.CreeTreePLM(this.NoImport);
                });
            }
        }

        /// <summary>
        /// Shows the comparison dialog.
        /// </summary>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool CompareDisplay()
        {
            // When comparison was never initialised, the step counts as accepted so the import
            // carries on.
            bool returnValue = true;
            if (this.formCompareImportManager != null)
            {
                returnValue = InvokedOnloadForm();
            }

            return returnValue;
        }

        /// <summary>
        /// Loads the comparison form with the import data and shows it, or applies it automatically.
        /// </summary>
        /// <returns>True if ok, false if canceled.</returns>
        private bool InvokedOnloadForm()
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                this.formCompareImportManager.NoImport = this.NoImport;
                this.formCompareImportManager.BridadorProjectTable = this.Import.BridadorProjectTable;
                this.formCompareImportManager.BridadorDrawingTable = this.BridadorDrawingTable;
                this.formCompareImportManager.BridadorAssemblyTable = this.BridadorAssemblyTable;
                this.formCompareImportManager.BridadorAssemblyBlockToolingTable = this.BridadorAssBTTable;
                this.formCompareImportManager.BridadorAssemblyWeldTable = this.BridadorAssWeldTable;
                this.formCompareImportManager.BridadorAssemblyWeldGuidTable = this.BridadorAssWeldGuidTable;
                this.formCompareImportManager.BridadorAssemblyToolTable = this.BridadorAssToolTable;
                this.formCompareImportManager.BridadorPartTable = this.BridadorPartTable;
                this.formCompareImportManager.BridadorKeyDwgTable = this.BridadorKeyDwgTable;
                this.formCompareImportManager.BridadorKeyAssTable = this.BridadorKeyAssTable;
                this.formCompareImportManager.BridadorPartToolTable = this.BridadorPartToolTable;
                this.formCompareImportManager.BridadorKeyAssItemTable = this.BridadorKeyAssItemTable;
                this.formCompareImportManager.BridadorKeyAssGuidTable = this.BridadorKeyAssGuidTable;
                this.formCompareImportManager.BridadorKeyDwgItemTable = this.BridadorKeyDwgItemTable;
                // The revision list is passed on only when revision management is on. Otherwise
                // the form keeps whatever list it had.
                if (ValvoNia.Base.Param.GestionRevision)
                {
                    this.formCompareImportManager.BradavanProjectUpdate = this.BradavanProjectUpdate;
                }

                // Every table and list property is assigned before Load, which reads them when it
                // builds the comparison.
                this.formCompareImportManager.Load();
                // In automatic mode nothing is shown. The tree is built and additions, removals
                // and updates are applied in that order before saving, and the result always
                // counts as accepted.
                if (this.Options.CompareAuto)
                {
                    this.formCompareImportManager.BuildTreeImport();
                    this.formCompareImportManager.SetAdded();
                    this.formCompareImportManager.SetRemove();
                    this.formCompareImportManager.SetUpdate();
                    this.formCompareImportManager.SaveData();
                    returnValue = true;
                }
                else
                {
                    returnValue = this.formCompareImportManager.ShowDialog() == DialogResult.OK;
                }

                // Runs after either branch, so it sees whatever the part comparison collected into
                // BradavanPartProjectUpdate. Each such project is added to BradavanProjectUpdate only if it
                // is not already there, so a project found by both comparisons appears once.
                if (ValvoNia.Base.Param.GestionRevision && this.BradavanPartProjectUpdate != null)
                {
                    foreach (string project in this.BradavanPartProjectUpdate)
                    {
                        if (!this.BradavanProjectUpdate.Contains(project))
                        {
                            this.BradavanProjectUpdate.Add(project);
                        }
                    }
                }
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the compare part selection event.
        /// </summary>
        /// <returns>True if ok, false if canceled.</returns>
        protected override bool PartCompareDisplay()
        {
            // The part dialog is shown only when building the import tree reports at least one
            // difference. Otherwise the step counts as accepted.
            bool returnValue = true;
            if (this.formComparePartImportManager != null)
            {
                bool havePartDiff = false;
                this.Invok(() =>
                {
                    havePartDiff = this.formComparePartImportManager.CreeTreeImport();
                });
                // havePartDiff is written inside Invok, and the check relies on that call having
                // finished before it returns.
                if (havePartDiff == true)
                {
                    returnValue = InvokedCheckPartPLM();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Loads the part comparison form with the import data and shows it.
        /// </summary>
        /// <returns>True if ok, false if canceled.</returns>
        private bool InvokedCheckPartPLM()
        {
            bool returnValue = false;
            this.Invok(() =>
            {
                this.formComparePartImportManager.NoImport = this.NoImport;
                this.formComparePartImportManager.BridadorProjectTable = this.Import.BridadorProjectTable;
                this.formComparePartImportManager.BridadorDrawingTable = this.BridadorDrawingTable;
                this.formComparePartImportManager.BridadorAssemblyTable = this.BridadorAssemblyTable;
                this.formComparePartImportManager.BridadorPartTable = this.BridadorPartTable;
                this.formComparePartImportManager.BridadorKeyDwgTable = this.BridadorKeyDwgTable;
                this.formComparePartImportManager.BridadorKeyAssTable = this.BridadorKeyAssTable;
                this.formComparePartImportManager.BridadorPartToolTable = this.BridadorPartToolTable;
                this.formComparePartImportManager.BridadorKeyAssItemTable = this.BridadorKeyAssItemTable;
                this.formComparePartImportManager.BridadorKeyAssGuidTable = this.BridadorKeyAssGuidTable;
                this.formComparePartImportManager.BridadorKeyDwgItemTable = this.BridadorKeyDwgItemTable;
                if (ValvoNia.Base.Param.GestionRevision)
                {
                    // The list is cleared before it is handed to the part form, so it holds only
                    // projects marked during this showing of the part comparison and not those
                    // left from an earlier run.
                    this.BradavanPartProjectUpdate.Clear();
                    this.formComparePartImportManager.BradavanProjectUpdate = this.BradavanPartProjectUpdate;
                }

                this.formComparePartImportManager.Load();
                returnValue = this.formComparePartImportManager.ShowDialog() == DialogResult.OK;
            });
            return returnValue;
        }

        /// <summary>
        /// Raises the init compare event.
        /// </summary>
        protected override void OnInitCompare()
        {
            this.Invok(() =>
            {
                // Both forms are created on the interface thread, which owns Windows Forms
                // controls. The CompareEnable and ComparePartEnable checks below depend on these
                // two assignments.
                this.formCompareImportManager = new FormCompareImportManager(this.Options.DataCompare);
                this.formComparePartImportManager = new FormComparePartImportManager();
            });
        }

        /// <summary>
        /// Gets the list of compare nodes.
        /// </summary>
        /// <param name="projectName">Project name.</param>
        /// <param name="partName">part name.</param>
        /// <param name="level">Data level.</param>
        protected override List<Processes.Base.ICompareNode> GetComparePartNodePLMList(string projectName, string partName, ValvoNia.Base.Enums.Level level)
        {
            if (this.formComparePartImportManager != null)
            {
                var result = new List<Processes.Base.ICompareNode>();
                // Each item is cast to SpCompareNode while the list is copied into the
                // interface-typed result. A null result means the part comparison was never
                // initialised.
                foreach (ElnoRa.Data.SpCompareNode item in this.formComparePartImportManager.GetNodePLMList(projectName, partName, level))
                {
                    result.Add(item);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Gets the list of compare nodes.
        /// </summary>
        /// <param name="projectName">Project name.</param>
        /// <param name="drawingName">Drawing name.</param>
        /// <param name="assemblyName">Assembly name.</param>
        /// <param name="partName">Part name.</param>
        /// <param name="level">Data level.</param>
        /// <param name="drawingNameEmpty">Drawing name is empty.</param>
        /// <param name="assemblyNameEmpty">Assembly name is empty.</param>
        protected override List<Processes.Base.ICompareNode> GetCompareNodePLMList(string projectName, string drawingName, string assemblyName, string partName, ValvoNia.Base.Enums.Level level, bool drawingNameEmpty, bool assemblyNameEmpty)
        {
            if (this.formComparePartImportManager != null)
            {
                var result = new List<Processes.Base.ICompareNode>();
                // Each form node is copied into a list typed by the interface so the base class
                // does not depend on the control type. When the part form is missing the result is
                // null, not an empty list.
                foreach (ElnoRa.Data.SpCompareNode item in this.formCompareImportManager.GetNodePLMList(projectName, drawingName, assemblyName, partName, level, drawingNameEmpty, assemblyNameEmpty))
                {
                    result.Add(item);
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// Gets the compare node.
        /// </summary>
        protected override Processes.Base.ICompareNode GetCompareNodePLM(string projectName, string drawingName, string assemblyName, string partName, bool bolt)
        {
            Processes.Base.ICompareNode result = null;
            if (this.formCompareImportManager != null)
            {
                result = this.formCompareImportManager.GetNodePLM(projectName, drawingName, assemblyName, partName, bolt);
            }

            return result;
        }

        /// <summary>
        /// Gets the compare node.
        /// </summary>
        protected override Processes.Base.ICompareNode GetComparePartNodePLM(string projectName, string partName)
        {
            Processes.Base.ICompareNode result = null;
            if (this.formComparePartImportManager != null)
            {
                result = this.formComparePartImportManager.GetNodePLM(projectName, partName);
            }

            return result;
        }

        /// <summary>
        /// Gets the compare node.
        /// </summary>
        protected override Processes.Base.ICompareNode GetNewCompareNode(string text, int id, ValvoNia.Base.Enums.Level level, bool nameEmpty)
        {
            Processes.Base.ICompareNode result = null;
            if (this.formCompareImportManager != null)
            {
                // The node is created only when comparison is enabled. Otherwise callers get null.
                result = new ElnoRa.Data.SpCompareNode(text, id, level, nameEmpty);
            }

            return result;
        }

        /// <summary>
        /// Gets the compare node.
        /// </summary>
        protected override Processes.Base.ICompareNode GetNewComparePartNode(string text, int id, ValvoNia.Base.Enums.Level level, bool nameEmpty)
        {
            Processes.Base.ICompareNode result = null;
            if (this.formComparePartImportManager != null)
            {
                result = new ElnoRa.Data.SpCompareNode(text, id, level, nameEmpty);
            }

            return result;
        }

        /// <summary>
        /// Add node to tree.
        /// </summary>
        protected override void AddCompareNode(Processes.Base.ICompareNode comparenode)
        {
            if (this.formCompareImportManager != null)
            {
                // The node must be an SpCompareNode, such as one from GetNewCompareNode. Any other
                // implementation makes the cast throw.
                this.formCompareImportManager.CreeNewProjectPLM((ElnoRa.Data.SpCompareNode)comparenode);
            }
        }

        /// <summary>
        /// Add node to tree.
        /// </summary>
        protected override void AddCompareNodeToNode(Processes.Base.ICompareNode parentNode, ValvoNia.Base.Enums.Level level, Processes.Base.ICompareNode elementAttached)
        {
            ElnoRa.Data.SpCompareNode comparenode = new ElnoRa.Data.SpCompareNode();
            comparenode.Level = level;
            comparenode.ElementAttached = elementAttached;
            ((ElnoRa.Data.SpCompareNode)parentNode).Nodes.Add(comparenode);
            comparenode.IsProduct = (elementAttached as ElnoRa.Data.SpCompareNode).IsProduct;
        }

        /// <summary>
        /// Indicates if the the compare is enable.
        /// </summary>
        protected override bool CompareEnable
        {
            get
            {
                return this.formCompareImportManager != null;
            }
        }

        /// <summary>
        /// Indicates if the the part compare is enable.
        /// </summary>
        protected override bool ComparePartEnable
        {
            get
            {
                return this.formComparePartImportManager != null;
            }
        }
    }
}
