/*
 * Runs a dialog where the user picks which scribing conversions to apply to a set of parts, and
 * hands the picks back as ScribingConversionOptions. The check-box tree and the two angle boxes
 * hold all the state: the ConversionOptions getter reads them into a new object, and the private
 * setter writes an object back onto them. Load resets the controls to default options before the
 * base load. Checking the macro node fills its child nodes with the macro names of the given part
 * ids, and OnNodeAfterCheck keeps parent and child checks and the angle boxes' Enabled state in
 * step. OK closes the dialog only when the options built from the controls pass validation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PartMacro;
using Jalvavel.Processes.Plm.PartAction.Actions;

namespace Jalvavel.Forms.Plm
{
    namespace ProjectManager.PartAction
    {
        public sealed class FormConvertToScribingManager : FormBaseDialogManager<FormConvertToScribing>
        {
            #region Properties

            /// <summary>
            /// Each read builds a new object from the current control states, so two reads give
            /// separate snapshots and nothing is cached between them.
            /// </summary>
            public ScribingConversionOptions ConversionOptions
            {
                get
                {
                    ScribingConversionOptions conversionOptions = new ScribingConversionOptions();

                    conversionOptions.ConvertChamfer = Form.chamferNode.Checked;
                    conversionOptions.ConvertBending = Form.bendingNode.Checked;
                    conversionOptions.ConvertFlangeCuts = Form.flangeCutNode.Checked;
                    conversionOptions.ConvertLeadCut = Form.leadCutNode.Checked;
                    conversionOptions.ConvertDoubleCuts = Form.doubleCutNode.Checked;
                    conversionOptions.ConvertWebCuts = Form.webCutNode.Checked;
                    conversionOptions.MinWebCutAngle = Form.tbxMinWebCutAngle.ObjectValue.ToDouble(0);
                    conversionOptions.MinFlangeCutAngle = Form.tbxMinFlangeCutAngle.ObjectValue.ToDouble(0);

                    // An indeterminate macro node also turns macro conversion on, because the
                    // handler below sets that state when only some child macros are checked.
                    conversionOptions.ConvertMacros = Form.macroNode.CheckState == CheckState.Indeterminate || Form.macroNode.Checked;
                    // Tag is assigned only after macro names were fetched for a non-null part id
                    // list, so without that fetch MacroNames is never assigned here.
                    if (Form.macroNode.Tag != null)
                    {
                        // Only checked child nodes contribute their DataKeyString, and the HashSet
                        // keeps one entry per key.
                        conversionOptions.MacroNames = new HashSet<string>();

                        foreach (Node node in Form.macroNode.Nodes)
                        {
                            if (!node.Checked) continue;

                            conversionOptions.MacroNames.Add(node.DataKeyString);
                        }
                    }

                    return (conversionOptions);
                }
                // Only Load assigns this in the shown code. After writing the checks and angles,
                // it recomputes both angle boxes' Enabled state from the new checks.
                private set
                {
                    Form.tbxMinWebCutAngle.ObjectValue = value.MinWebCutAngle;
                    Form.doubleCutNode.Checked = value.ConvertDoubleCuts;
                    Form.flangeCutNode.Checked = value.ConvertFlangeCuts;
                    Form.tbxMinFlangeCutAngle.ObjectValue = value.MinFlangeCutAngle;
                    Form.webCutNode.Checked = value.ConvertWebCuts;
                    Form.chamferNode.Checked = value.ConvertChamfer;
                    // Child macro nodes are not touched here. Load clears them just before this
                    // setter runs.
                    Form.macroNode.Checked = value.ConvertMacros;
                    Form.leadCutNode.Checked = value.ConvertLeadCut;
                    Form.bendingNode.Checked = value.ConvertBending;
                    UpdateEditable_Web_WebAngle();
                    UpdateEditable_Flange_FlangeAngle();
                }
            }

            #endregion
            #region Fields

            private IEnumerable<int> partIdList;

            #endregion
            #region Constructors

            /// <summary>
            /// A null list is allowed. The macro node then gets no children when checked, and
            /// MacroNames stays unassigned.
            /// </summary>
            public FormConvertToScribingManager(IEnumerable<int> partIdList = null)
            {
                this.partIdList = partIdList;
            }

            #endregion
            #region Methods

            #region Public

            public override void Load()
            {
                // Clearing the children makes the next check of the macro node fetch the names
                // again. The node count is zero only after this clear or before the first fetch.
                Form.macroNode.Nodes.Clear();

                ConversionOptions = new ScribingConversionOptions();
                base.Load();
            }

            #endregion

            #region Protected

            protected override void Trad()
            {
                base.Trad();

                Form.flangeCutNode.Text = Traduction.TradWord(Form.flangeCutNode.Text);
                Form.bendingNode.Text = Traduction.TradWord(Form.bendingNode.Text);
                Form.chamferNode.Text = Traduction.TradWord(Form.chamferNode.Text);
                Form.leadCutNode.Text = Traduction.TradWord(Form.leadCutNode.Text);
                Form.doubleCutNode.Text = Traduction.TradWord(Form.doubleCutNode.Text);
                Form.webCutNode.Text = Traduction.TradWord(Form.webCutNode.Text);
                Form.cutNode.Text = Traduction.TradWord(Form.cutNode.Text);
                Form.macroNode.Text = Traduction.TradWord(Form.macroNode.Text);
                // The translated label gets the translated unit in parentheses, so a label "L"
                // becomes "T(L) (T(degrés))", where T is TradWord.
                Form.minWebCutAngleNode.Text = $"{Traduction.TradWord(Form.minWebCutAngleNode.Text)} ({Traduction.TradWord("degrés")})";
                Form.minFlangeCutAngleNode.Text = $"{Traduction.TradWord(Form.minFlangeCutAngleNode.Text)} ({Traduction.TradWord("degrés")})";
                ((Form)Form).Text = Traduction.TradWord(((Form)Form).Text);
            }

            protected override void HandleEvents()
            {
                base.HandleEvents();
                
                // Every handler attached here is detached in UnhandleEvents, in reverse order.
                Form.btnOk.Click += onBtnOkClick;
                Form.btnCancel.Click += onBtnCancelClick;
                ((Form)Form).KeyDown += OnKeyDown;
                Form.tvData.AfterCheck += OnNodeAfterCheck;
            }

            protected override void UnhandleEvents()
            {
                base.UnhandleEvents();

                Form.tvData.AfterCheck -= OnNodeAfterCheck;
                ((Form)Form).KeyDown -= OnKeyDown;
                Form.btnCancel.Click -= onBtnCancelClick;
                Form.btnOk.Click -= onBtnOkClick;
            }
            #endregion

            #region Private
            private void onBtnOkClick(object sender, EventArgs e)
            {
                // Escape reaches buttons through RaiseClick, so each click handler checks Enabled
                // before acting.
                if (Form.btnOk.Enabled)
                {
                    // Validation runs on freshly built options. If it fails, DialogResult stays
                    // unset and the dialog stays open.
                    if (ConversionOptions.Validate())
                    {
                        ((Form)Form).DialogResult = DialogResult.OK;
                    }
                }
            }

            private void onBtnCancelClick(object sender, EventArgs e)
            {
                if (Form.btnCancel.Enabled)
                {
                    ((Form)Form).DialogResult = DialogResult.Cancel;
                }
            }

            private void OnKeyDown(object sender, KeyEventArgs e)
            {
                // Escape goes through the cancel button's click, so that button's Enabled guard
                // applies to the key as well.
                if (e.KeyData == Keys.Escape)
                    Form.btnCancel.RaiseClick();
            }


            private void OnNodeAfterCheck(object sender, AdvTreeCellEventArgs e)
            {
                // The double-cut node counts for both angle boxes, so one check change on it
                // refreshes both.
                if (e.Cell.Parent == Form.webCutNode || e.Cell.Parent == Form.doubleCutNode)
                {
                    UpdateEditable_Web_WebAngle();
                }

                if (e.Cell.Parent == Form.flangeCutNode || e.Cell.Parent == Form.doubleCutNode)
                {
                    UpdateEditable_Flange_FlangeAngle();
                }

                // Events flagged as coming from code are skipped, so checks that this handler sets
                // on the children do not run this branch again.
                if (e.Cell.Parent == Form.macroNode && e.Action != eTreeAction.Code)
                {
                    if (Form.macroNode.CheckState == CheckState.Checked)
                    {
                        //Get parts macro
                        if (Form.macroNode.Nodes.Count == 0)
                        {
                            // Macro names are fetched only while the node has no children. Later
                            // checks reuse the existing nodes until Load clears them.
                            Form.tvData.BeginUpdate();
                            Form.macroNode.Nodes.Clear();
                            DataTable dt = null;
                            // Without part ids no query runs, dt stays null, no child nodes are
                            // added and Tag is not set.
                            if (partIdList == null)
                            {
                                dt = null;
                            }                            
                            else
                            {
                                dt = PartMacro_Factory.GetMacroNamesForParts(partIdList);
                                Form.macroNode.Tag = dt;
                            }

                            if (dt != null)
                            {
                                foreach (System.Data.DataRow dr in dt.Rows)
                                {
                                    // "Param1" gives both the key and the label text, and "Įcount"
                                    // gives the number shown. For example, data "A" with count 3
                                    // gives the label "[A : 3]".
                                    string data = dr["Param1"].ToString();
                                    int count = dr["Įcount"].ToInt32();

                                    // New children start checked, to match the checked parent that
                                    // triggered the fetch.
                                    var node = new Node
                                        {
                                            Checked = true,
                                            CheckBoxVisible = true,
                                            Tag = dr,
                                            Text = $@"[{data} : {count}]",
                                            DataKeyString = data
                                        };
                                    
                                    Form.macroNode.Nodes.Add(node);
                                }

                                // expand node
                                Form.macroNode.Expand();
                            }

                            Form.tvData.EndUpdate();
                        }
                        
                        // Checking the parent checks every unchecked child. Three-state is turned
                        // off first, so each child lands on plain checked.
                        foreach (Node node in Form.macroNode.Nodes)
                        {
                            if (!node.Checked)
                            {
                                node.CheckBoxThreeState = false;
                                node.Checked = true;
                            }
                        }
                    }
                    else if (Form.macroNode.CheckState == CheckState.Unchecked)
                    {
                        // Unchecking the parent unchecks every checked child in the same way.
                        foreach (Node node in Form.macroNode.Nodes)
                        {
                            if (node.Checked)
                            {
                                node.CheckBoxThreeState = false;
                                node.Checked = false;
                            }
                        }
                    }
                }

                // A child macro node changed, so the parent's state is worked out again from all
                // of its children.
                if (e.Cell.Parent.Parent == Form.macroNode)
                {
                    if (e.Action != eTreeAction.Code && Form.macroNode.Nodes.Count > 0)
                    {
                        // The first child's state is the reference. For children checked, checked,
                        // unchecked, the third differs, the parent becomes Indeterminate and b is
                        // cleared. If all three are unchecked, b stays false and the parent
                        // becomes Unchecked.
                        bool? b = Form.macroNode.Nodes[0].Checked;

                        foreach (Node dr in Form.macroNode.Nodes)
                        {
                            if (b != dr.Checked)
                            {
                                if (Form.macroNode.CheckState != CheckState.Indeterminate)
                                {
                                    Form.macroNode.CheckState = CheckState.Indeterminate;
                                }
                                b = null;
                                break;
                            }
                        }

                        if (b != null)
                        {
                            if (b == true)
                            {
                                Form.macroNode.CheckState = CheckState.Checked;                               
                            }
                            else
                            {
                                Form.macroNode.CheckState = CheckState.Unchecked;
                            }
                        }
                    }
                }
            }

            private void UpdateEditable_Web_WebAngle()
            {
                // Either web cuts or double cuts enable the minimum web angle. With both
                // unchecked, the box is disabled but keeps its value.
                Form.tbxMinWebCutAngle.Enabled = Form.webCutNode.Checked || Form.doubleCutNode.Checked;
            }

            private void UpdateEditable_Flange_FlangeAngle()
            {
                // Either flange cuts or double cuts enable the minimum flange angle in the same
                // way.
                Form.tbxMinFlangeCutAngle.Enabled = Form.flangeCutNode.Checked || Form.doubleCutNode.Checked;
            }

            #endregion
            #endregion
        }
    }
}
