/*
 * Lists the installed licences as a tree grouped by feature category and handles the wizard's
 * remove, re-enable, fetch-updates, refresh and clean-expired actions. RefreshLicences is the hub:
 * each action that changes licence state ends by calling it, so the tree, the context's customer
 * name and the button visibility always come from a fresh query. Licence nodes carry their
 * LicenseInfo in DataKey, and the context menu and removal read it back from the selected node.
 * Removed activations are written to the context's activation backup file, and the re-enable
 * dialog is filled from that file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using VelviLor.Enforcers;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : OfficeForm
    {
        private void SetStatusText(LabelX label, string text)
        {
            // Application.DoEvents processes pending window messages so the new label text is
            // painted before the caller's long-running work continues on the UI thread.
            label.Text = text;
            Application.DoEvents();
        }

        private void OnWizardPageChanging(object sender, WizardCancelPageChangeEventArgs e)
        {
            // The tree is rebuilt every time the wizard changes page, so each page shows the
            // current licence state.
            RefreshLicences();
        }

        private void OnCancelButtonClick(object sender, CancelEventArgs e)
        {
            Close();
        }

        private void OnLicenceMenuOpening(object sender, CancelEventArgs e)
        {
            // The menu opens only under RMS enforcement and only when the selected node holds a
            // LicenseInfo. For the Context feature it also needs more than one licence, so the
            // last Context licence cannot be offered for removal. Every other case cancels the
            // menu.
            if (context.EnforcementHelper.GetEnforcementType() == EnforcementType.RMS)
            {
                var licence = advTree2.SelectedNode.DataKey as VelviLor.Enforcers.Model.LicenseInfo;
                if (licence != null)
                {
                    if (licence.FeatureInfo.featureName != Features.Context.ID)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        if (licence.FeatureInfo.LicenseInfoList.Count > 1)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }

                    return;
                }

                e.Cancel = true;

                return;
            }

            e.Cancel = true;
        }

        private void OnRemoveLicenceClick(object sender, EventArgs e)
        {
            // Nodes whose DataKey is not a LicenseInfo, such as category or multi-licence feature
            // nodes, make the cast yield null and the click does nothing.
            var licence = advTree2.SelectedNode.DataKey as VelviLor.Enforcers.Model.LicenseInfo;
            if (licence == null)
            {
                return;
            }

            // This repeats the context-menu rule, so removal cannot take away the only Context
            // licence even when the handler is reached another way.
            if (licence.FeatureInfo.featureName == Features.Context.ID && licence.FeatureInfo.LicenseInfoList.Count <= 1)
            {
                return;
            }

            try
            {
                // The licence is removed first, and the backup entry is built from the activation
                // string this call returns. If it throws, the catch reports the error and nothing
                // is written to the backup.
                string activation = context.EnforcementHelper.RemoveLicence(licence);
                string seats;
                string details;
                if (!licence.FeatureInfo.Feature.Unlimited)
                {
                    seats = licence.SeatCount.ToString();
                }
                else
                {
                    // Unlimited features store "-1" as their seat count in the backup.
                    seats = "-1";
                }

                if (licence.FeatureInfo.featureName == Features.Context.ID)
                {
                    // For the Context feature the seat value is overwritten: a debug licence gives
                    // "1", anything else gives an empty string.
                    seats = licence.IsDebug ? "1" : "";
                }

                DateTime? expiry = licence.Expiry;
                string text;
                if (!expiry.HasValue)
                {
                    text = null;
                }
                else
                {
                    text = expiry.GetValueOrDefault().ToShortDateString();
                }

                // Details fall back from the expiry date to the customer name, then to an empty
                // string. A licence without an expiry but with customer "Acme" stores "Acme".
                if (text == null)
                {
                    text = licence.CustomerName;
                    if (text == null)
                    {
                        text = "";
                    }
                }

                details = text;
                BackupRemovedActivations(licence.FeatureInfo.featureName, new List<Tuple<string, string, string>>() { new Tuple<string, string, string>(activation, seats, details) });
                RefreshLicences();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Remove Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnReEnableClick(object sender, EventArgs e)
        {
            var list = new LicenseReEnableList();
            var serialColumn = new DevComponents.AdvTree.ColumnHeader("Serial Number");
            var seatsColumn = new DevComponents.AdvTree.ColumnHeader("Seats");
            var expiryColumn = new DevComponents.AdvTree.ColumnHeader("Expiry Date");
            // Each column has no fixed width, and the relative widths 50, 18 and 32 add up to 100,
            // so the three columns share the list's full width.
            serialColumn.Width.Absolute = 0;
            serialColumn.Width.Relative = 50;
            serialColumn.Editable = false;
            seatsColumn.Width.Absolute = 0;
            seatsColumn.Width.Relative = 18;
            seatsColumn.Editable = false;
            expiryColumn.Width.Absolute = 0;
            expiryColumn.Width.Relative = 32;
            expiryColumn.Editable = false;
            list.atvLicReEnable.Columns.Add(serialColumn);
            list.atvLicReEnable.Columns.Add(seatsColumn);
            list.atvLicReEnable.Columns.Add(expiryColumn);

            // Each backup entry becomes a top-level node, with one checkable, two-state child per
            // stored activation. Each child keeps its ActivationInstance in DataKey.
            foreach (ActivationBackupFileEntry entry in context.ActivationBackupFile.Entries)
            {
                var featureNode = new Node(entry.FeatureDesc);
                foreach (ActivationInstance activation in entry.Activations)
                {
                    var activationNode = new Node(activation.Activation);
                    activationNode.Cells.Add(new Cell(activation.Seats));
                    activationNode.Cells.Add(new Cell(activation.Expiry));
                    activationNode.CheckBoxVisible = true;
                    activationNode.CheckBoxThreeState = false;
                    activationNode.DataKey = activation;
                    featureNode.Nodes.Add(activationNode);
                }

                list.atvLicReEnable.Nodes.Add(featureNode);
            }

            list.atvLicReEnable.ExpandAll();
            // Cancelling the dialog leaves the backup and the licences untouched.
            if (list.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            try
            {
                context.ReEnableLicenseFromBackup(activationStatusHandler);
                RefreshLicences();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Update Error", MessageBoxButtons.OK);
            }
        }

        private void OnFetchUpdatesClick(object sender, EventArgs e)
        {
            var licenseEnforcer = context.EnforcementHelper as LDKHelper;
            // Fetching updates applies only when the helper is an LDKHelper. The tree is rebuilt
            // only when PerformFetchUpdates returns false.
            if (licenseEnforcer != null && !licenseEnforcer.PerformFetchUpdates(revokeStatusHandler))
            {
                RefreshLicences();
            }
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            RefreshLicences();
        }

        private void OnCleanExpiredClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // The tree is emptied before cleaning starts, so no node keeps pointing at a licence
            // that CleanExpired may remove.
            advTree2.ClearAndDisposeAllNodes();
            advTree2.Refresh();
            try
            {
                // Any exception from cleaning is swallowed. RefreshLicences still runs afterwards,
                // which rebuilds the tree and resets the wait cursor to the arrow.
                context.EnforcementHelper.CleanExpired();
            }
            catch
            {
            }

            RefreshLicences();
        }

        private void RefreshLicences()
        {
            Cursor = Cursors.WaitCursor;
            context.EnforcementHelper.SetContactServer(context.LocalRMS, -1);
            var features = context.EnforcementHelper.GetFeatureFullDetails("", "", true);
            // The customer name becomes the first non-blank name found across all licences of all
            // features, in query order, or null when none has one.
            context.CustomerName = features.SelectMany((VelviLor.Enforcers.Model.FeatureInfo f) => { return f.LicenseInfoList; })
                .Select((VelviLor.Enforcers.Model.LicenseInfo l) => { return l.CustomerName; })
                .Where((string n) => { return !string.IsNullOrWhiteSpace(n); }).FirstOrDefault();
            // Old nodes are disposed before rebuilding. Without this, each refresh would add a
            // duplicate set of nodes.
            advTree2.ClearAndDisposeAllNodes();
            foreach (VelviLor.Enforcers.Model.FeatureInfo feature in features)
            {
                var featureNode = new Node();
                featureNode.DragDropEnabled = false;
                if (feature.Feature == Features.Context)
                {
                    // The Context feature node shows its version as converted by
                    // LeapVersionToMinor99, followed by ".*".
                    featureNode.Text = string.Format("{0}.*", VersionTools.LeapVersionToMinor99(feature.featureVersion));
                    // With several Context licences, each becomes an italic child that is struck
                    // through when inactive. Its cells hold Trial or Purchased, an empty
                    // placeholder for the in-use column, and the customer name. A single Context
                    // licence gets no child node and shows only a Trial cell when it is a debug
                    // licence.
                    if (feature.LicenseInfoList.Count > 1)
                    {
                        foreach (VelviLor.Enforcers.Model.LicenseInfo licence in feature.LicenseInfoList)
                        {
                            var licenceNode = new Node() { DragDropEnabled = false, Text = licence.LicenseHash, Style = licence.IsActive ? italicStyle : italicStrikeoutStyle };
                            licenceNode.Cells.Add(new Cell(licence.IsDebug ? "Trial" : "Purchased") { StyleNormal = licence.IsActive ? rightItalicStyle : rightItalicStrikeoutStyle });
                            licenceNode.Cells.Add(new Cell(""));
                            var customerName = licence.CustomerName;
                            if (customerName == null)
                            {
                                customerName = "";
                            }

                            licenceNode.Cells.Add(new Cell(customerName) { StyleNormal = licence.IsActive ? rightItalicStyle : rightItalicStrikeoutStyle });
                            licenceNode.DataKey = licence;
                            licenceNode.ContextMenu = treeContextMenu;
                            featureNode.Nodes.Add(licenceNode);
                        }
                    }
                    else if (feature.LicenseInfoList[0].IsDebug)
                    {
                        featureNode.Cells.Add(new Cell("Trial"));
                    }
                }
                else
                {
                    // An inactive feature strikes through its own row. In multi-licence features
                    // it also strikes through every child row, even for licences that are
                    // themselves active.
                    var inactive = !feature.Feature.Active;
                    featureNode.Text = feature.Feature.Name;
                    featureNode.Style = inactive ? strikeoutStyle : featureNode.Style;

                    var seatsCell = new Cell(feature.Feature.Unlimited ? "Unlimited" : feature.SeatCount.ToString());
                    seatsCell.StyleNormal = inactive ? rightStrikeoutStyle : elementStyle8;
                    featureNode.Cells.Add(seatsCell);
                    // Unlimited features show "Unlimited" seats and "N/A" in use, because counting
                    // seats does not apply to them.
                    var inUseCell = new Cell(feature.Feature.Unlimited ? "N/A" : feature.SeatsInUse.ToString());
                    inUseCell.StyleNormal = inactive ? rightStrikeoutStyle : elementStyle8;
                    featureNode.Cells.Add(inUseCell);
                    // A feature with exactly one licence puts the licence directly on the feature
                    // row, with its DataKey and context menu, instead of adding a child node.
                    if (feature.LicenseInfoList.Count == 1)
                    {
                        if (feature.LicenseInfoList[0].Expiry.HasValue)
                        {
                            featureNode.Cells.Add(new Cell(feature.LicenseInfoList[0].Expiry.Value.ToShortDateString()));
                            // Index 3 is the expiry cell just added. The node's own text is cell
                            // 0, followed by the seats and in-use cells.
                            featureNode.Cells[3].StyleNormal = elementStyle8;
                        }

                        featureNode.DataKey = feature.LicenseInfoList[0];
                        featureNode.ContextMenu = treeContextMenu;
                    }
                    else
                    {
                        foreach (VelviLor.Enforcers.Model.LicenseInfo licence in feature.LicenseInfoList)
                        {
                            var licenceNode = new Node() { DragDropEnabled = false, Text = licence.LicenseHash };
                            bool enabled = licence.IsActive && !inactive;
                            licenceNode.Style = enabled ? italicStyle : italicStrikeoutStyle;

                            var licenceSeatsCell = new Cell(feature.Feature.Unlimited ? "Unlimited" : string.Format("Seats {0}", licence.SeatCount));
                            licenceSeatsCell.StyleNormal = enabled ? rightItalicStyle : rightItalicStrikeoutStyle;
                            licenceNode.Cells.Add(licenceSeatsCell);
                            // The empty cell keeps the expiry value aligned under its column,
                            // since licence rows have no in-use figure.
                            licenceNode.Cells.Add(new Cell(""));
                            if (licence.Expiry.HasValue)
                            {
                                var expiryCell = new Cell(licence.Expiry.Value.ToShortDateString());
                                expiryCell.StyleNormal = enabled ? rightItalicStyle : rightItalicStrikeoutStyle;
                                licenceNode.Cells.Add(expiryCell);
                            }

                            licenceNode.DataKey = licence;
                            licenceNode.ContextMenu = treeContextMenu;
                            featureNode.Nodes.Add(licenceNode);
                        }
                    }
                }

                // Features in the Context feature's category go straight to the top of the tree
                // and cannot be selected. Every other feature is filed under a node for its
                // category.
                if (feature.Feature.Category == Features.Context.Category)
                {
                    featureNode.Selectable = false;
                    advTree2.Nodes.Insert(0, featureNode);
                }
                else
                {
                    // Find matches on node Name at the top level only. It works because new
                    // category nodes get the category as their Name.
                    var categoryNodes = advTree2.Nodes.Find(feature.Feature.Category, false);
                    if (categoryNodes.Length != 0)
                    {
                        categoryNodes[0].Nodes.Add(featureNode);
                        // The group's feature count is kept as an int in the Tag of cell 1, with
                        // the label rewritten from it. When a second feature joins a group, the
                        // Tag goes from 1 to 2 and the text becomes "2 Features".
                        int featureCount = (int)categoryNodes[0].Cells[1].Tag;
                        categoryNodes[0].Cells[1].Tag = featureCount = featureCount + 1;
                        categoryNodes[0].Cells[1].Text = string.Format("{0} Features", featureCount);
                        categoryNodes[0].Cells[1].StyleNormal = elementStyle8;
                    }
                    else
                    {
                        var categoryNode = new Node();
                        categoryNode.Name = feature.Feature.Category;
                        categoryNode.Selectable = false;
                        categoryNode.Text = "Group: " + Features.GetCategoryDescription(feature.Feature) + " Features";
                        // A new category node starts its count at 1 for the feature added just
                        // below it.
                        categoryNode.Cells.Add(new Cell() { Tag = 1, Text = string.Format("{0} Features", 1), StyleNormal = elementStyle8 });
                        advTree2.Nodes.Add(categoryNode);
                        categoryNode.Nodes.Add(featureNode);
                    }
                }
            }

            advTree2.ExpandAll();
            // Re-enable is offered only in fixed enforcement and only when the backup has entries.
            // In floating mode, button buttonX5 takes the place of buttonX4.
            if (context.EnforcementHelper.GetEnforcementType() == EnforcementType.RMS)
            {
                if (context.ActivationBackupFile.Entries.Count > 0)
                {
                    buttonX2.Visible = true;
                }
                else
                {
                    buttonX2.Visible = false;
                }

                buttonX4.Visible = true;
                buttonX5.Visible = false;
            }
            else if (context.EnforcementHelper.GetEnforcementType() == EnforcementType.LDK)
            {
                buttonX2.Visible = false;
                buttonX4.Visible = false;
                buttonX5.Visible = true;
                // buttonX5 is moved onto buttonX4's position.
                buttonX5.Location = buttonX4.Location;
            }

            Cursor = Cursors.Arrow;
        }

        private void BackupRemovedActivations(string featureName, List<Tuple<string, string, string>> activations)
        {
            // An empty list returns before anything is saved, so the backup file is not rewritten.
            if (activations.Count <= 0)
            {
                return;
            }

            // Backup entries are keyed by feature ID, and the first match is reused so each
            // feature keeps one entry.
            ActivationBackupFileEntry entry = context.ActivationBackupFile.Entries.Where(b => b.FeatureID == featureName).FirstOrDefault();
            if (entry == null)
            {
                // A feature with no entry yet gets a new one holding every given activation.
                // ShouldReEnable starts as false.
                entry = new ActivationBackupFileEntry();
                entry.FeatureID = featureName;
                foreach (Tuple<string, string, string> activation in activations)
                {
                    entry.Activations.Add(new ActivationInstance(activation.Item1, activation.Item2, activation.Item3));
                }

                entry.ShouldReEnable = false;
                context.ActivationBackupFile.Entries.Add(entry);
            }
            else
            {
                var newActivations = new List<ActivationInstance>();
                foreach (Tuple<string, string, string> activation in activations)
                {
                    // For duplicate checks, anything from the first '#' onward is dropped, and
                    // only when '#' is not the first character. For example, "ABC#2" is compared
                    // as "ABC" against the stored Activation values. The full string is still what
                    // gets stored.
                    int separatorIndex = activation.Item1.IndexOf('#');
                    string onlyAct = separatorIndex > 0 ? activation.Item1.Substring(0, activation.Item1.IndexOf('#')) : activation.Item1;
                    if (!entry.Activations.Where(y => y.Activation == onlyAct).Any())
                    {
                        newActivations.Add(new ActivationInstance(activation.Item1, activation.Item2, activation.Item3));
                    }
                }

                if (newActivations.Count > 0)
                {
                    entry.Activations.AddRange(newActivations);
                }
            }

            // The file is saved whenever the list was non-empty, even if every activation turned
            // out to be a duplicate.
            context.ActivationBackupFile.Save();
        }
    }
}
