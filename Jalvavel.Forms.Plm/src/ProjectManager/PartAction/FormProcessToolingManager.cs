/*
 * Drives the dialog that shows and edits the scribing, marking, macro and inline/outline chamfer
 * processes of the parts selected in a grid. Load runs BW_DoWork through a BackGroundWorkerForm to
 * scan the selected rows. The scan fills the ac* flags, which say whether any part carries a value
 * for a category, and the selected* fields, which hold the process shared by the parts or
 * Null/None when they differ. Load then checks the matching radio nodes, enables the option nodes
 * and records the initial* values. Each check in the tree goes through OnAfterCheck, which reads
 * the group back into a selected* field, writes its label into the group node's second cell and
 * enables OK only when some selection differs from its initial value. OK copies the selections
 * into the initial* fields and closes with DialogResult.OK, and callers read the choices through
 * the Selected* properties.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PartView;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Keeps the dialog state shared by Load, the scan, the tree events and the OK button; the base
    /// class provides this.form and the overridable Trad, Load, HandleEvents and UnhandleEvents
    /// hooks used below.
    /// </summary>
    internal sealed class FormProcessToolingManager : FormManager<FormProcessTooling>
    {

        // membres
        private DataGridViewSelectedRowCollection rows;

        /// <summary>
        /// Worker dialog that exists only inside Load: it is created, run, unhooked and disposed
        /// there, and the field is reset to null afterwards.
        /// </summary>
        private BackGroundWorkerForm bW;
        /// <summary>
        /// Set by BW_DoWork when at least one scanned part reports a scribing value; Load uses it
        /// both to enable the scribing option nodes and to decide whether the common scribing
        /// process is preselected.
        /// </summary>
        private bool acScribing;
        /// <summary>
        /// Same role as acScribing, for the marking option nodes.
        /// </summary>
        private bool acMarking;
        /// <summary>
        /// Same role for the macro option nodes, combined in Load with the Param.MacroOxy,
        /// Param.MacroPlasma and Param.MacroMilling switches.
        /// </summary>
        private bool acMacroProc;
        private ValvoNia.UI.MultiThreading multiThreading;
        /// <summary>
        /// Same role for the outline chamfer group and its four option nodes.
        /// </summary>
        private bool acOutlineChamfer;
        /// <summary>
        /// Same role for the inline chamfer group and its four option nodes.
        /// </summary>
        private bool acInlineChamfer;
        /// <summary>
        /// Starts true and is only ever set to false, by BW_DoWork, when a scanned row's profile
        /// category is not Plate, U or Tube; BW_DoWork does not reset it, and when it is false Load
        /// hides the whole chamfer group instead of enabling it.
        /// </summary>
        private bool acChamfer = true;
        //accesseurs
        public ScribingProcess SelectedScribingProcess
        {
            // Scribing process last picked in the tree or found common by the scan;
            // ScribingProcess.Null means the parts disagree, none carries scribing, or no option
            // is checked.
            get { return selectedScribing; }
        }
        public MarkProcess SelectedMarkProcess
        {
            // Marking choice; for this enum the empty value is MarkProcess.None rather than Null.
            get { return selectedMarking; }
        }
        public MacroProcessTooling SelectedMacroProcess
        {
            // Macro choice; besides the enum members it may hold the raw value -1000 returned by
            // ProcessFromChooseProgram for the default node.
            get { return selectedMacro; }
        }
        public ContourProcess SelectedOutlineChamferProcess
        {
            // Outline chamfer choice, read back from the outline option nodes by OnAfterCheck.
            get { return selectedOutlineChamfer; }
        }
        public ContourProcess SelectedInlineChamferProcess
        {
            // Inline chamfer choice, read back from the inline option nodes by OnAfterCheck.
            get { return selectedInlineChamfer; }
        }
        //varriables de sélection de processus
        private ScribingProcess selectedScribing=ScribingProcess.Null;
        /// <summary>
        /// Current macro selection; stored as MacroProcessTooling although the parts report a
        /// MacroType, which BW_DoWork casts.
        /// </summary>
        private MacroProcessTooling selectedMacro=MacroProcessTooling.Null;
        /// <summary>
        /// Current marking selection, reset to None by BW_DoWork and by OnAfterCheck when no
        /// marking node is checked.
        /// </summary>
        private MarkProcess selectedMarking=MarkProcess.None;
        // variables d'initialisation en cours
        private MarkProcess initialMarkProcess= MarkProcess.None;
        /// <summary>
        /// Baselines compared with the selected* fields at the end of OnAfterCheck: OK stays
        /// disabled while every selection equals its baseline. Load sets them after preselection
        /// and OnClickOk refreshes them.
        /// </summary>
        private ScribingProcess initialScribingProcess = ScribingProcess.Null;
        private MacroProcessTooling initialMacroProcess = MacroProcessTooling.Null;
        /// <summary>
        /// The chamfer selections share ContourProcess; Null means no chamfer process chosen or the
        /// scanned parts disagree.
        /// </summary>
        private ContourProcess selectedOutlineChamfer=ContourProcess.Null;
        private ContourProcess selectedInlineChamfer = ContourProcess.Null;
        /// <summary>
        /// The chamfer baselines are only captured in Load when acChamfer is true; otherwise they
        /// keep their Null start value.
        /// </summary>
        private ContourProcess initialInlineChamferProcess = ContourProcess.Null;
        private ContourProcess initialOutlineChamferProcess = ContourProcess.Null;
        /// <summary>
        /// Leaves rows null, so the scan takes its branch that enables every category.
        /// </summary>
        public FormProcessToolingManager()
            : base()
        {
        }
        /// <summary>
        /// Stores the grid selection; only the reference is kept, and the rows are read later when
        /// Load starts the scan.
        /// </summary>
        public FormProcessToolingManager(DataGridViewSelectedRowCollection selectedRows)
            : this()
        {
            this.rows = selectedRows;
        }

        //Traduction
        protected override void Trad()
        {

            // Base translation runs first; then each tree node label and the form title are passed
            // through Traduction.TradWord and written back in place.
            base.Trad();

            // OnAfterCheck and the two-argument chamfer setter copy these node texts into each
            // group's second cell, so the summaries show whatever wording these lines leave.
            this.form.outlineChamferProcessNode.Text = Traduction.TradWord(this.form.outlineChamferProcessNode.Text);
            this.form.inlineChamferProcessNode.Text = Traduction.TradWord(this.form.inlineChamferProcessNode.Text);
            this.form.chamferProcessNode.Text = Traduction.TradWord(this.form.chamferProcessNode.Text);

            // Scribing and marking each have their own dot marking and inkjet nodes, so both
            // copies are translated separately.
            this.form.DotmarkingMarkProcessNode.Text = Traduction.TradWord(this.form.DotmarkingMarkProcessNode.Text);
            this.form.DotmarkingScribingProcessNode.Text = Traduction.TradWord(this.form.DotmarkingScribingProcessNode.Text);
            this.form.PlasmaScribingProcessNode.Text = Traduction.TradWord(this.form.PlasmaScribingProcessNode.Text);

            this.form.inkjetMarkProcessNode.Text = Traduction.TradWord(this.form.inkjetMarkProcessNode.Text);
            this.form.inkjetScribingProcessNode.Text = Traduction.TradWord(this.form.inkjetScribingProcessNode.Text);


            // Macro option labels; the default and undefined macro nodes are handled further down
            // with the group node.
            this.form.macroOxycuttingProcessNode.Text = Traduction.TradWord(this.form.macroOxycuttingProcessNode.Text);
            this.form.macroPlasmaProcessNode.Text = Traduction.TradWord(this.form.macroPlasmaProcessNode.Text);
            this.form.macroMillingProcessNode.Text = Traduction.TradWord(this.form.macroMillingProcessNode.Text);


            this.form.leadcutMarkProcessNode.Text = Traduction.TradWord(this.form.leadcutMarkProcessNode.Text);
            this.form.punchingMarkProcessNode.Text = Traduction.TradWord(this.form.punchingMarkProcessNode.Text);
            this.form.scribingMarkProcessNode.Text = Traduction.TradWord(this.form.scribingMarkProcessNode.Text);
            this.form.markProcessNode.Text = Traduction.TradWord(this.form.markProcessNode.Text);

            this.form.millingScribingProcessNode.Text = Traduction.TradWord(this.form.millingScribingProcessNode.Text);

            this.form.macroDefaultProcessNode.Text = Traduction.TradWord(this.form.macroDefaultProcessNode.Text);
            this.form.macroProcessNode.Text = Traduction.TradWord(this.form.macroProcessNode.Text);


            this.form.undefinedMarkProcessNode.Text = Traduction.TradWord(this.form.undefinedMarkProcessNode.Text);
            this.form.undefinedScribingProcessNode.Text = Traduction.TradWord(this.form.undefinedScribingProcessNode.Text);
            this.form.macroUndefinedProcessNode.Text = Traduction.TradWord(this.form.macroUndefinedProcessNode.Text);

            // Outline and inline chamfer option nodes are distinct objects with parallel names,
            // translated one by one.
            this.form.outlineChamferMillingProcessNode.Text = Traduction.TradWord(this.form.outlineChamferMillingProcessNode.Text);
            this.form.outlineChamferPlasmaProcessNode.Text = Traduction.TradWord(this.form.outlineChamferPlasmaProcessNode.Text);
            this.form.outlineChamferOxycuttingProcessNode.Text = Traduction.TradWord(this.form.outlineChamferOxycuttingProcessNode.Text);
            this.form.outlineChamferUndefinedProcessNode.Text = Traduction.TradWord(this.form.outlineChamferUndefinedProcessNode.Text);

            this.form.inlineChamferMillingProcessNode.Text = Traduction.TradWord(this.form.inlineChamferMillingProcessNode.Text);
            this.form.inlineChamferPlasmaProcessNode.Text = Traduction.TradWord(this.form.inlineChamferPlasmaProcessNode.Text);
            this.form.inlineChamferOxycuttingProcessNode.Text = Traduction.TradWord(this.form.inlineChamferOxycuttingProcessNode.Text);
            this.form.inlineChamferUndefinedProcessNode.Text = Traduction.TradWord(this.form.inlineChamferUndefinedProcessNode.Text);
            // The form caption is translated last, after all node labels.
            this.form.Text = Traduction.TradWord(this.form.Text);

        }

        /// <summary>
        /// Load - On charge les processus des pièces sélectionnées
        /// </summary>
        public override void Load()
        {
            // Base loading runs before the scan so the form and its nodes exist when the results
            // are applied.
            base.Load();
           
            // The worker is wired to BW_DoWork before it is started; progress reporting is turned
            // off because the scan never reports any.
            bW = new BackGroundWorkerForm(false, false, false);
            bW.DoWork += BW_DoWork;
            // The worker caption comes from the ProjectManagerStrings.ProcessToolingBWText
            // resource key.
            bW.Text = Gestion.DataResourceManager.GetString("ProjectManagerStrings.ProcessToolingBWText");
            bW.WorkerReportsProgress = false;
            try
            {
                // The finally block unhooks BW_DoWork and disposes the worker even if starting it
                // throws, so no handler stays attached to a disposed worker.
                bW.RunWorkerAsync();
            }
            finally
            {
                bW.DoWork -= BW_DoWork;
                bW.Dispose();
                bW = null;
            }
            // The lines below build the tree from the flags and selections BW_DoWork fills. A
            // category is preselected only when some part carries it; otherwise the Null/None
            // value clears every radio node in the group. Example: two parts both with Plasma
            // scribing give acScribing true and the plasma node checked; if no part has scribing,
            // Null is passed and all five scribing nodes are unchecked.
            this.SetScribingProcess(acScribing ? selectedScribing : ScribingProcess.Null);
            this.SetMarkingProcess(acMarking ? selectedMarking : MarkProcess.None);
            this.SetMacroProcess(acMacroProc ? selectedMacro : MacroProcessTooling.Null);
            this.SetInlineChamferProcess(acInlineChamfer ? selectedInlineChamfer : ContourProcess.Null);
            this.SetOutlineChamferProcess(acOutlineChamfer ? selectedOutlineChamfer : ContourProcess.Null);
            // Every option node of a category follows that category's flag, so options for a
            // category that no scanned part carries stay greyed out.
            this.form.scribingProcessNode.Enabled = acScribing;
            this.form.inkjetScribingProcessNode.Enabled = acScribing;
            this.form.inkjetMarkProcessNode.Enabled = acMarking;
            this.form.DotmarkingMarkProcessNode.Enabled = acMarking;
            this.form.scribingMarkProcessNode.Enabled = acMarking;
            this.form.punchingMarkProcessNode.Enabled = acMarking;
            this.form.undefinedMarkProcessNode.Enabled = acMarking;
            this.form.undefinedScribingProcessNode.Enabled = acScribing;
            this.form.markProcessNode.Enabled = acMarking;
            // Baselines are captured after preselection, so OnAfterCheck compares later picks
            // against what the scan found and not against an empty state.
            this.initialScribingProcess = selectedScribing;
            this.form.PlasmaScribingProcessNode.Enabled = acScribing;
            this.form.millingScribingProcessNode.Enabled = acScribing;
            this.form.leadcutMarkProcessNode.Enabled = acMarking;
            this.form.DotmarkingScribingProcessNode.Enabled = acScribing;
            this.initialMarkProcess = selectedMarking;
           
            // The macro group and its default option need the macro flag and at least one of the
            // three Param switches; each specific option needs its own switch, and the undefined
            // option needs both the plasma and the oxycutting switches.
            this.form.macroProcessNode.Enabled = acMacroProc && (Param.MacroOxy || Param.MacroPlasma || Param.MacroMilling);
            this.form.macroPlasmaProcessNode.Enabled = acMacroProc && Param.MacroPlasma;
            this.form.macroOxycuttingProcessNode.Enabled = acMacroProc && Param.MacroOxy;
            this.form.macroMillingProcessNode.Enabled = acMacroProc && Param.MacroMilling;
            this.form.macroUndefinedProcessNode.Enabled = acMacroProc && Param.MacroPlasma && Param.MacroOxy;
            this.form.macroDefaultProcessNode.Enabled = acMacroProc && (Param.MacroOxy || Param.MacroPlasma || Param.MacroMilling);
            // The macro baseline may be the scanned common value or Null when the parts disagree.
            this.initialMacroProcess = selectedMacro;
            // acChamfer false means at least one scanned part is not a Plate, U or Tube profile;
            // the chamfer group is then hidden rather than shown disabled.
            if (acChamfer)
            {
                this.form.chamferProcessNode.Enabled = acChamfer && acInlineChamfer || acOutlineChamfer;
                // Chained assignment: the inline group node and its four option nodes all take the
                // value of acInlineChamfer.
                this.form.inlineChamferProcessNode.Enabled = this.form.inlineChamferUndefinedProcessNode.Enabled =
                    this.form.inlineChamferOxycuttingProcessNode.Enabled = this.form.inlineChamferPlasmaProcessNode.Enabled =
                    this.form.inlineChamferMillingProcessNode.Enabled = acInlineChamfer;
                // Same chained assignment for the outline group node and its four option nodes,
                // driven by acOutlineChamfer.
                this.form.outlineChamferProcessNode.Enabled = this.form.outlineChamferUndefinedProcessNode.Enabled =
                    this.form.outlineChamferOxycuttingProcessNode.Enabled = this.form.outlineChamferPlasmaProcessNode.Enabled =
                    this.form.outlineChamferMillingProcessNode.Enabled = acOutlineChamfer;
                // Chamfer baselines are recorded only inside this branch, so a hidden chamfer
                // group keeps Null baselines.
                this.initialOutlineChamferProcess = selectedOutlineChamfer;
                this.initialInlineChamferProcess = selectedInlineChamfer;
            }
            else
            {
                this.form.chamferProcessNode.Visible = false;
            }
            // OK starts disabled because every selection equals its baseline right after loading;
            // OnAfterCheck re-evaluates it on each check.
            this.form.btnOk.Enabled = false;
        }

        /// <summary>
        /// Recherche les processus de chaque opération des pièces sélectionnées
        /// </summary>
        private void BW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Every flag and selection is reset first, so the result depends only on the current
            // rows and not on a previous scan; acChamfer is not part of this reset.
            this.acScribing = this.acMarking = this.acMacroProc = false;
            this.acInlineChamfer = this.acOutlineChamfer = false;
            this.selectedScribing = ScribingProcess.Null;
            this.selectedMarking = MarkProcess.None;
            this.selectedMacro = MacroProcessTooling.Null;
            this.selectedInlineChamfer = this.selectedOutlineChamfer = ContourProcess.Null;
            // first1, first2 and first3 record whether the scribing, marking and macro selections
            // have yet taken a value; the first part carrying a value sets the selection and later
            // parts are compared with it.
            bool first1 = true, first2 = true, first3 = true;
          
            // With no row collection the else branch enables every category and preselects
            // nothing.
            if (rows != null)
            {
                // Rows are read in the order of the selected-row collection, and the comparisons
                // below only need that each part be checked against the running value.
                foreach (DataGridViewRow dBMItemRow in rows)
                {
                    // Rows not bound to a PartView_Row fall to the else branch, which clears all
                    // results.
                    PartView_Row pvRow = dBMItemRow.DataBoundItem as PartView_Row;
                    if (pvRow != null)
                    {
                        //scribing
                        ScribingProcess scribing = ScribingProcess.Null;
                        bool valueScribing = false;
                        // The out flag says whether the part has a scribing value at all; a part
                        // without one neither sets acScribing nor affects the common selection.
                        pvRow.GetPartRow().GetScribingProcess(out scribing, out valueScribing);
                        if (valueScribing)
                        {
                            acScribing = true;
                            // Only the first part carrying scribing takes this branch, after which
                            // the comparison below sees equal values for it.
                            if (first1)
                            {
                                first1 = false;
                                selectedScribing = scribing;
                            }
                            // A differing part means there is no common value: the selection
                            // becomes Null and the break ends the scan of the rows. Example: parts
                            // with Plasma then Inkjet leave selectedScribing at Null and
                            // acScribing true, so Load enables the options with none checked.
                            if (selectedScribing != scribing)
                            {
                                selectedScribing = ScribingProcess.Null;
                                break;
                            }
                        }

                        //marking
                        MarkProcess marking = MarkProcess.None;
                        bool valueMarking = false;
                        // Marking follows the same first-part and mismatch rule as scribing, using
                        // MarkProcess.None as the empty value.
                        pvRow.GetPartRow().GetMarkProcess(out marking, out valueMarking);
                        if (valueMarking)
                        {
                            acMarking = true;
                            if (first2)
                            {
                                first2 = false;
                                selectedMarking = marking;
                            }
                            if (selectedMarking != marking)
                            {
                                selectedMarking = MarkProcess.None;
                                break;
                            }

                        }

                        //macro
                        MacroType macro = MacroType.None;
                        bool valueMacro = false;
                        // Parts report the macro as a MacroType; the first value is cast to
                        // MacroProcessTooling to become the selection.
                        pvRow.GetPartRow().GetMacroProcess(out macro, out valueMacro);
                        if (valueMacro)
                        {
                            acMacroProc = true;
                            if (first3)
                            {
                                first3 = false;
                                selectedMacro = (MacroProcessTooling)macro;
                            }
                            // The two values belong to different enum types, so they are compared
                            // through their integer values.
                            if ((int)selectedMacro != (int)macro)
                            {
                                selectedMacro = MacroProcessTooling.Null;
                                break;
                            }
                        }
                        // chamfer
                        if (pvRow.GetPartRow().PRF_CAT.ToEnumType<Profile_Category>() == Profile_Category.Plate
                            || pvRow.GetPartRow().PRF_CAT.ToEnumType<Profile_Category>() == Profile_Category.U
                            || pvRow.GetPartRow().PRF_CAT.ToEnumType<Profile_Category>() == Profile_Category.Tube)
                        {
                            ContourProcess inlineChamfer = ContourProcess.Null;
                            ContourProcess outlineChamfer = ContourProcess.Null;
                            // valueChamfer is shared by the inline and outline reads; each call
                            // overwrites it before it is tested.
                            bool valueChamfer = false;
                            // inline
                            pvRow.GetPartRow().GetInlineChamferProcess(out inlineChamfer, out valueChamfer);
                            if (valueChamfer)
                            {
                                this.acInlineChamfer = true;
                                // Chamfer agreement is tracked without a first-part flag: a Null
                                // selection takes the part's value, and a different non-Null
                                // selection is reset to Null. Example: two parts with Plasma give
                                // Plasma; Plasma then Milling gives Null while acInlineChamfer
                                // stays true.
                                if (this.selectedInlineChamfer != inlineChamfer)
                                {
                                    if (this.selectedInlineChamfer == ContourProcess.Null)
                                    {
                                        this.selectedInlineChamfer = inlineChamfer;
                                    }
                                    else
                                    {
                                        this.selectedInlineChamfer = ContourProcess.Null;
                                    }

                                }
                            }
                            // outline
                            pvRow.GetPartRow().GetOutlineChamferProcess(out outlineChamfer, out valueChamfer);
                            // The outline chamfer applies the same rule as the inline one, using
                            // its own selection and flag.
                            if (valueChamfer)
                            {
                                this.acOutlineChamfer = true;
                                if (this.selectedOutlineChamfer != outlineChamfer)
                                {
                                    if (this.selectedOutlineChamfer == ContourProcess.Null)
                                    {
                                        this.selectedOutlineChamfer = outlineChamfer;
                                    }
                                    else
                                    {
                                        this.selectedOutlineChamfer = ContourProcess.Null;
                                    }

                                }
                            }

                        }
                        else
                        {
                            // A single part of another profile category is enough to hide the
                            // chamfer group in Load, even if other parts carry chamfer values.
                            this.acChamfer = false;
                        }
                    }
                    else
                    {
                        // A row not bound to a PartView_Row clears every selection and flag and
                        // ends the scan, so Load leaves the scribing, marking and macro options
                        // disabled with nothing checked.
                        selectedScribing = ScribingProcess.Null;
                        selectedOutlineChamfer = ContourProcess.Null;
                        selectedMacro = MacroProcessTooling.Null;
                        this.selectedMarking = MarkProcess.None;
                        selectedInlineChamfer = ContourProcess.Null;
                        acScribing = acMacroProc = acMarking = false;
                        acInlineChamfer = acOutlineChamfer = false;

                        break;
                    }
                }
            }
            else
            {
                // Without a row collection every category is enabled and nothing is preselected,
                // since all selections stay Null/None.
                selectedScribing = ScribingProcess.Null;
                selectedMacro = MacroProcessTooling.Null;
                this.selectedMarking = MarkProcess.None;
                // The flags are set true here, unlike the row loop where they start false and are
                // raised only by parts carrying a value.
                acScribing = acMacroProc = acMarking = true;
                selectedOutlineChamfer = selectedInlineChamfer = ContourProcess.Null;
                this.acOutlineChamfer = this.acInlineChamfer = true;
            }
        }

        //gestion des évènements
        protected override void HandleEvents()
        {
            // Subscribes the key, Cancel, check, OK and double-click handlers; UnhandleEvents
            // removes the same five, so a subscription added here needs its removal there.
            base.HandleEvents();

            this.form.KeyDown += this.OnKeyDown;
            this.form.btnCancel.Click += this.OnClickCancel;
            this.form.advTree1.AfterCheck += this.OnAfterCheck;
            this.form.btnOk.Click += this.OnClickOk;
            this.form.advTree1.NodeDoubleClick += this.OnNodeDoubleClick;
        }
        protected override void UnhandleEvents()
        {
            // Base unsubscription runs first, then the five handlers added in HandleEvents are
            // removed.
            base.UnhandleEvents();

            this.form.KeyDown -= this.OnKeyDown;
            this.form.btnOk.Click -= this.OnClickOk;
            this.form.btnCancel.Click -= this.OnClickCancel;
            this.form.advTree1.AfterCheck -= this.OnAfterCheck;
            this.form.advTree1.NodeDoubleClick -= this.OnNodeDoubleClick;
        }
        /// <summary>
        /// Evènement appuie touche
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only when the Cancel button is enabled, and does so by raising its
            // click so OnClickCancel sets the result.
            if (e.KeyData == Keys.Escape)
            {
                if (this.form.btnCancel.Enabled)
                {
                    this.form.btnCancel.RaiseClick();
                }
            }
        }
        /// <summary>
        /// Evènement clic sur bouton cancel
        /// </summary>
        private void OnClickCancel(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it was shown with ShowDialog.
            this.form.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Evènement clic sur bouton OK
        /// </summary>
        private void OnClickOk(object sender, EventArgs e)
        {
            // The Enabled check keeps the handler from accepting when nothing differs from the
            // baselines.
            if (this.form.btnOk.Enabled)
            {
                // Each current selection becomes the new baseline, so a later comparison in
                // OnAfterCheck treats the accepted values as unchanged.
                if (this.selectedScribing != this.initialScribingProcess)
                {
                    this.initialScribingProcess = this.selectedScribing;
                }
                if (this.selectedMarking != this.initialMarkProcess)
                {
                    this.initialMarkProcess = this.selectedMarking;
                }
                if (this.selectedMacro != this.initialMacroProcess)
                {
                    this.initialMacroProcess = this.selectedMacro;
                }
                if (this.selectedInlineChamfer != this.initialInlineChamferProcess)
                {
                    this.initialInlineChamferProcess = this.selectedInlineChamfer;
                }
                if (this.selectedOutlineChamfer != this.initialOutlineChamferProcess)
                {
                    this.initialOutlineChamferProcess = this.selectedOutlineChamfer;
                }
                this.multiThreading = new MultiThreading(this.form);
                // The caller reads the accepted choices through the Selected* properties after
                // this result.
                this.form.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Evènement Au changement d'une valeur
        /// </summary>
        private void OnAfterCheck(object sender, DevComponents.AdvTree.AdvTreeCellEventArgs e)
        {


            // The checked cell's grandparent is the group node the option sits under; comparing it
            // with each group node picks which category to refresh.
            DevComponents.AdvTree.Node parent = e.Cell.Parent.Parent;

            // processus de traçage
            if (parent == this.form.scribingProcessNode)
            {
                // The group is read back as a whole rather than from the event cell, and the
                // chosen option's label is copied into the group node's second cell as a summary;
                // a value with no case, such as Null, empties the summary.
                this.selectedScribing = ProcessFromChooseProcess();
                switch (this.selectedScribing)
                {
                    case ScribingProcess.Undefined:
                        this.form.scribingProcessNode.Cells[1].Text = this.form.undefinedScribingProcessNode.Text;
                        break;
                    case ScribingProcess.Milling:
                        this.form.scribingProcessNode.Cells[1].Text = this.form.millingScribingProcessNode.Text;
                        break;
                    case ScribingProcess.Plasma:
                        this.form.scribingProcessNode.Cells[1].Text = this.form.PlasmaScribingProcessNode.Text;
                        break;
                    case ScribingProcess.Inkjet:
                        this.form.scribingProcessNode.Cells[1].Text = this.form.inkjetScribingProcessNode.Text;
                        break;
                    case ScribingProcess.DotMarking:
                        this.form.scribingProcessNode.Cells[1].Text = this.form.DotmarkingScribingProcessNode.Text;
                        break;
                    default:
                        this.form.scribingProcessNode.Cells[1].Text = "";
                        break;
                }
            }


            // processus de marquage
            if (parent == this.form.markProcessNode)
            {
                // Marking uses the same read-back and summary as scribing, with six options and
                // MarkProcess.None clearing the summary.
                this.selectedMarking = ProcessFromChooseMarking();
                switch (this.selectedMarking)
                {
                    case MarkProcess.Undefined:
                        this.form.markProcessNode.Cells[1].Text = this.form.undefinedMarkProcessNode.Text;
                        break;
                    case MarkProcess.Punching:
                        this.form.markProcessNode.Cells[1].Text = this.form.punchingMarkProcessNode.Text;
                        break;
                    case MarkProcess.Scribing:
                        this.form.markProcessNode.Cells[1].Text = this.form.scribingMarkProcessNode.Text;
                        break;
                    case MarkProcess.Leadcut:
                        this.form.markProcessNode.Cells[1].Text = this.form.leadcutMarkProcessNode.Text;
                        break;
                    case MarkProcess.Inkjet:
                        this.form.markProcessNode.Cells[1].Text = this.form.inkjetMarkProcessNode.Text;
                        break;
                    case MarkProcess.DotMarking:
                        this.form.markProcessNode.Cells[1].Text = this.form.DotmarkingMarkProcessNode.Text;
                        break;
                    default:
                        this.form.markProcessNode.Cells[1].Text = "";
                        break;
                }
            }


            // processus macro
            if (parent == this.form.macroProcessNode)
            {
                // The switch runs on integers so the -1000 value returned for the default node can
                // sit beside the enum cases.
                this.selectedMacro = this.ProcessFromChooseProgram();
                switch ((int)this.selectedMacro)
                {
                    case (int)MacroProcessTooling.Oxycutting:
                        this.form.macroProcessNode.Cells[1].Text = this.form.macroOxycuttingProcessNode.Text;
                        break;
                    case (int)MacroProcessTooling.Plasma:
                        this.form.macroProcessNode.Cells[1].Text = this.form.macroPlasmaProcessNode.Text;
                        break;
                    case (int)MacroProcessTooling.Milling:
                        this.form.macroProcessNode.Cells[1].Text = this.form.macroMillingProcessNode.Text;
                        break;
                    case (int)MacroProcessTooling.Unknown:
                        this.form.macroProcessNode.Cells[1].Text = this.form.macroUndefinedProcessNode.Text;
                        break;

                    // prise en compte proc défaut
                    case -1000:
                        // -1000 is the value ProcessFromChooseProgram returns when the default
                        // macro node is checked, so its label goes into the summary cell.
                        this.form.macroProcessNode.Cells[1].Text = this.form.macroDefaultProcessNode.Text;
                        break;

                    default:
                        // Null, or any value without a case, leaves the macro summary cell empty.
                        this.form.macroProcessNode.Cells[1].Text = "";
                        break;
                }
            }
            if (parent == this.form.inlineChamferProcessNode)
            {
                // The inline chamfer choice is read from its option nodes and its label written
                // into the inline group's second cell by the two-argument setter.
                this.selectedInlineChamfer = this.processFromInlineChamfer();
                this.SetInlineChamferProcess(this.selectedInlineChamfer, this.form.inlineChamferProcessNode);
            }
            if (parent == this.form.outlineChamferProcessNode)
            {
                // The outline chamfer choice is read from the outline option nodes before the
                // summary is written into the outline group node.
                this.selectedOutlineChamfer = this.processFromOutlineChamfer();
                this.SetInlineChamferProcess(this.selectedOutlineChamfer, this.form.outlineChamferProcessNode);
            }
            // Bouton OK non actif si réaffectation des mêmes processus
            this.form.btnOk.Enabled = !(this.selectedMarking == this.initialMarkProcess && this.selectedMacro == this.initialMacroProcess &&
                this.selectedInlineChamfer == initialInlineChamferProcess && this.selectedOutlineChamfer == initialOutlineChamferProcess &&
                                        this.selectedScribing == this.initialScribingProcess);
        }

        /// <summary>
        /// Evènement double clic sur l'arbre
        /// </summary>
        private void OnNodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            // A left double-click on an enabled radio-button node checks it, as clicking its
            // button does; disabled nodes, other check styles and other buttons are ignored.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (e.Node.CheckBoxStyle == DevComponents.DotNetBar.eCheckBoxStyle.RadioButton && e.Node.Enabled)
                {
                    e.Node.Checked = true;
                }
            }
        }

        #region setter et getter
        /// <summary>
        /// Définit le processus de traçage
        /// </summary>
        private void SetScribingProcess(ScribingProcess selected)
        {
            // Checks only the node matching the value and unchecks the other four; Null unchecks
            // all five, and a value with no case leaves the nodes as they are.
            switch ((int)selected)
            {
                case (int)ScribingProcess.Null:
                    this.form.undefinedScribingProcessNode.Checked = false;
                    this.form.millingScribingProcessNode.Checked = false;
                    this.form.PlasmaScribingProcessNode.Checked = false;
                    this.form.inkjetScribingProcessNode.Checked = false;
                    this.form.DotmarkingScribingProcessNode.Checked = false;
                    break;
                case (int)ScribingProcess.Undefined:
                    this.form.undefinedScribingProcessNode.Checked = true;
                    this.form.millingScribingProcessNode.Checked = false;
                    this.form.PlasmaScribingProcessNode.Checked = false;
                    this.form.inkjetScribingProcessNode.Checked = false;
                    this.form.DotmarkingScribingProcessNode.Checked = false;
                    break;
                case (int)ScribingProcess.Milling:
                    this.form.undefinedScribingProcessNode.Checked = false;
                    this.form.millingScribingProcessNode.Checked = true;
                    this.form.PlasmaScribingProcessNode.Checked = false;
                    this.form.inkjetScribingProcessNode.Checked = false;
                    this.form.DotmarkingScribingProcessNode.Checked = false;
                    break;
                case (int)ScribingProcess.Plasma:
                    this.form.undefinedScribingProcessNode.Checked = false;
                    this.form.millingScribingProcessNode.Checked = false;
                    this.form.PlasmaScribingProcessNode.Checked = true;
                    this.form.inkjetScribingProcessNode.Checked = false;
                    this.form.DotmarkingScribingProcessNode.Checked = false;
                    break;
                case (int)ScribingProcess.Inkjet:
                    this.form.undefinedScribingProcessNode.Checked = false;
                    this.form.millingScribingProcessNode.Checked = false;
                    this.form.PlasmaScribingProcessNode.Checked = false;
                    this.form.inkjetScribingProcessNode.Checked = true;
                    this.form.DotmarkingScribingProcessNode.Checked = false;
                    break;
                case (int)ScribingProcess.DotMarking:
                    this.form.undefinedScribingProcessNode.Checked = false;
                    this.form.millingScribingProcessNode.Checked = false;
                    this.form.PlasmaScribingProcessNode.Checked = false;
                    this.form.inkjetScribingProcessNode.Checked = false;
                    this.form.DotmarkingScribingProcessNode.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Définit le processus de marquage
        /// </summary>
        private void SetMarkingProcess(MarkProcess selected)
        {
            // Same pattern for the six marking nodes: the matching node is checked, the rest
            // unchecked, and None unchecks all of them.
            switch ((int)selected)
            {
                case (int)MarkProcess.None:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.Undefined:
                    this.form.undefinedMarkProcessNode.Checked = true;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.Punching:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = true;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.Scribing:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = true;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.Leadcut:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = true;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.Inkjet:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = true;
                    this.form.DotmarkingMarkProcessNode.Checked = false;
                    break;
                case (int)MarkProcess.DotMarking:
                    this.form.undefinedMarkProcessNode.Checked = false;
                    this.form.punchingMarkProcessNode.Checked = false;
                    this.form.scribingMarkProcessNode.Checked = false;
                    this.form.leadcutMarkProcessNode.Checked = false;
                    this.form.inkjetMarkProcessNode.Checked = false;
                    this.form.DotmarkingMarkProcessNode.Checked = true;
                    break;
                default:
                    break;
            }
        }


        private void SetMacroProcess(MacroProcessTooling selected)
        {
            // Same pattern for the five macro nodes; -1000 checks the default node and Null
            // unchecks all five.
            switch ((int)selected)
            {
                case (int)MacroProcessTooling.Null:
                    this.form.macroUndefinedProcessNode.Checked = false;
                    this.form.macroOxycuttingProcessNode.Checked = false;
                    this.form.macroPlasmaProcessNode.Checked = false;
                    this.form.macroMillingProcessNode.Checked = false;
                    this.form.macroDefaultProcessNode.Checked = false;
                    break;
                case (int)MacroProcessTooling.Unknown:
                    this.form.macroUndefinedProcessNode.Checked = true;
                    this.form.macroOxycuttingProcessNode.Checked = false;
                    this.form.macroPlasmaProcessNode.Checked = false;
                    this.form.macroMillingProcessNode.Checked = false;
                    this.form.macroDefaultProcessNode.Checked = false;
                    break;
                case (int)MacroProcessTooling.Oxycutting:
                    this.form.macroUndefinedProcessNode.Checked = false;
                    this.form.macroOxycuttingProcessNode.Checked = true;
                    this.form.macroPlasmaProcessNode.Checked = false;
                    this.form.macroMillingProcessNode.Checked = false;
                    this.form.macroDefaultProcessNode.Checked = false;
                    break;
                case (int)MacroProcessTooling.Plasma:
                    this.form.macroUndefinedProcessNode.Checked = false;
                    this.form.macroOxycuttingProcessNode.Checked = false;
                    this.form.macroPlasmaProcessNode.Checked = true;
                    this.form.macroMillingProcessNode.Checked = false;
                    this.form.macroDefaultProcessNode.Checked = false;
                    break;
                case (int)MacroProcessTooling.Milling:
                    this.form.macroUndefinedProcessNode.Checked = false;
                    this.form.macroOxycuttingProcessNode.Checked = false;
                    this.form.macroPlasmaProcessNode.Checked = false;
                    this.form.macroMillingProcessNode.Checked = true;
                    this.form.macroDefaultProcessNode.Checked = false;
                    break;
                // prise en compte proc défaut
                case -1000:
                    this.form.macroUndefinedProcessNode.Checked = false;
                    this.form.macroOxycuttingProcessNode.Checked = false;
                    this.form.macroPlasmaProcessNode.Checked = false;
                    this.form.macroMillingProcessNode.Checked = false;
                    this.form.macroDefaultProcessNode.Checked = true;
                    break;


                default:
                    break;
            }
        }

        private void SetInlineChamferProcess(ContourProcess selected)
        {
            // The four inline chamfer nodes have no Null case, so Null and any other value fall to
            // the default branch and uncheck all four.
            switch ((int)selected)
            {
                case (int)ContourProcess.Undefined:
                    this.form.inlineChamferUndefinedProcessNode.Checked = true;
                    this.form.inlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.inlineChamferMillingProcessNode.Checked = false;
                    this.form.inlineChamferPlasmaProcessNode.Checked = false;
                    break;
                case (int)ContourProcess.Oxycutting:
                    this.form.inlineChamferUndefinedProcessNode.Checked = false;
                    this.form.inlineChamferOxycuttingProcessNode.Checked = true;
                    this.form.inlineChamferMillingProcessNode.Checked = false;
                    this.form.inlineChamferPlasmaProcessNode.Checked = false;
                    break;
                case (int)ContourProcess.Plasma:
                    this.form.inlineChamferUndefinedProcessNode.Checked = false;
                    this.form.inlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.inlineChamferMillingProcessNode.Checked = false;
                    this.form.inlineChamferPlasmaProcessNode.Checked = true;
                    break;
                case (int)ContourProcess.Milling:
                    this.form.inlineChamferUndefinedProcessNode.Checked = false;
                    this.form.inlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.inlineChamferMillingProcessNode.Checked = true;
                    this.form.inlineChamferPlasmaProcessNode.Checked = false;
                    break;
                default:
                    this.form.inlineChamferUndefinedProcessNode.Checked = false;
                    this.form.inlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.inlineChamferMillingProcessNode.Checked = false;
                    this.form.inlineChamferPlasmaProcessNode.Checked = false;
                    break;
            }
        }

        private void SetOutlineChamferProcess(ContourProcess selected)
        {
            // Same as the inline setter for the four outline chamfer nodes; Null falls to the
            // default branch and unchecks them all.
            switch ((int)selected)
            {
                case (int)ContourProcess.Undefined:
                    this.form.outlineChamferUndefinedProcessNode.Checked = true;
                    this.form.outlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.outlineChamferMillingProcessNode.Checked = false;
                    this.form.outlineChamferPlasmaProcessNode.Checked = false;
                    break;
                case (int)ContourProcess.Oxycutting:
                    this.form.outlineChamferUndefinedProcessNode.Checked = false;
                    this.form.outlineChamferOxycuttingProcessNode.Checked = true;
                    this.form.outlineChamferMillingProcessNode.Checked = false;
                    this.form.outlineChamferPlasmaProcessNode.Checked = false;
                    break;
                case (int)ContourProcess.Plasma:
                    this.form.outlineChamferUndefinedProcessNode.Checked = false;
                    this.form.outlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.outlineChamferMillingProcessNode.Checked = false;
                    this.form.outlineChamferPlasmaProcessNode.Checked = true;
                    break;
                case (int)ContourProcess.Milling:
                    this.form.outlineChamferUndefinedProcessNode.Checked = false;
                    this.form.outlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.outlineChamferMillingProcessNode.Checked = true;
                    this.form.outlineChamferPlasmaProcessNode.Checked = false;
                    break;
                default:
                    this.form.outlineChamferUndefinedProcessNode.Checked = false;
                    this.form.outlineChamferOxycuttingProcessNode.Checked = false;
                    this.form.outlineChamferMillingProcessNode.Checked = false;
                    this.form.outlineChamferPlasmaProcessNode.Checked = false;
                    break;
            }
        }

        /// <summary>
        /// Writes the label matching code into the second cell of the given node; an unmatched
        /// code, including Null, empties the cell.
        /// </summary>
        private void SetInlineChamferProcess(ContourProcess code, DevComponents.AdvTree.Node node)
        {
            switch ((int)code)
            {
                case (int)ContourProcess.Undefined:
                    node.Cells[1].Text = this.form.inlineChamferUndefinedProcessNode.Text;
                    break;
                case (int)ContourProcess.Oxycutting:
                    node.Cells[1].Text = this.form.inlineChamferOxycuttingProcessNode.Text;
                    break;
                case (int)ContourProcess.Plasma:
                    node.Cells[1].Text = this.form.inlineChamferPlasmaProcessNode.Text;

                    break;
                case (int)ContourProcess.Milling:
                    node.Cells[1].Text = this.form.inlineChamferMillingProcessNode.Text;

                    break;
                default:
                    node.Cells[1].Text = "";
                    break;
            }


        }


        /// <summary>
        /// Processus de traçage
        /// </summary>
        private ScribingProcess ProcessFromChooseProcess()
        {
            // Returns the first checked node in a fixed order (plasma, inkjet, dot marking,
            // milling, undefined); if several were checked the earlier one wins, and none checked
            // gives Null.
            if (this.form.PlasmaScribingProcessNode.Checked)
            {
                return ScribingProcess.Plasma;
            }
            if (this.form.inkjetScribingProcessNode.Checked)
            {
                return ScribingProcess.Inkjet;
            }
            if (this.form.DotmarkingScribingProcessNode.Checked)
            {
                return ScribingProcess.DotMarking;
            }
            if (this.form.millingScribingProcessNode.Checked)
            {
                return ScribingProcess.Milling;
            }
            if (this.form.undefinedScribingProcessNode.Checked)
            {
                return ScribingProcess.Undefined;
            }
            return ScribingProcess.Null;
        }

        /// <summary>
        /// processus de marquage
        /// </summary>
        private MarkProcess ProcessFromChooseMarking()
        {
            // Marking is tested in the order leadcut, scribing, punching, undefined, inkjet, dot
            // marking; none checked gives MarkProcess.None.
            if (this.form.leadcutMarkProcessNode.Checked)
            {
                return MarkProcess.Leadcut;
            }
            if (this.form.scribingMarkProcessNode.Checked)
            {
                return MarkProcess.Scribing;
            }
            if (this.form.punchingMarkProcessNode.Checked)
            {
                return MarkProcess.Punching;
            }
            if (this.form.undefinedMarkProcessNode.Checked)
            {
                return MarkProcess.Undefined;
            }
            if (this.form.inkjetMarkProcessNode.Checked)
            {
                return MarkProcess.Inkjet;
            }
            if (this.form.DotmarkingMarkProcessNode.Checked)
            {
                return MarkProcess.DotMarking;
            }
            return MarkProcess.None;
        }

        /// <summary>
        /// processus de macro
        /// </summary>
        private MacroProcessTooling ProcessFromChooseProgram()
        {
            // prise en compte proc défaut
            if (this.form.macroDefaultProcessNode.Checked)
            {
                // The default node is tested first and returned as the raw value -1000 cast to the
                // enum, which the integer switches in OnAfterCheck and SetMacroProcess recognise.
                return (MacroProcessTooling)(-1000);
            }



            // The remaining macro nodes are tested in the order oxycutting, plasma, milling,
            // undefined; none checked gives Null.
            if (this.form.macroOxycuttingProcessNode.Checked)
            {
                return MacroProcessTooling.Oxycutting;
            }
            if (this.form.macroPlasmaProcessNode.Checked)
            {
                return MacroProcessTooling.Plasma;
            }
            if (this.form.macroMillingProcessNode.Checked)
            {
                return MacroProcessTooling.Milling;
            }
            if (this.form.macroUndefinedProcessNode.Checked)
            {
                return MacroProcessTooling.Unknown;
            }
            return MacroProcessTooling.Null;
        }
        // processus de chanfrein
        private ContourProcess processFromInlineChamfer()
        {
            // Inline chamfer nodes are tested in the order oxycutting, plasma, milling, undefined;
            // none checked gives Null.
            if (this.form.inlineChamferOxycuttingProcessNode.Checked)
            {
                return ContourProcess.Oxycutting;
            }
            if (this.form.inlineChamferPlasmaProcessNode.Checked)
            {
                return ContourProcess.Plasma;
            }
            if (this.form.inlineChamferMillingProcessNode.Checked)
            {
                return ContourProcess.Milling;
            }
            if (this.form.inlineChamferUndefinedProcessNode.Checked)
            {
                return ContourProcess.Undefined;
            }
            return ContourProcess.Null;
        }
        // processus de chanfrein
        private ContourProcess processFromOutlineChamfer()
        {
            // Outline chamfer nodes use the same order as the inline ones, and none checked gives
            // Null.
            if (this.form.outlineChamferOxycuttingProcessNode.Checked)
            {
                return ContourProcess.Oxycutting;
            }
            if (this.form.outlineChamferPlasmaProcessNode.Checked)
            {
                return ContourProcess.Plasma;
            }
            if (this.form.outlineChamferMillingProcessNode.Checked)
            {
                return ContourProcess.Milling;
            }
            if (this.form.outlineChamferUndefinedProcessNode.Checked)
            {
                return ContourProcess.Undefined;
            }
            return ContourProcess.Null;
        }
        #endregion
    }
}
