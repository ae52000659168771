/*
 * Drives a licensing wizard through several routes. The entered EID is turned into a Guid to fetch
 * entitlement details, which fill a tree where each feature's quantity is chosen and then claimed
 * and activated. On the route for LDKHelper enforcement, a fingerprint file is saved and a chosen
 * license file is read and installed. Revocation pages are also handled. The handlers share the
 * wizard's context object: EntitlementsDetails must be filled by getClaimables_Retrieve before
 * featuresPage_PageChange builds the tree, and the Qty values bound there are what the claim step
 * later works on. Page moves go through WizardEnhancements.GotoPage with the page's event
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using System.Windows.Forms;

using ValvoNia;

using DevComponents.Editors;
using ValvoNia.Base;
using DevComponents.DotNetBar;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.AdvTree;

using VelviLor.Enforcers;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : DevComponents.DotNetBar.OfficeForm
    {


        #region [--- Code ---]
        /// <summary>
        /// Both controls are hidden and activationErrorLabel is given invalidLicenseStringLabel's position and width at three times its
        /// height, so either one takes the same place when shown.
        /// </summary>
        private void UpdateOfflineCode(bool refresh = false)
        {
            this.invalidLicenseStringLabel.Visible = false;
            this.activationErrorLabel.Visible = false;
            this.activationErrorLabel.Top = this.invalidLicenseStringLabel.Top;
            this.activationErrorLabel.Width = this.invalidLicenseStringLabel.Width;
            this.activationErrorLabel.Height = this.invalidLicenseStringLabel.Height * 3;
            if (refresh)
            {
                // Only when refresh is true is emsPage repainted, so callers that hide the
                // controls during a page change can skip the extra redraw.
                emsPage.Refresh();
            }
        }
        private void SelectLicenseText()
        {
            // Focus comes first so that SelectAll acts on the active box and the next keystroke
            // replaces the whole text.
            tbOfflineLicString.Focus();
            tbOfflineLicString.SelectAll();
        }
        private void licPageStart_PageFinish(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            // Hides any EID error message left over from an earlier attempt, without repainting
            // emsPage.
            UpdateUserInterface(false);
        }
        private void priorLicensePage_PageChanged(object sender, DevComponents.DotNetBar.WizardPageChangeEventArgs e)
        {
            SelectEID();
        }
        private void startPage_Commit(object sender, CancelEventArgs e)
        {            
            WizardEnhancements.GotoPage(wizard, startPage, e);
        }
        private void getClaimables_Retrieve(object sender, CancelEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Earlier error messages are hidden and emsPage is repainted before the lookup, so a
            // message stays on screen only if this attempt fails.
            UpdateUserInterface(true);
           
            try
            {
                // new Guid throws on text that is not a valid Guid; the catch below then shows
                // labelX4 and keeps the wizard on this page.
                this.context.EID = new Guid(tbEID.Text);

                this.context.RetrieveEntitlementsDetailsForEID();

                // A null EntitlementsDetails and an empty list are told apart: null shows labelX6,
                // an empty list shows labelX5; both reset the cursor, refocus the EID box and
                // cancel the page change.
                if (this.context.EntitlementsDetails == null)
                {
                    SelectEID();
                    this.labelX6.Visible = true;
                    Cursor = Cursors.Arrow;
                    e.Cancel = true;
                    return;
                }

                if (this.context.EntitlementsDetails.Count <= 0)
                {
                    SelectEID();
                    this.labelX5.Visible = true;
                    Cursor = Cursors.Arrow;
                    e.Cancel = true;
                    return;
                }

                // Only the first entry decides how the grid is filled; p?.IsLDK != true is true
                // when p is null or IsLDK is false, so only a first entry with IsLDK true uses the
                // category view.
                ProductInEntt4View p = this.context.EntitlementsDetails.FirstOrDefault();
                if (p?.IsLDK != true)
                {
                    FillFeatureGrid();
                }
                else
                {
                    FillFeatureGridWithCategories();
                }

                // ActivateByLicenseFile receives the same event arguments; only when it returns
                // true does the wizard jump to wizardPage1.
                if (ActivateByLicenseFile(e))
                    WizardEnhancements.GotoPage(wizard, wizardPage1, e);
            }
            catch (Exception)
            {
                SelectEID();
                Cursor = Cursors.Arrow;
                e.Cancel = true;
                this.labelX4.Visible = true;
            }
        }

        /// <summary>
        /// labelX6 and labelX5 are moved to labelX4's position so whichever message is shown sits in the same
        /// place; all three are hidden first.
        /// </summary>
        private void UpdateUserInterface(bool refresh = false)
        {
            this.labelX4.Visible = false;
            this.labelX6.Visible = false;
            // Setting Top here, rather than once, keeps both labels aligned with labelX4 even if
            // labelX4 has been moved since the last call.
            this.labelX6.Top = this.labelX4.Top;
            this.labelX5.Visible = false;
            this.labelX5.Top = this.labelX4.Top;
            if (refresh)
            {
                emsPage.Refresh();
            }
        }

        private void SelectEID()
        {
            tbEID.Focus();
            tbEID.SelectAll();
        }

        private void featuresPage_PageChange(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
        {
            int index = 0;
            // The tree is rebuilt from scratch on each visit, so the rows always match the current
            // EntitlementsDetails.
            advTree1.Nodes.Clear();
            // a time limited licence shows the expiry date instead of the balance
            if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.TimeLimited)
            {
                // The header of the fourth column is renamed only when the tree has exactly four
                // columns, so a tree laid out differently is left untouched.
                if (advTree1.Columns.Count == 4)
                {
                    advTree1.Columns[3].Text = Language.get_lz(EID.fnc_5);
                }
            }
            foreach (ProductInEntt4View s in this.context.EntitlementsDetails)
            {
                Node node = new Node(s.ProductName);
                // in this Ldk panel we always deactivate if there's no qty; we don't offer the choices at all.
                if (s.RemainingQtyInt <= 0)
                {
                    node.Enabled = false;
                    node.Selectable = false;
                }
                node.DragDropEnabled = false;
                // DataKey keeps the entitlement object on the node, so later code can get from a
                // tree row back to its entry.
                node.DataKey = s;
                node.Cells.Add(new Cell(s.TotalQty) { Enabled = node.Enabled, StyleNormal = elementStyle9 });
                node.Cells.Add(new Cell(s.RemainingQty) { Enabled = node.Enabled, StyleNormal = elementStyle9 });

                if (this.context.EnforcementHelper.GetEnforcementType() == EnforcementType.TimeLimited)
                {
                    // ToShortDateString is reached only when ExpiryDate has a value; a null date
                    // gives a cell with null text.
                    node.Cells.Add(new Cell(s.ExpiryDate?.ToShortDateString()) { Enabled = node.Enabled, StyleNormal = elementStyle9 });
                }
                else
                {
                    Cell allowanceCell = null;

                    if (node.Enabled)
                    {
                        IntegerInput integerInputN = new IntegerInput();
                        integerInputN.MinValue = 0;
                        // The input is limited to 0 through the remaining quantity, and its Text
                        // is bound to the entry's Qty, so the number typed here is written back to
                        // the entitlement object.
                        integerInputN.MaxValue = s.RemainingQtyInt;
                        integerInputN.ShowUpDown = true;

                        integerInputN.BackgroundStyle.CornerType = eCornerType.Square;
                        integerInputN.BackgroundStyle.Class = "";
                        integerInputN.ButtonCustom.Visible = true;
                        integerInputN.ButtonCustom.Symbol = "";
                        integerInputN.ButtonCustomClick += this.Customize_BalanceClicked;
                        integerInputN.DataBindings.Add(new Binding("Text", s, "Qty"));

                        if (this.context.TelsazoFeatures.Contains(s.FeatureID) || this.context.TtsFeatures.Contains(s.FeatureID))
                        {
                            // For features in TelsazoFeatures or TtsFeatures, one up/down step
                            // equals the whole remaining quantity; with 5 remaining the value
                            // moves 0 to 5 and back, never to values in between.
                            integerInputN.Increment = s.RemainingQtyInt;
                            integerInputN.ValueChanged += this.IntegerInput_CheckQtyChanged;
                        }

                        allowanceCell = new Cell()
                        {
                            Enabled = node.Enabled,
                            HostedControl = integerInputN,
                            StyleNormal = elementStyle9
                        };                        
                        
                        node.Cells.Add(allowanceCell);
                    }
                    else
                    {
                        // Disabled rows still get a fourth cell, holding a hidden, disabled input,
                        // so every non-time-limited row has the same number of cells.
                        allowanceCell = new Cell()
                        {
                            Enabled = false,
                            HostedControl = new IntegerInput() { Visible = false, Enabled = false }

                        };
                        node.Cells.Add(allowanceCell);
                    }
                }

                // add the feature to the tree control, inside its category;
                // the context feature stays outside of any category
                if (s.FeatureID == Features.Context.ID)
                    advTree1.Nodes.Add(node);                    
                else
                {
                    // Category nodes are found by the Name given to them below; feature nodes only
                    // get text, so a match is always a category node.
                    Node[] catNodes = advTree1.Nodes.Find(s.ProductCategory, false);
                    if (catNodes.Length > 0)
                    {
                        catNodes[0].Nodes.Add(node);

                        // Cells[1].Tag holds the count of features in the category as an int; the
                        // cast depends on every category node being created with Tag = 1, as done
                        // below. Adding a third feature reads 2 and stores and displays 3.
                        index = (int)catNodes[0].Cells[1].Tag;
                        catNodes[0].Cells[1].Tag = index = index + 1;
                        catNodes[0].Cells[1].Text = String.Format(Language.get_lz(EID.nlc_1), index);
                        catNodes[0].Cells[1].StyleNormal = elementStyle9;

                        // The feature now sits in an existing category, so the rest of the loop,
                        // which creates a new category, is skipped.
                        continue;
                    }

                    Node newCatNode = new Node();
                    newCatNode.Name = s.ProductCategory;
                    // The category's display text is the description from
                    // Features.GetCategoryDescription between the strings for EID.fnc_1 and
                    // EID.fnc_2.
                    newCatNode.Text = Language.get_lz(EID.fnc_1) + Features.GetCategoryDescription(s.ProductCategory) + Language.get_lz(EID.fnc_2);
                    // A new category starts with Tag = 1 because the feature that caused it is
                    // added straight away.
                    newCatNode.Cells.Add(new DevComponents.AdvTree.Cell() { Tag = 1, Text = String.Format(Language.get_lz(EID.nlc_1), 1), StyleNormal = elementStyle9 });
                    newCatNode.Cells[1].StyleNormal = elementStyle9;
                    advTree1.Nodes.Add(newCatNode);
                    // Category rows cannot be selected; only feature rows can.
                    newCatNode.Selectable = false;
                    newCatNode.Nodes.Add(node);
                }                    
            }

            // Sizing the first column and expanding every node happen after the loop, so the width
            // fits the text of all rows.
            advTree1.Columns[0].AutoSize();
            advTree1.ExpandAll();
        }

        
        private void getFeatureLicenses_PageCommit(object sender, CancelEventArgs e)
        {
            #region PageCommit
            Cursor = Cursors.WaitCursor;

            // If the user cannot claim, the wizard moves straight on to licensesPage without any
            // claim or activation.
            if (this.context.UserCanClaim())
            {

                // When claiming is not allowed, a message is shown and the page change is
                // cancelled, so the user stays on the feature page.
                if (!this.context.IsClaimAllowed())
                {
                    MessageBox.Show(Language.get_lz(EID.se004d6242b9ee4514b77754cf31cc951), Language.get_lz(EID.sae1611384d03415c89b1d50368a06d17), MessageBoxButtons.OK);
                    e.Cancel = true;
                    Cursor = Cursors.Arrow;
                }
                else
                {
                    if (this.context.UserActuallyClaimsSomething())
                    {
                        try
                        {
                            // A false result from Claim is turned into an exception, so the outer
                            // catch shows its message with the same caption as any other claim
                            // error.
                            if (this.context.Claim())
                            {
                                try
                                {
                                    // Activation failures have their own catch, with a different
                                    // caption, and return at once, so the move to licensesPage
                                    // below happens only after both claim and activation succeed.
                                    this.context.ActivateLicense(activationStatusHandler);
                                }
                                catch (Exception exActivate)
                                {
                                    MessageBox.Show(exActivate.Message, Language.get_lz(EID.s34e38467b47749e7896bb46e2f88dbbb), MessageBoxButtons.OK);
                                    e.Cancel = true;
                                    return;
                                }
                                WizardEnhancements.GotoPage(wizard, licensesPage, e);

                            }
                            else
                            {
                                throw new Exception(Language.get_lz(EID.s0bff427cf9104a00a22fdfd792449ffc));

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Language.get_lz(EID.s542b5a5535b9431c87781650956b6f10), MessageBoxButtons.OK);
                            e.Cancel = true;
                            Cursor = Cursors.Arrow;
                        }
                    }
                    else
                    {
                        // When no quantity is claimed, the user must confirm with Yes before
                        // moving on; No cancels the change and keeps the page open.
                        DialogResult confirmResult = MessageBox.Show(Language.get_lz(EID.s2e35445b408a4e95a48f6e9785f76de8) + Environment.NewLine + Language.get_lz(EID.s4b82c882c60b4b97946793f579c9903e), Language.get_lz(EID.s542b5a5535b9431c87781650956b6f10), MessageBoxButtons.YesNo);
                        if (confirmResult == DialogResult.No)
                        {
                            e.Cancel = true;
                            Cursor = Cursors.Arrow;
                        }
                        else
                        {
                            WizardEnhancements.GotoPage(wizard, licensesPage, e);
                        }
                    }
                }
            }
            else
            {
                WizardEnhancements.GotoPage(wizard, licensesPage, e);
            }
            #endregion //PageCommit
        }

        private void priorResultsPage_BackButtonClick(object sender, CancelEventArgs e)
        {
            // Going back from the results page always lands on emsPage, the EID entry page.
            WizardEnhancements.GotoPage(wizard, emsPage, e);
        }


        #endregion [--- Code ---]

        private void enforcementPage_PageChange(object sender, WizardCancelPageChangeEventArgs e)
        {
            labelX19.Visible = false;

            // labelX21 is shown whenever the context reports that claiming is not allowed;
            // labelX19 is hidden until a commit attempt fails.
            labelX21.Visible = !this.context.IsClaimAllowed();
        }

        private void enforcementPage_PageCommit(object sender, CancelEventArgs e)
        {
            // The file install is possible only with an LDKHelper; with any other enforcement
            // helper the method skips straight to cancelling.
            LDKHelper helper = this.context.EnforcementHelper as LDKHelper;
            if (helper != null)
            {

                string filename = tbxSelectedV2C.Text;
                if (!String.IsNullOrWhiteSpace(filename))
                {

                    try
                    {
                        // The whole file is read as text; an empty or whitespace-only file is not
                        // passed to the helper.
                        string v2cFile = System.IO.File.ReadAllText(filename);

                        if (!String.IsNullOrWhiteSpace(v2cFile))
                        {
                            // The content is passed as a list of one license string together with
                            // activationStatusHandler; only a true result moves the wizard to
                            // licensesPage.
                            if (helper.InstallLicenses(new List<string>() { v2cFile}, this.activationStatusHandler, true))
                            {
                                WizardEnhancements.GotoPage(wizard, licensesPage, e);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Read and install errors are shown but not rethrown, so execution
                        // continues to the lines after this block.
                        System.Windows.Forms.MessageBox.Show(ex.Message, Language.get_lz(EID.s7bcff2ee440e4f3c810ab4abb2e32b93), MessageBoxButtons.OK);

                    }
                }            
            }

            // These lines run on every path, including after GotoPage, so this handler always sets
            // e.Cancel to true and shows labelX19.
            e.Cancel = true;
            labelX19.Visible = true;
        }

        private void uploadV2CPage_PageFinish(object sender, CancelEventArgs e)
        {
            WizardEnhancements.GotoPage(wizard, startPage, e);
        }

        private void buttonExportC2VFile_Click(object sender, EventArgs e)
        {
            LDKHelper helper = this.context.EnforcementHelper as LDKHelper;
            if (helper != null)
            {                
                try
                {
                    // The fingerprint is fetched before the dialog opens, so an error from the
                    // helper is reported before any file is chosen.
                    string content = helper.GetFingerprintC2VFile();

                    string origin = helper.GetLocalServerName();
                    // The suggested file name is the local server name followed by the string for
                    // EID.sc918cd3df9604c15abdc5ffb534fbfff.
                    saveFileDialog2.FileName = origin + Language.get_lz(EID.sc918cd3df9604c15abdc5ffb534fbfff);
                    if (saveFileDialog2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The file is written only when the user confirms the dialog; Cancel
                        // writes nothing.
                        File.WriteAllText(saveFileDialog2.FileName, content);
                    }
                }
                catch (Exception exSave)
                {
                    System.Windows.Forms.MessageBox.Show(exSave.Message, Language.get_lz(EID.se3bcd3dbf92f43e0b37671eba8f4b691), MessageBoxButtons.OK);
                }
            }
        }

        private void buttonBrowseForV2C_Click(object sender, EventArgs e)
        {
            LDKHelper helper = this.context.EnforcementHelper as LDKHelper;
            if (helper != null)
            {

                try
                {
                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only the path is stored here; the file is read later, when
                        // enforcementPage is committed.
                        tbxSelectedV2C.Text = openFileDialog1.FileName; //set the filename to the dialog
                    }
                }
                catch (Exception exBrowse)
                {
                    System.Windows.Forms.MessageBox.Show(exBrowse.Message, Language.get_lz(EID.s09d83d4d88b64afa850a60d33851c69b), MessageBoxButtons.OK);

                }
            }
        }

        private void enforcementPage_BackButtonClick(object sender, CancelEventArgs e)
        {
            WizardEnhancements.GotoPage(wizard, startPage, e);

        }

        private void revocationPage_PageChange(object sender, WizardCancelPageChangeEventArgs e)
        {
            PopulateLicenseRevocationTree();

            // labelX13 is shown only when the context reports a revocation request file that is
            // not empty, and Next is enabled on each visit to the page.
            labelX13.Visible = !this.context.RevocationRequestFileEmpty;
            revokePage.NextButtonEnabled = eWizardButtonState.True;
        }

        private void buttonSaveRevocationRequest_Click(object sender, EventArgs e)
        {
            RevokeLicenses();
            // After saving, Next is set to True when the request file is empty and left to Auto
            // otherwise.
            revokePage.NextButtonEnabled = this.context.RevocationRequestFileEmpty ? eWizardButtonState.True : eWizardButtonState.Auto;
        }
    }
}
