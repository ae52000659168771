/*
 * Drives a document list bound to bsDocumentList. The tree view shows each document's file name,
 * date and size, and the date and size cells are reformatted as nodes are built. Each node icon is
 * decoded from the view model's bytes and marked with a lock circle and a draft or changed badge.
 * When the current item changes, the same icon is shown in pbFileIcon, and the edit controls are
 * enabled or locked from the document's Lock value and the viewOnly flag. Documents are opened
 * through the shell or saved to a chosen location; one with no local path is handed to
 * StartDownloadDocument instead.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Stock;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Documents
{
    /// <summary>
    /// Fiche de Documents technique
    /// </summary>
    public partial class DocumentListControl : ValvoNia.UI.SpUserControl
    {
        /// <summary>
        /// Only forwards the flag to SetupTreeView, where it is kept in simpleMode.
        /// </summary>
        private void InitializeTreeView(bool flag)
        {
            SetupTreeView(flag);
        }

        /// <summary>
        /// Sets every edit control from the lock state; count is the document's revision as passed
        /// by BsDocs_CurrentChanged. The name box, delete button and bkv are first re-enabled so
        /// that restrictions from a previously selected document do not linger, and only a lock
        /// below -1 takes them away again.
        /// </summary>
        private void updateUIControlsState(bool isReadOnly, int count, int lockMode = 0)
        {
            tbDocName.ReadOnly = false;
            btnDocSuppr.Enabled = true;
            bkv.Enabled = true;
            pbIcon.Visible = isReadOnly;

            // The viewOnly flag forces the same restrictions as a read-only document, whatever the lock
            // state.
            if (isReadOnly || viewOnly)
            {
                bkj.Enabled = false;
                bkm.Enabled = false;
                bkg.Enabled = false;
                btnEditFile.Enabled = false;
                tbDocLabel.ReadOnly = true;

                if (viewOnly)
                {
                    bkr.Enabled = false;
                    btnOpen.ShowSubItems = false;
                }

                // Example: Lock -1 makes the document read-only, with the label locked and file
                // editing off, but still allows renaming and deleting; Lock -2 or lower disables
                // those too.
                if (lockMode < -1)
                {
                    tbDocName.ReadOnly = true;
                    btnDocSuppr.Enabled = false;
                    bkv.Enabled = false;
                }
            }
            else
            {
                // bkj is enabled only when the revision is above zero, so a revision-0 document
                // leaves it off.
                bkj.Enabled = count > 0;
                bkm.Enabled = true;
                bkg.Enabled = true;
                btnEditFile.Enabled = true;
                tbDocLabel.ReadOnly = false;
            }
        }

        private void SetupTreeView(bool flag = false)
        {
            spTreeView.GroupingMembers = "";
            // DocSize and DocDateDoc here are among the fields that AdvTree1_NodeDataConvert
            // reformats for display.
            spTreeView.DisplayMembers = "DocFileName;DocDateDoc;DocSize;";
            groupNodeStyle = ValvoNia.UI.Variables.CategoryElementStyle.Copy();
            spTreeView.Styles.Add(groupNodeStyle);
            spTreeView.GroupNodeStyle = groupNodeStyle;

            spTreeView.ExpandButtonType = eExpandButtonType.Triangle;
            simpleMode = flag;
        }

        private void BtnMAJDocSuppr_Click(object sender, EventArgs e)
        {
            // Calls DisplayDocument with download set, so the current document is saved to a
            // chosen location rather than opened; with no current view model nothing happens.
            if (bsDocumentList.Current is DocumentViewModel viewModel) 
            {
                DisplayDocument(viewModel, true);
            }
        }

        private void DownloadFile(DocumentViewModel viewModel, string fullPath)
        {
            try
            {
                // The save dialog starts with the document's own name and extension as the
                // proposed file.
                sfdDownload.DefaultExt = Path.GetExtension(viewModel.FileName);
                sfdDownload.FileName = viewModel.FileName;

                if (this.sfdDownload.ShowDialog() == DialogResult.OK)
                {
                    // The whole source file is read into memory and written out. The creation and
                    // last-write times are then taken from the view model, not from the moment of
                    // copying. Any failure, including while setting the timestamps, ends in an
                    // error message box.
                    File.WriteAllBytes(sfdDownload.FileName, File.ReadAllBytes(fullPath));
                    File.SetCreationTime(sfdDownload.FileName, viewModel.CreationTime);
                    File.SetLastWriteTime(sfdDownload.FileName, viewModel.LastWriteTime);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Echec du Téléchargement du Document"), ValvoNia.Base.Enums.SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Ouverture ou enregistrement du document
        /// </summary>
        private void DisplayDocument(DocumentViewModel viewModel, bool download = false)
        {
            // Null view models are ignored. A non-blank path must exist on disk, otherwise an
            // error is shown and nothing else happens; an existing file is then saved or opened
            // depending on download.
            if (viewModel != null)
            {
                string fullPath = viewModel.FullPath;

                if (!string.IsNullOrWhiteSpace(fullPath))
                {
                    if (!File.Exists(fullPath))
                    {
                        ElnoRa.MessageBox.Show(Traduction.TradWord("Le fichier est introuvable"), Traduction.TradWord("Ouverture du document"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                        return;
                    }

                    if (download)
                    {
                        DownloadFile(viewModel, fullPath);
                        return;
                    }

                    OpenFile(fullPath);
                    return;
                }

                // With no stored path the file is not local yet. The requested action is kept in
                // downloadToFile so that, once StartDownloadDocument has the file, it can still tell opening
                // apart from saving.
                downloadToFile = download;
                StartDownloadDocument(viewModel);
            }
        }

        private void OpenFile(string fullPath)
        {
            var startInfo = new ProcessStartInfo(fullPath);
            // Shell execution lets Windows pick the program registered for the file type, so
            // fullPath can be any document rather than an executable.
            startInfo.UseShellExecute = true;
            startInfo.Verb = "open";

            try
            {
                Process.Start(startInfo);
            }
            catch (Win32Exception ex)
            {
                // For native error 1155 the start is retried once with an empty verb, leaving the
                // choice of action to the shell. A failure of that retry, and any other error, is
                // shown in a message box.
                if (ex.NativeErrorCode == 1155)
                {
                    try
                    {
                        startInfo.Verb = "";
                        Process.Start(startInfo);
                    }
                    catch (Exception retryEx)
                    {
                        ElnoRa.MessageBox.Show(retryEx.Message, Traduction.TradWord("Ouverture du document impossible"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                    }
                }
                else
                {
                    ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Ouverture du document impossible"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Ouverture du document impossible"), ValvoNia.Base.Enums.SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Liste des documents
        /// </summary>
        private string GetListDocument()
        {
            // Returns one line per distinct document Number with its highest Revision, with lines
            // joined by '\n' and no trailing one. Example: number A with revisions 1 and 2 and
            // number B with revision 0 give "Doc: A Rev -- 2" and "Doc: B Rev -- 0". An empty
            // list, or a data source of another type, gives an empty string.
            if (bsDocumentList.DataSource is DocumentViewModelList bradavanDoc)
            {
                if (bradavanDoc.Count >= 1)
                {
                    var grpByRevs = bradavanDoc
                         .GroupBy(vm => vm.Number)
                        .Select(grp => new { DocNum = grp.Key, DocRev = grp.Max(r => r.Revision) });
                    var sb = new System.Text.StringBuilder();

                    foreach (var item in grpByRevs)
                    {
                        if (sb.Length > 0)
                            sb.Append('\n');

                        sb.AppendFormat(string.Format("{0}: {1} {2} -- {3}", "Doc",
                            item.DocNum,
                            "Rev",
                            item.DocRev));
                    }


                    return sb.ToString();
                }
            }

            return "";
        }

        private void tvDesFile_NodeDataConvert(object sender, DataNodeEventArgs e)
        {
            // Builds each node's icon from the view model's icon bytes; with no bytes the node
            // image is left unset.
            if (e.DataItem is DocumentViewModel viewModel)
            {

                if (!viewModel.Icon.IsNullOrDbNull())
                {
                    Bitmap baseIcon;

                    // The decoded bitmap is copied into a new Bitmap so the memory stream and the
                    // first bitmap can be disposed, since a GDI+ bitmap made from a stream needs
                    // that stream for its whole lifetime.
                    using (var ms = new MemoryStream(viewModel.Icon))
                    using (var source = new Bitmap(ms))
                    {
                        baseIcon = new Bitmap(source);
                    }

                    // Only locks below -1 get the lock circle, the same level at which
                    // updateUIControlsState also blocks renaming and deleting.
                    if (viewModel.Lock < -1)
                    {
                        LockOverlay(baseIcon);
                    }

                    // An Id of zero or below marks a draft not yet stored, which gets the new
                    // badge; otherwise HasChanged decides whether the pen badge is drawn.
                    OverlayDotNew(baseIcon, viewModel.HasChanged, viewModel.Id <= 0);
                    e.Node.Image = baseIcon;
                }
            }
        }

        private void LockOverlay(Bitmap baseIcon)
        {
            // Draws an 11-pixel light blue circle with a darker outline at the fixed position (20,
            // 20). On a 32-pixel icon this lands in the lower right corner, and on icons smaller
            // than 31 pixels it is clipped.
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(baseIcon))
            {
                using (Brush bgBrush = new SolidBrush(Color.FromArgb(100, 189, 255)))
                {
                    g.FillEllipse(bgBrush, new Rectangle(20, 20, 11, 11));
                }

                using (Pen borderPen = new Pen(Color.FromArgb(57, 107, 144)))
                {
                    g.DrawEllipse(borderPen, new Rectangle(20, 20, 11, 11));
                }
            }
        }

        /// <summary>
        /// The draft badge takes precedence over the changed badge, and with neither flag set the
        /// bitmap is left untouched.
        /// </summary>
        private void OverlayDotNew(Bitmap baseIcon, bool hasChanged = false, bool isDraft = false)
        {
            int rightWidth = 0;
            Image icon = null;

            if (isDraft)
            {
                icon = Properties.Resources._new;
            }
            else if (hasChanged)
            {
                icon = Properties.Resources.pen;
            }


            if (icon != null)
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(baseIcon))
                {
                    // use source over OR source copy composite mode to overlay pixel on source pixel 
                    g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                    // The badge is 11 by 11 pixels in the top right corner; rightWidth is the
                    // vertical offset and stays 0.
                    g.DrawImage(icon, new Rectangle(baseIcon.Width - 11, rightWidth, 11, 11));
                }
            }
        }


        private void AdvTree1_NodeDataConvert(object sender, TreeConvertEventArgs e)
        {
            // Fields other than the three cases below keep their value unchanged. A size that
            // cannot be converted becomes 0 before formatting. The date is shown after a
            // translated prefix, for example "Edité : " followed by the trimmed date text.
            switch (e.FieldName)
            {
                case "DocSize":
                    e.Value = ElnoRa.FileSizeFormater.StrFormatByteSize(e.Value.ToInt32(0));
                    break;
                case "DocDateDoc":
                    {
                        e.Value = Traduction.TradWord("Edité") + " : " + (e.Value.ToTrimNullable());
                        break;
                    }
                case "DocRev":
                    {
                        e.Value = String.Format(Traduction.TradWord("Rev 0"), e.Value.ToInt32(0));
                        break;
                    }
            }
        }


        private void BsDocs_CurrentChanged(object sender, EventArgs e)
        {
            // Rebuilds the current document's icon with the same overlays as
            // tvDesFile_NodeDataConvert. It shows the icon in pbFileIcon and puts the same bitmap
            // object on the matching tree node.
            if (bsDocumentList.Current is DocumentViewModel viewModel)
            {
                if (!viewModel.Icon.IsNullOrDbNull())
                {
                    Bitmap icon;

                    using (var ms = new MemoryStream(viewModel.Icon))
                    using (var source = new Bitmap(ms, true))
                    {
                        icon = new Bitmap(source);
                    }

                    if (viewModel.Lock < -1)
                    {
                        LockOverlay(icon);
                    }

                    OverlayDotNew(icon, viewModel.HasChanged, viewModel.Id <= 0);

                    pbFileIcon.Image = icon;

                    Node selectedNode = spTreeView.FindNodeByDataKey(viewModel);

                    if (selectedNode != null)
                    {
                        // The node's previous bitmap is disposed once it is replaced, unless it is
                        // the very object just assigned.
                        Image oldImage = selectedNode.Image;
                        selectedNode.Image = icon;
                        if (oldImage != null && oldImage != icon)
                            oldImage.Dispose();
                    }
                }
                else
                {
                    pbFileIcon.Image = null;

                    Node selectedNode = spTreeView.FindNodeByDataKey(viewModel);

                    if (selectedNode != null)
                        selectedNode.Image = null;
                }

                int revision = viewModel.Revision;
                var lockMode = viewModel.Lock;

                // Any negative Lock makes the document read-only, and the revision is passed as
                // the count that decides bkj.
                bool statutIsReadOnly = lockMode < 0;
                updateUIControlsState(statutIsReadOnly, revision, lockMode);
            }
            else
            {
                pbFileIcon.Image = null;
            }

            // Also runs when there is no current document, so the count is refreshed after the
            // list empties.
            UpdateDocCount();
        }

        /// <summary>
        /// Mise à jour du nombre de fichiers dans l'interface
        /// </summary>
        private void UpdateDocCount()
        {
            // Shows the number of items in bsDocumentList.
            this.lblStatusCount.Text = string.Format("{0} fichier(s) au total", bsDocumentList.Count, Traduction.TradWord("Document technique"));
        }

        private void tvExterneDocumentList_ColumnHeaderConvert(object sender, DataColumnEventArgs e)
        {
            // Every column header is given empty text, so the columns show no titles.
            e.ColumnHeader.Text = "";
        }

        private void OpenFileDialogValidate(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Vérification de la taille des fichiers sélectionnés
        /// </summary>
        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // Setting e.Cancel keeps the dialog open so another choice can be made. The limit of
            // 52,428,800 bytes is 50 × 1024 × 1024, matching the 50 in the message. A file of
            // exactly that size passes, and checking stops at the first file over the limit.
            var dialog = (OpenFileDialog)sender;

            if (dialog.FileNames.Length != 0)
            {
                foreach (string fileName in dialog.FileNames)
                {
                    var fileInfo = new FileInfo(fileName);
                    long maxSize = 52428800L;

                    if (fileInfo.Length > maxSize)
                    {
                        MessageBox.Show(string.Format(Traduction.TradWord("La taille du fichier dépasse la limite de {0} Mo"), 50), Traduction.TradWord("Fichier trop volumineux"), ValvoNia.Base.Enums.SP_Message_Image.Error, MessageBoxButtons.OK);
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void OnDocumentsEvent(object sender, EventArgs e)
        {

        }
    }
}
