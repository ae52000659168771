/*
 * Lists the licenses that can be revoked in advTree3, builds the revocation request from the rows
 * the user ticks, and handles the wizard's cancel button. PopulateLicenseRevocationTree turns each
 * license in context.RevocableLicenses into a row. Valid licenses get a checkbox bound to the
 * license object, so ticking a row changes that license directly. RevokeLicenses then reads those
 * licenses back and saves the request file.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using VelviLor;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : OfficeForm
    {
        #region Private Methods

        void PopulateLicenseRevocationTree()
        {
            // Clearing first lets this run again without duplicate rows, and the reset comes
            // before RevocableLicenses is read.
            advTree3.Nodes.Clear();

            context.ResetRevocableLicenses();

            // A null list and an empty list get different placeholder rows; either way the tree
            // and buttonX3 stay disabled so nothing can be ticked.
            if (context.RevocableLicenses == null)
            {
                advTree3.Nodes.Add(new Node(s.lz(8761)) { Style = elementStyle4, DragDropEnabled = false });
                advTree3.Nodes.Add(new Node(s.lz(8723)) { Style = elementStyle4, DragDropEnabled = false });
                advTree3.Enabled = false;
                buttonX3.Enabled = false;
                return;
            }
            else if (context.RevocableLicenses.Count <= 0)
            {
                advTree3.Nodes.Add(new Node(s.lz(8701)) { Style = elementStyle4, DragDropEnabled = false });
                advTree3.Enabled = false;
                buttonX3.Enabled = false;
                return;
            }

            foreach (var l in context.RevocableLicenses)
            {
                var n = new Node(l.FeatureDesc);
                // Only Valid licenses give enabled rows, and only those rows get a working
                // checkbox below.
                n.Enabled = l.Status == LicenseStatus.Valid;
                // Void licenses keep the default style; other non-valid ones get the italicStrikeoutStyle style so
                // they stand out while staying unselectable.
                if (!n.Enabled && l.Status != LicenseStatus.Void)
                    n.Style = italicStrikeoutStyle;
                // DataKey keeps the license object on its row, so the row can be traced back to
                // its license.
                n.DataKey = l;
                n.DragDropEnabled = false;
                n.Cells.Add(new Cell(l.NumSeats.ToString()) { Enabled = n.Enabled, StyleNormal = elementStyle10, StyleDisabled = elementStyle11 });

                if (n.Enabled)
                {
                    var cb = new CheckBoxX();
                    cb.CheckValueChecked = true;
                    cb.CheckValueUnchecked = false;
                    // The binding ties the checkbox to license l, so its checked state is stored
                    // on the license and not only in the tree.
                    cb.DataBindings.Add(new Binding(s.lz(8665), l, s.lz(8660)));
                    var cl = new Cell() { Enabled = n.Enabled, HostedControl = cb, StyleNormal = elementStyle5 };
                    n.Cells.Add(cl);
                }
                else
                {
                    // A hidden, disabled checkbox still fills this column, so disabled rows keep
                    // the same cell order as enabled ones.
                    var c = new Cell() { Enabled = false, StyleNormal = elementStyle5, HostedControl = new CheckBoxX() { Visible = false, Enabled = false } };
                    n.Cells.Add(c);
                }

                // Only licenses with a DeathDate get this extra cell, so row lengths can differ.
                if (l.DeathDate.HasValue)
                    n.Cells.Add(new Cell(l.DeathDate.Value.ToString()) { Enabled = n.Enabled, StyleNormal = elementStyle10 });

                Feature f = Features.GetFeatureFromID(l.FeatureName);
                // Context licenses go at the top level, each inserted at index 0; with two of
                // them, the later one ends up above the earlier one.
                if (f == Features.Context)
                    advTree3.Nodes.Insert(0, n);
                else
                {
                    // Category headers are found by node Name, which is set to the category when
                    // the header is created.
                    var groups = advTree3.Nodes.Find(f.Category, false);
                    if (groups.Length > 0)
                    {
                        groups[0].Nodes.Add(n);

                        // Cells[1].Tag holds the header's child count as a boxed int. A header
                        // starts at 1, so the second license in that category makes it 2, and the
                        // text is rebuilt from the new count.
                        int tmp = (int)groups[0].Cells[1].Tag;
                        groups[0].Cells[1].Tag = ++tmp;
                        groups[0].Cells[1].Text = string.Format(s.lz(8644), tmp);
                        groups[0].Cells[1].StyleNormal = elementStyle10;
                    }
                    else
                    {
                        var node = new Node();
                        node.Text = s.lz(8620) + Features.GetCategoryDescription(f.Category) + s.lz(8615);
                        node.Name = f.Category;
                        node.Cells.Add(new Cell() { Tag = 1, Text = string.Format(s.lz(8644), 1), StyleNormal = elementStyle10 });
                        advTree3.Nodes.Add(node);
                        node.Nodes.Add(n);

                        // Headers only group rows and cannot be selected.
                        node.Selectable = false;
                        node.Cells[1].StyleNormal = elementStyle10;
                    }
                }
            }

            // The column is sized after all rows exist, so it fits the widest text.
            advTree3.Columns[0].AutoSize();
            advTree3.ExpandAll();
            buttonX3.Enabled = true;
        }

        private void RevokeLicenses()
        {
            // Entries with proof or Revoked status are kept; other entries are dropped and rebuilt
            // below. This way a second run does not add the same pending entry twice.
            var tmp = context.RevocationRequestFile.Entries.Where(cl =>
            !string.IsNullOrWhiteSpace(cl.Proof) ||
            cl.Status == LicenseStatus.Revoked).ToList();

            context.RevocationRequestFile.Entries.Clear();

            context.RevocationRequestFile.Entries.AddRange(tmp);

            // AlterRevocableLicenses runs before NumSeats2Revoke is read, and only licenses with a
            // positive seat count become new entries.
            context.AlterRevocableLicenses();

            foreach (var rl in context.RevocableLicenses)
                if (rl.NumSeats2Revoke > 0)
                    context.RevocationRequestFile.Entries.Add(new CommonLicense(rl));

            context.RevocationRequestFile.Save();
        }

        private void wizard1_CancelButtonClick(object sender, WizardCancelPageChangeEventArgs e)
        {
            // With no request saved, cancelling jumps to page startPage; otherwise it only clears the
            // log.
            if (context.RevocationRequestFileEmpty)
                WizardEnhancements.GotoPage(wizard, startPage, new CancelEventArgs(e.Cancel));
            else
                tbLog.Clear();
        }
        #endregion
    }
}
