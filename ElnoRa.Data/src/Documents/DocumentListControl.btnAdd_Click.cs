/*
 * Handles the document list's editing buttons: it adds a named entry or files picked through the
 * upload dialog, renames and deletes entries, replaces the file behind the current entry, and
 * reselects a tree node after the layout group switches between simple and expanded views. Entries
 * are DocumentViewModel objects held in _DocumentViewModelList and navigated through
 * bsDocumentList, whose Current item most handlers act on. GetNewDocument fills a view model from
 * a file on disk and is shared by adding and replacing files. Find searches the tree recursively,
 * by number alone in simple mode and by number and revision otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex.Documents;
using ZalneBex.Enums.Documents;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace ElnoRa.Data.Documents
{
    public partial class DocumentListControl : SpUserControl
    {
        /// <summary>
        /// Adds an entry that has only a name and the origin keys, with no file behind it; unlike
        /// btnAddFile_Click, it does nothing if the list has not been created yet.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (_DocumentViewModelList != null)
            {
                var path = tbDocName.Text;
                var viewModel = new DocumentViewModel();
                viewModel.Origin = DocumentOrigin;
                viewModel.CompanyId = CurrentCompany.ID;
                viewModel.OriginKey1 = DocumentOriginKey1;
                viewModel.OriginKey2 = DocumentOriginKey2;
                viewModel.OriginKey3 = DocumentOriginKey3;
                viewModel.OriginKey4 = DocumentOriginKey4;
                viewModel.OriginKey5 = DocumentOriginKey5;
                viewModel.Name = path;
                _DocumentViewModelList.Add(viewModel);
                // Moves the binding source onto the new entry so it becomes Current.
                bsDocumentList.Position = _DocumentViewModelList.IndexOf(viewModel);
            }
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            ofdUpload.Multiselect = true;
            // Creates the list on demand, so picking files works even when no list was loaded.
            if (_DocumentViewModelList == null) _DocumentViewModelList = new DocumentViewModelList(false);
            if (_DocumentViewModelList != null)
            {
                _DocumentViewModelList.ListChanged += _DocumentViewModelList_ListChanged;
                if (ofdUpload.ShowDialog() == DialogResult.OK)
                {
                    // Declared outside the loop so that afterwards it refers to the last file
                    // added; it stays null when no path is returned.
                    DocumentViewModel viewModel = null;
                    var paths = ofdUpload.FileNames;
                    for (var i = 0; i < paths.Length; i++)
                    {
                        var path = paths[i];
                        viewModel = new DocumentViewModel();
                        GetNewDocument(ref viewModel, path);
                        _DocumentViewModelList.Add(viewModel);
                    }
                    // Passing false refreshes the bound controls' values without treating the item
                    // schema as changed.
                    bsDocumentList.ResetBindings(false);
                    // Selects the last added file, so with three files picked the third one
                    // becomes Current.
                    if (viewModel != null) bsDocumentList.Position = _DocumentViewModelList.IndexOf(viewModel);
                }
            }
        }

        /// <summary>
        /// Overwrites the name, file, origin and metadata fields of the given model from the file
        /// at path, so it serves both for new entries and for replacing the file of an existing
        /// one.
        /// </summary>
        private void GetNewDocument(ref DocumentViewModel viewModel, string path)
        {
            var file = new FileInfo(path);
            viewModel.Origin = DocumentOrigin;
            // Name drops only the last extension while FileName keeps it: for "Report.final.docx"
            // Name is "Report.final" and FileName is "Report.final.docx".
            viewModel.Name = Path.GetFileNameWithoutExtension(path);
            viewModel.FileName = file.Name;
            viewModel.CompanyId = CurrentCompany.ID;
            viewModel.OriginKey1 = DocumentOriginKey1;
            viewModel.OriginKey2 = DocumentOriginKey2;
            viewModel.OriginKey3 = DocumentOriginKey3;
            viewModel.OriginKey4 = DocumentOriginKey4;
            viewModel.OriginKey5 = DocumentOriginKey5;
            viewModel.FullPath = path;
            // Upper-cases the extension and drops its dot, then keeps at most three letters:
            // ".docx" gives "DOC", ".pdf" gives "PDF", and a file without an extension gives an
            // empty string.
            var typeName = file.Extension.ToUpperInvariant().TrimStart('.');
            if (typeName.Length > 3) typeName = typeName.Substring(0, 3);
            viewModel.TypeName = typeName;
            viewModel.Size = (int) file.Length;
            viewModel.CreationTime = File.GetCreationTime(file.FullName);
            viewModel.LastWriteTime = File.GetLastWriteTime(file.FullName);
            var icon = DocumentIcon.GetIcon(file.FullName);
            // Converts the icon to a byte array through its type converter so it can be stored on
            // the model.
            viewModel.Icon = (byte[]) TypeDescriptor.GetConverter(icon).ConvertTo(icon, typeof(byte[]));
        }

        private void btnEditFileName_Click(object sender, EventArgs e)
        {
            var viewModel = bsDocumentList.Current as DocumentViewModel;
            // Trimmed before checking, so blank or whitespace-only input leaves the current name
            // unchanged.
            var name = tbDocName.Text.Trim();
            if (viewModel != null && name.Length > 0)
            {
                viewModel.Name = name;
            }
        }

        private void btnEditFile_Click(object sender, EventArgs e)
        {
            // Single selection, since one file replaces the file of the current entry.
            ofdUpload.Multiselect = false;
            var viewModel = bsDocumentList.Current as DocumentViewModel;
            if (viewModel != null)
            {
                {
                    if (ofdUpload.ShowDialog() == DialogResult.OK)
                    {
                        var path = ofdUpload.FileName;
                        GetNewDocument(ref viewModel, path);
                        // The entry is changed in place rather than swapped in the list, so the
                        // tree is repainted to show its new fields.
                        spTreeView.Refresh();
                    }
                }
            }
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            var viewModel = bsDocumentList.Current as DocumentViewModel;
            DisplayDocument(viewModel, false);
        }

        private void itmRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Can only disable the button: while it is enabled and the current file's name yields
        /// shell verbs, it stays enabled only if one of them is "edit", compared in lower case;
        /// files without verbs leave it as it is.
        /// </summary>
        private void btnEditFile_Visibility_Changed(object sender, EventArgs e)
        {
            if (btnEditFile.Enabled)
            {
                var viewModel = bsDocumentList.Current as DocumentViewModel;
                if (viewModel != null)
                {
                    if (!string.IsNullOrWhiteSpace(viewModel.FileName))
                    {
                        var info = new ProcessStartInfo(viewModel.FileName);
                        if (info.Verbs != null && info.Verbs.Length != 0)
                        {
                            var actions = info.Verbs.Select(verb => verb.ToLowerInvariant());
                            btnEditFile.Enabled = actions.Contains("edit");
                        }
                    }
                }
            }
        }

        private void tvDocuments_NodeRemoved(object sender, TreeNodeMouseEventArgs e)
        {
            var viewModel = bsDocumentList.Current as DocumentViewModel;
            DisplayDocument(viewModel, false);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            var viewModel = bsDocumentList.Current as DocumentViewModel;
            if (viewModel != null)
            {
                if (_DocumentViewModelList != null && _DocumentViewModelList.Count > 0)
                {
                    // Removes the current entry; the count check skips the call on an empty list.
                    _DocumentViewModelList.Remove(viewModel);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void itmGrpLayout_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // Remembers the selected entry before InitializeTreeView rebuilds the nodes, since the
            // old selection does not survive the rebuild.
            DocumentViewModel viewModel = null;
            if (spTreeView.SelectedIndex >= 0)
            {
                viewModel = (DocumentViewModel) spTreeView.SelectedValue;
            }

            // A collapsed group means simple mode.
            simpleMode = !e.NewExpandedValue;
            InitializeTreeView(simpleMode);
            // Clears the selection first so that nothing stays selected if the remembered entry is
            // not found.
            spTreeView.SelectedIndex = -1;
            if (viewModel != null)
            {
                foreach (Node node in spTreeView.Nodes)
                {
                    // In expanded mode number and revision must both match; in simple mode number
                    // alone does.
                    var target = Find(node, !simpleMode, viewModel.Number, viewModel.Revision);
                    if (target != null)
                    {
                        spTreeView.SelectedNode = target;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks the node itself before its children and returns the first
        /// match; in simple mode, looking for number 7 revision 2 stops at a node with number 7
        /// revision 1 because the revision is ignored.
        /// </summary>
        private Node Find(Node node, bool keepExpanded, int number, int revision)
        {
            var viewModel = (DocumentViewModel) node.DataKey;
            if (viewModel != null & keepExpanded)
            {
                if (viewModel.Number == number)
                {
                    if (viewModel.Revision == revision)
                    {
                        return node;
                    }
                }
            }
            else
            {
                if (viewModel != null) if (!keepExpanded && viewModel.Number == number) return node;
            }

            {
                // Reached when this node does not match or has no model, and searches each child
                // subtree in order.
                foreach (Node item in node.Nodes)
                {
                    var child = Find(item, keepExpanded, number, revision);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }
            // No node in this subtree matched.
            return null;
        }
    }
}
