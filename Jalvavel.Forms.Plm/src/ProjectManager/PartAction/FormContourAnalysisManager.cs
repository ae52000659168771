/*
 * Runs a dialog that lists the tooling of parts taken from selected grid rows and collects
 * analysis and macro parameters. With no selected rows, Initialize hides the tiProcess item. The
 * DoWork handler runs as a background-worker body: it reads each row's Cam3D data and sends every
 * tree edit to the UI thread through MultiThreading.InvokeMethod on tvPart. As its last step it
 * enables OK. OK saves both parameter controls before closing with an OK result, and Escape goes
 * through the Cancel button.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    public sealed class FormContourAnalysisManager : FormBaseDialogManager<FormContourAnalysis>
    {
        /// <summary>
        /// Rows passed by the second constructor; null when the parameterless constructor is used,
        /// which Initialize and DoWork treat the same as an empty selection.
        /// </summary>
        private DataGridViewSelectedRowCollection selRows;
        private BackGroundWorkerForm backgroundWorkerForm;

        public FormContourAnalysisManager()
        { }

        public FormContourAnalysisManager(DataGridViewSelectedRowCollection selectedRows)
        { selRows = selectedRows; }

        protected override void Initialize()
        {
            base.Initialize();
            // The condition is inverted through an empty branch: tiProcess is hidden only when
            // selRows is null or has no rows.
            if ((!(selRows is null)) && (selRows.Count > 0)) { }
            else { Form.tiProcess.Visible = false; }
        }

        protected override void Trad()
        {
            base.Trad();
            // Each caption is translated from its designer text, so this runs once after the form
            // is built; running it again would translate already translated text.
            Form.Text = Traduction.TradWord(Form.Text);
            Form.partNode.Text = Traduction.TradWord(Form.partNode.Text);
            Form.macrosNode.Text = Traduction.TradWord(Form.macrosNode.Text);
            Form.leadcutsNode.Text = Traduction.TradWord(Form.leadcutsNode.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOk.Click += BtnOk_Click;
            Form.btnCancel.Click += BtnCancel_Click;
            Form.KeyDown += _KeyDown;
        }

        /// <summary>
        /// Detaches exactly the handlers attached in HandleEvents, so the two methods must stay in
        /// step when a handler is added.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOk.Click -= BtnOk_Click;
            Form.btnCancel.Click -= BtnCancel_Click;
            Form.KeyDown -= _KeyDown;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Checking Enabled matters because RaiseClick from the Escape handler can fire the
            // click in code. The dialog therefore cannot close with OK before DoWork has finished
            // and enabled the button.
            if (Form.btnOk.Enabled)
            {
                // The parameters are saved before DialogResult is set, so they are stored before
                // the dialog closes.
                Form.analysisParamsControl.SaveParams();
                Form.macroParamsControl.SaveParams();
                Form.DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (Form.btnCancel.Enabled) { Form.DialogResult = DialogResult.Cancel; }
        }

        private void _KeyDown(Object sender, KeyEventArgs e)
        {
            // Only a bare Escape matches, since KeyData includes modifiers; Shift+Escape, for
            // example, is ignored.
            if (e.KeyData == Keys.Escape)
            { Form.btnCancel.RaiseClick(); }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Nothing in the loop clears the tree between rows. With several rows, partNode shows
            // the last part's name, while macros and leadcuts from all parts are added to the same
            // nodes.
            if (!(selRows is null) && (selRows.Count > 0))
            {
                foreach (DataGridViewRow row in selRows)
                {
                    if (row.DataBoundItem is PartView_Row prtRow)
                    {
                        var partRow = prtRow.GetPartRow();
                        // The Toolings update level is requested because the macro and leadcut
                        // lists are read from the tooling.
                        var cam3D = (partRow.GetManager(false) as Cam3DRowManager).GetCam3D(NormeLin.Cam3DUpdateLevel.Toolings);
                        if (cam3D != null)
                        {
                            // Only the first part of each project structure is listed; a null part
                            // skips that row.
                            var part = cam3D.ProjectStructure.Parts.GetFirst();
                            if (part != null)
                            {
                                ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.partNode.Text = part.Name; });
                                var macros = part.GetToolings().Macros;
                                if (!(macros is null) && macros.Count > 0)
                                {
                                    ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.macrosNode.Visible = true; });
                                    foreach (var macro in macros)
                                    {
                                        var process = Traduction.GetTradEnumKeyWord(macro.Process);
                                        var macroNode = new Node(macro.Name);
                                        // The translated process name goes in a second cell next
                                        // to the macro's name.
                                        macroNode.Cells.Add(new Cell(Traduction.TradWord(process)));

                                        var group = macro.GetGroup();
                                        // There is no default case, so a macro whose group is none
                                        // of Group1 to Group4 is built but never added to the
                                        // tree.
                                        switch (group)
                                        {
                                            case PartMacroGroup.Group1:
                                                // Each group node is made visible only when it gets
                                                // its first macro, so empty groups stay hidden.
                                                ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.macrosGroup1Node.Visible = true; Form.macrosGroup1Node.Nodes.Add(macroNode); });
                                                break;
                                            case PartMacroGroup.Group2:
                                                ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.macrosGroup2Node.Visible = true; Form.macrosGroup2Node.Nodes.Add(macroNode); });
                                                break;
                                            case PartMacroGroup.Group3:
                                                ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.macrosGroup3Node.Visible = true; Form.macrosGroup3Node.Nodes.Add(macroNode); });
                                                break;
                                            case PartMacroGroup.Group4:
                                                ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.macrosGroup4Node.Visible = true; Form.macrosGroup4Node.Nodes.Add(macroNode); });
                                                break;
                                        }
                                    }
                                }

                                var leadcuts = part.GetToolings().Leadcuts;
                                if (!(leadcuts is null) && leadcuts.Count > 0)
                                {
                                    ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.leadcutsNode.Visible = true; });
                                    foreach (var leadcut in leadcuts)
                                    {
                                        var process = Traduction.GetTradEnumKeyWord(leadcut.Process);
                                        // The code joins group and sequence; for example, group 2
                                        // and sequence 5 give the node text "2-5".
                                        var code = leadcut.Group.ToString() + "-" + leadcut.Sequence.ToString();

                                        DevComponents.AdvTree.Node lcGroupNode = null;
                                        // Leadcuts are grouped under one node per group, named
                                        // from the translated word "Plan" plus the group number.
                                        // For group 2 that is the translation of "Plan" followed
                                        // by "-2", and the lookup below matches on that exact
                                        // text.
                                        var lcGroupNodeName = Traduction.TradWord("Plan") + "-" + leadcut.Group.ToString();
                                        foreach (DevComponents.AdvTree.Node item in Form.leadcutsNode.Nodes)
                                        {
                                            if (item.Text == lcGroupNodeName)
                                            { lcGroupNode = item; break; }
                                        }

                                        // The node is created only when no child with that name
                                        // exists, so later leadcuts of the same group reuse it
                                        // instead of making duplicates.
                                        if (lcGroupNode is null)
                                        {
                                            ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () =>
                                            {
                                                lcGroupNode = new DevComponents.AdvTree.Node(lcGroupNodeName);
                                                Form.leadcutsNode.Nodes.Add(lcGroupNode);
                                                lcGroupNode.Style = Form.boldStyle;
                                                lcGroupNode.Expanded = true;
                                            });
                                        }

                                        var leadcutNode = new DevComponents.AdvTree.Node(code);
                                        leadcutNode.Cells.Add(new Cell(Traduction.TradWord(process)));
                                        // The lambda reads lcGroupNode through the captured
                                        // variable. It therefore depends on the creating call
                                        // above having already run, so that the variable holds the
                                        // new group node.
                                        ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { lcGroupNode.Nodes.Add(leadcutNode); });
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This runs even when there are no rows or nothing is found, so the dialog can always
            // be confirmed once the work ends.
            ValvoNia.UI.MultiThreading.InvokeMethod(Form.tvPart, () => { Form.btnOk.Enabled = true; });
        }
    }
}
