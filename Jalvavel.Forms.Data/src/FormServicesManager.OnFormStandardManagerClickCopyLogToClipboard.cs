/*
 * Handles the events of a services-management form in three groups: copying a selected service's
 * log to a temporary file, keeping tree checkboxes in step with the shared collections
 * interfaceLinkIds, sendToProductionLinkIds and autoNestingParams, and filling a license-server
 * combo box. When the user checks a tree cell, the check spreads down through
 * SetChildrenCheckedState and then up through SetParentCheckedState. SetParentCheckedState marks
 * its changes with the code action, which OnFormStandardManagerOnCellCheckedChanged ignores. Drag
 * feedback allows reordering only within one priority list, and the drop handler then saves the
 * new order. Almost every user change enables the send-parameters button.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI.Enums;
using NormeLin.Base;
using NormeLin.Base.Employee;
using NormeLin.Base.Link;
using Jalvavel.Logic.Objects;
using ZalneBex;
using TeldaRia.Clients;
using TeldaRia.ServiceParams;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Jalvavel.Logic.Objects.Base;
using Log = ValvoNia.Base.Log;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Data
{
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        /// <summary>
        /// Does nothing until a service address is selected. The log is always written to disk
        /// first, and the file stays there whether or not the user chooses to open it.
        /// </summary>
        private void OnFormStandardManagerClickCopyLogToClipboard(object sender, EventArgs e)
        {
            if (selectedServiceAddress != null)
            {
                try
                {
                    // An exception from fetching the log, writing the file or showing the dialog
                    // goes to the catch below and is shown to the user.
                    var logContent = TeldaRia.Clients.Refresh3DClient.GetLog(selectedServiceAddress);
                    var logFile = GenerateLogFileName();
                    File.WriteAllText(logFile, logContent);
                    // The start info is built before the question so it can be used at once if the
                    // user answers Yes.
                    var psi = new ProcessStartInfo(logFile) { Verb = ck.bhx(40631) };
                    // The translated text is a format string that receives the log file path.
                    if (
                        ElnoRa.MessageBox.Show(
                            string.Format(Traduction.TradWord(ck.bhx(40650)), logFile),
                            Traduction.TradWord(ck.bhx(39778)),
                            ValvoNia.Base.Enums.SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        new Process { StartInfo = psi }.Start();
                    }

                }
                catch (Exception exc)
                {
                    ElnoRa.Data.MessageBox.Show(exc);
                }
            }
        }

        /// <summary>
        /// Builds a file name in the temp folder from that folder's last write time in ticks plus
        /// one.
        /// </summary>
        private string GenerateLogFileName()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var file = new DirectoryInfo(Path.GetTempPath());
            Thread.Sleep(100);
            // Refresh makes the DirectoryInfo read the folder's current timestamp again instead of
            // a cached one.
            file.Refresh();
            // For example, a timestamp of 1000 ticks gives n = 1001, which is inserted into the
            // looked-up name pattern.
            var n = file.LastWriteTime.Ticks + 1;
            return Path.Combine(file.FullName, string.Format(ck.bhx(39846), n));
        }

        private void OnFormStandardManagerOnTreeDragDrop(object sender, TreeDragDropEventArgs e)
        {
            // The id of the parameter set is read from the TagString of the dropped node's
            // great-grandparent.
            var raiId = e.Node.Parent.Parent.Parent.TagString.ToInt32();
            if (autoNestingParams.ContainsKey(raiId))
            {
                // The priority list is rebuilt from the sibling order after the drop, so the
                // stored order always matches what is shown; ids without an entry in autoNestingParams are
                // ignored.
                autoNestingParams[raiId].Priorities = new List<int>();
                foreach (var t in e.Node.Parent.Nodes)
                {
                    // Every sibling under the list must carry a ResultMebPriority tag, otherwise
                    // this cast throws.
                    var node = (ResultMebPriority)((Node)t).Tag;
                    autoNestingParams[raiId].Priorities.Add(node.Value);
                }
            }
            // The button is enabled even when the id has no entry and nothing was saved.
            Form.btnSendParams.Enabled = true;
        }


        private void OnFormStandardManagerOnVirtualNodeBeforeCheck(object sender, AdvTreeNodeCancelEventArgs e)
        {
            // Cancels the check unless the node is a priority item, so only priority entries take
            // a check.
            e.Cancel = !(e.Node.Tag is ResultMebPriority);
        }

        private void OnFormStandardManagerOnTreeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            // A drop is refused by default and allowed only when a priority item moves inside its
            // own ResultMebPriorityCollection parent, so items can be reordered but not moved
            // between lists.
            e.AllowDrop = false;
            if (e.ParentNode.Tag is ResultMebPriorityCollection)
            {
                if (e.DragNode.Tag is ResultMebPriority)
                {
                    e.AllowDrop = e.ParentNode == e.DragNode.Parent;
                }
            }
        }

        private void OnFormStandardManagerOnCellCheckedChanged(object sender, AdvTreeCellEventArgs e)
        {
            // Changes made with the code action are skipped, so the changes that
            // SetParentCheckedState makes are not handled a second time here.
            if (e.Action != DevComponents.AdvTree.eTreeAction.Code)
            {
                // A cell with no name starts the cascade on its node, and the named-cell handling
                // below is skipped.
                if (string.IsNullOrWhiteSpace(e.Cell.Name))
                {
                    SetChildrenCheckedState(e.Cell.Parent);
                    return;
                }

                if (e.Cell.Name.Contains(ck.bhx(39919)))
                {
                    // For this kind of cell, the link id comes from the parent node's TagString.
                    var value = e.Cell.Parent.TagString.ToInt32();
                    if (e.Cell.Checked)
                    {
                        sendToProductionLinkIds.Add(value);
                    }
                    else
                    {
                        sendToProductionLinkIds.Remove(value);
                    }
                }
                else if (e.Cell.Name.Contains(ck.bhx(39437)))
                {
                    // For this kind of cell, the key comes from the grandparent node. Checking it
                    // adds default NestingAutoParams, and unchecking it removes the whole entry,
                    // including any priorities saved by a drop.
                    var value = e.Cell.Parent.Parent.TagString.ToInt32();
                    if (e.Cell.Checked)
                    {
                        if (autoNestingParams.ContainsKey(value) == false)
                        {
                            autoNestingParams.Add(value, new NestingAutoParams());
                        }
                    }
                    else
                    {
                        if (autoNestingParams.ContainsKey(value))
                        {
                            autoNestingParams.Remove(value);
                        }
                    }
                }
                Form.btnSendParams.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the node's checked state to every descendant, depth first. On each visited node
        /// that has a second cell, that cell is cleared and is enabled only while the node is
        /// checked.
        /// </summary>
        private void SetChildrenCheckedState(Node node)
        {
            var checkedState = false;
            foreach (var childNode in node.Nodes)
            {
                var child = (Node)childNode;
                child.Checked = node.Checked;
                SetChildrenCheckedState(child);
            }
            if (node.Cells.Count > 1)
            {
                node.Cells[1].Checked = false;
                node.Cells[1].Enabled = node.Checked;
            }
            // Only nodes whose name starts with the looked-up prefix are tracked in
            // interfaceLinkIds. The Contains check keeps an id from being added twice.
            if (node.Name.StartsWith(ck.bhx(39068)))
            {
                var raId = node.TagString.ToInt32();
                if (node.Checked)
                {
                    if (interfaceLinkIds.Contains(raId) == false)
                    {
                        interfaceLinkIds.Add(raId);
                    }
                }
                else
                {
                    // Unchecking this node also drops its id from sendToProductionLinkIds, so no id stays selected
                    // there under an unchecked parent.
                    interfaceLinkIds.Remove(raId);
                    sendToProductionLinkIds.Remove(raId);
                }
            }
            // An unchecked node pushes unchecked up to the root. A checked node pushes checked up
            // only when all of its siblings are checked. For example, checking the third of three
            // children when the other two are already checked marks the parent and every ancestor
            // above it as checked.
            if (node.Checked == false)
            {
                SetParentCheckedState(node);
            }
            else if (node.Parent != null)
            {
                checkedState = true;
                if (node.Parent.Nodes.Count > 0)
                {
                    foreach (var object1 in node.Parent.Nodes)
                    {
                        var n = (Node)object1;
                        checkedState = n.Checked;
                        if (checkedState == false)
                        {
                            break;
                        }
                    }

                    if (checkedState)
                    {
                        SetParentCheckedState(node);
                    }
                }
            }

            Form.btnSendParams.Enabled = true;
        }


        /// <summary>
        /// Climbs to the root and gives each ancestor the starting node's state, using the code
        /// action. The siblings of higher ancestors are not consulted.
        /// </summary>
        private void SetParentCheckedState(Node node)
        {
            if (node.Parent != null)
            {
                node.Parent.SetChecked(node.Checked, DevComponents.AdvTree.eTreeAction.Code);
                SetParentCheckedState(node.Parent);
            }
        }

        private void OntxtDbService_KeySelected(object sender, EventArgs e)
        {
            // Permission to open the rights ribbon depends on whether the current user has the
            // function looked up by full name. If the user has it, the ribbon is opened with
            // create, modify and delete rights and the parameter 16.
            var fct = CurrentUser.GetFunctionByFullName(ck.bhx(42785));
            if (fct != null)
            {
                var f = new Function(fct) { bModification = true, Parameter = new object[] { 16 }, bCreation = true, bDelete = true };
                SendRibbonDroitManager(f);
            }
        }

        private void OnFormStandardManagerOnControlKeySelected(object sender, ElnoRa.Data.KeySelectedEventArgs e)
        {
            Form.btnSendParams.Enabled = true;
            // Choosing a value in dbstbWs clears the employee, because the employee query below
            // depends on that value.
            if (sender == Form.dbstbWs)
                Form.dbstbEmployee.ValeurCleInt = DBNull.Value;
        }

        private void OnFormStandardManagerOnSearchChangedEvent(object sender, EventArgs e)
        {
            Form.dbstbEmployee.ModeRequete = true;
            // The query is replaced only for a positive id. Otherwise the employee box keeps its
            // previous query.
            if (Form.dbstbWs.ValeurCleInt.ToInt32() > 0)
            {
                Form.dbstbEmployee.Requete = Employee_Factory.GetQueryByWsId(Form.dbstbWs.ValeurCleInt.ToInt32());
            }

        }
        private void OnFormDevlManagerOnManagerLoaded(object sender, EventArgs e)
        {
            //for server license part
            Form.dbccNew.InitialValues(newDbName, newDbServer);
            // The current server key goes first so that it becomes the selected text. The fixed
            // entry from the lookup is appended only when it is not already in the list.
            var sl = new List<string> { ValvoNia.Base.Variables.ServerKey };
            Form.sptbNewDbPassword.Text = newDbPassword;
            Form.sptbNewDbUser.Text = newDbUser;
            if (!sl.Contains(ck.bhx(42905))) sl.Add(ck.bhx(42905));
            FillServerLicList(sl);
        }
        private void FillServerLicList(List<string> sl)
        {
            // The handler is detached while the items and text change and is attached again at the
            // end, so filling the box does not trigger OnSpcbNewValueChanged.
            Form.spcbNewLicServer.SelectionChangeCommitted -= OnSpcbNewValueChanged;
            if (sl.Count > 0)
            {
                Form.spcbNewLicServer.Items.Clear();
                foreach (var s in sl)
                {
                    Form.spcbNewLicServer.Items.Add(s);
                }
            }
            // The italic entry, tagged -1, is always added last. Selecting it fetches a fresh
            // server list.
            var c = new ComboItem(Traduction.TradWord(ck.bhx(42950)));
            {
                c.FontStyle = FontStyle.Italic;
                c.Tag = -1;
                Form.spcbNewLicServer.Items.Add(c);
                if (sl.Count <= 0) Form.spcbNewLicServer.Text = "";
                else Form.spcbNewLicServer.Text = sl[0];
            }
            Form.spcbNewLicServer.SelectionChangeCommitted += OnSpcbNewValueChanged;
            Form.btnNewSendParam.Enabled = true;
        }
        private void OnSpcbNewValueChanged(object sender, EventArgs e)
        {
            var sl = new List<string>();
            var idx = (sender as DevComponents.DotNetBar.Controls.ComboBoxEx).SelectedIndex;
            // Selecting the -1 entry logs the action, fetches the server list with a wait cursor
            // and refills the box. Any other selection only enables the send button.
            if ((sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Items[idx] is ComboItem)
            {
                if ((int)((sender as DevComponents.DotNetBar.Controls.ComboBoxEx).Items[idx] as ComboItem).Tag == -1)
                {
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, ck.bhx(42587), "", "");
                    Form.Cursor = Cursors.WaitCursor;
                    sl = VelviLor.Manager.GetLicenseServerList();
                    Form.Cursor = Cursors.Arrow;
                    FillServerLicList(sl);
                    return;
                }
                Form.btnNewSendParam.Enabled = true;
            }
            else
                Form.btnNewSendParam.Enabled = true;
        }
    }

}
