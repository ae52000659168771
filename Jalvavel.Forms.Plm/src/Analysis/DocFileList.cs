/*
 * Shows a list of document file descriptions in a tree bound through bsDocumentList, next to a
 * collapsible details panel. Whether that panel is expanded decides the tree layout: a flat list
 * of file names, or the same names grouped under their extension. A list given through
 * DocumentFileDescriptionList, and again in OnLoad, is put into the BindingSource, then the tree
 * is regrouped and the size and revision text bindings are rebuilt. Each change of the current
 * item refreshes the icon and works out which fields and buttons are editable from the item's Rev
 * and Lock. ViewOnly and SetReadOnly write the same controls, so whichever runs last decides.
 * Double-click and the edit button open the file through its shell association, and Save As copies
 * it elsewhere.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Analysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Lists DocumentFileDescription items in a tree, either flat or grouped by FileExtension, with
    /// a collapsible details panel bound to the same BindingSource. In view-only mode the details
    /// panel is hidden and editing buttons stay off.
    /// </summary>
    public class DocFileList : ValvoNia.UI.SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Set to a new copy of the category style on each grouped-mode update, and each copy is
        /// also added to advTree1.Styles.
        /// </summary>
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        /// <summary>
        /// True means a flat tree and a collapsed details panel. It is written by the SimpleMode
        /// setter, by Init_Advance and by AdvNodeBindingUpdate.
        /// </summary>
        private bool _SimpleMode = false;
        /// <summary>
        /// Read by InitReadOnly to disable gpDocument and the edit sub-items whatever the item's
        /// lock.
        /// </summary>
        private bool _ViewOnly = false;
        /// <summary>
        /// Kept so that OnLoad and OnClear can rebind the same list later.
        /// </summary>
        private IEnumerable<DocumentFileDescription> _DocumentFileDescriptionList;

        private System.ComponentModel.IContainer components;
        private ElnoRa.SpTreeView advTree1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.AdvTree.Node node1;
        /// <summary>
        /// Public. Its Current drives the detail bindings, the open and save actions, and
        /// BsCurrentItemChanged.
        /// </summary>
        public System.Windows.Forms.BindingSource bsDocumentList;
        private ElnoRa.SPTextBox tbRevMatiFic;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX btnRefMat;
        private ElnoRa.SPTextBox tbFilSiz;
        private System.Windows.Forms.PictureBox pbIcon;
        private DevComponents.DotNetBar.ButtonX btnClear;
        private ElnoRa.SPTextBox tbPath;
        private DevComponents.DotNetBar.ButtonX btnEdit;
        private DevComponents.DotNetBar.ButtonX btnBrowse;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblRedDat;
        private DevComponents.DotNetBar.LabelX lblDocName;
        private ElnoRa.SPTextBox tbFilNam;
        private DevComponents.DotNetBar.Controls.GroupPanel gpFile;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDocument;
        private System.Windows.Forms.OpenFileDialog ofdFile;
        private System.Windows.Forms.ImageList ilIcons;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.ButtonX btnAddDoc;
        private DevComponents.DotNetBar.ButtonItem btnSaveAs;
        private System.Windows.Forms.SaveFileDialog sfdFile;
        private System.Windows.Forms.PictureBox pictureBox5;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        /// <summary>
        /// Its Expanded state is the other side of SimpleMode: expanded means grouped, collapsed
        /// means flat.
        /// </summary>
        internal DevComponents.DotNetBar.ExpandablePanel epnlDetails;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.ButtonX btnNewRevision;
        internal DevComponents.DotNetBar.ButtonX btnDocSuppr;
        internal DevComponents.DotNetBar.LabelX lblRevDatm;
        internal DevComponents.DotNetBar.LabelX lblRedDatc;
        internal ElnoRa.SPTextBox tbRevDatFic;
        /// <summary>
        /// Turned on only by InitReadOnly's unlocked branch, and turned off each time the btnEdit
        /// popup opens.
        /// </summary>
        internal DevComponents.DotNetBar.ButtonItem btnEditFile;
        internal System.Windows.Forms.ImageList ilLckType;

        #region Properties

        public bool SimpleMode
        {
            get => _SimpleMode;
            set
            {
                // When the value is unchanged nothing is written, so the tree keeps its current
                // grouping.
                if (this._SimpleMode != value.ToBoolean(false))
                {
                    this._SimpleMode = value;
                    // Changing Expanded raises ExpandedChanged, whose handler Init_Advance
                    // regroups the tree to match the new mode.
                    epnlDetails.Expanded = !this._SimpleMode;
                }
            }
        }

        /// <summary>
        /// Lecture Seule à la fin ?
        /// </summary>
        public bool ViewOnly
        {
            get => _ViewOnly;
            set
            {
                if (_ViewOnly != value)
                {
                    _ViewOnly = value;
                    // _ViewOnly must already hold the new value here, because InitReadOnly reads
                    // it. Rev -1 keeps btnClear disabled even when unlocked.
                    InitReadOnly(false, -1, 0);
                    // Entering view-only also switches to the flat list, and leaving it switches
                    // back to grouped mode.
                    this.SimpleMode = value;
                    // The panel is hidden, not just collapsed, so the user cannot expand it again
                    // while view-only.
                    epnlDetails.Visible = !value;
                }
            }
        }

        /// <summary>
        /// Data loader
        /// </summary>
        public IEnumerable<DocumentFileDescription> DocumentFileDescriptionList
        {
            get { return _DocumentFileDescriptionList; }
            set
            {
                // A null list is stored but nothing is rebound, so the previous rows stay in
                // bsDocumentList. At design time a non-null list is not stored at all.
                if (DesignMode || value is null)
                {
                    if (value is null)
                    {
                        // Storing null makes OnLoad and OnClear skip rebinding until a real list
                        // is set.
                        _DocumentFileDescriptionList = value;
                    }
                    return;
                }
                // The order is: rebind the source and apply the layout, align the panel, then
                // rebuild the text bindings.
                _DocumentFileDescriptionList = value;
                OnDocumentFileDescriptionListChanged();
                // If this changes Expanded, Init_Advance regroups the tree again and restores the
                // selection.
                epnlDetails.Expanded = !_SimpleMode;
                InitAdvDataBindings();
            }
        }

        #endregion Properties

        #region Methode
        public DocFileList()
        {
            // Runs before the DPI scaling below, which reads the sizes the designer set.
            InitializeComponent();

            // Only the width is scaled for DPI. The height is left to docking.
            this.epnlDetails.Size = new Size(DpiManager.GetDefault().GetX(this.epnlDetails.Size.Width), this.epnlDetails.Size.Height);
            // pictureBox5 is the lock marker that InitReadOnly shows for locked items. Its image
            // is replaced by a copy scaled to the DPI.
            this.pictureBox5.Image = ValvoNia.Base.Extensions.ImageExtensions.ResizeImage(this.pictureBox5.Image, DpiManager.GetDefault().Get(this.pictureBox5.Image.Size));
        }
        #endregion Methode

        #region Events
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Repeats the setter's binding once the base load has run, so a list assigned earlier
            // is shown with the final SimpleMode and fresh bindings.
            if (!DesignMode) // Must Be Call At The End
            {
                this.OnDocumentFileDescriptionListChanged();
                epnlDetails.Expanded = !SimpleMode;
                InitAdvDataBindings();
            }
        }

        /// <summary>
        /// The components container owns bsDocumentList and both image lists, so they are disposed
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// For a null list nothing happens, and the BindingSource keeps its previous data.
        /// </summary>
        private void OnDocumentFileDescriptionListChanged()
        {
            if (DocumentFileDescriptionList is not null)
            {
                this.bsDocumentList.DataSource = DocumentFileDescriptionList;

                AdvBindingsUpdate(SimpleMode);
            }
        }

        /// <summary>
        /// Also called by Init_Advance with the mode taken from the panel's new expanded state.
        /// </summary>
        private void AdvBindingsUpdate(bool aSimpleMode)
        {
            this.AdvNodeBindingUpdate(aSimpleMode);
        }

        /// <summary>
        /// btnDocSuppr and btnAddDoc always end disabled, and the file name is editable unless
        /// aLock &lt; -1. For example, Lock -1 locks the file fields but keeps the name editable,
        /// while Lock -2 also makes the name read-only.
        /// </summary>
        private void InitReadOnly(bool aLocked, int aRev, int aLock = 0)
        {
            // These reset values come first, so each call starts from an editable name and
            // disabled document buttons, whatever SetReadOnly set before.
            this.tbFilNam.ReadOnly = false;
            this.btnDocSuppr.Enabled = false;
            this.btnAddDoc.Enabled = false;
            // The lock picture is visible exactly when aLocked is true.
            this.pictureBox5.Visible = aLocked;
            // gpDocument holds the name box and the document buttons. In view-only mode the whole
            // group is disabled, whatever the lock.
            this.gpDocument.Enabled = !this._ViewOnly;
            // In view-only mode btnEdit shows no sub-item popup, so Document and Save As are out
            // of reach.
            this.btnEdit.ShowSubItems = !this._ViewOnly;

            if (!aLocked && !this._ViewOnly)
            {
                // Clearing is offered only for a revision above zero. Rev 0 and the -1 passed by
                // ViewOnly both leave it off.
                this.btnClear.Enabled = aRev > 0;
                this.btnBrowse.Enabled = true;
                this.btnRefMat.Enabled = true;
                this.btnEditFile.Enabled = true;
                this.tbRevMatiFic.ReadOnly = false;
                return;
            }

            // Locked or view-only: every file action is disabled and the comment box becomes
            // read-only.
            this.btnClear.Enabled = false;
            this.btnBrowse.Enabled = false;
            this.btnRefMat.Enabled = false;
            this.btnEditFile.Enabled = false;
            this.tbRevMatiFic.ReadOnly = true;

            // Only reached when locked or view-only, so an unlocked item never gets a read-only
            // name.
            if (aLock < -1)
            {
                this.tbFilNam.ReadOnly = true;
                this.btnDocSuppr.Enabled = false;
                this.btnAddDoc.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the same rebind as the list setter, but with the list already stored and without
        /// touching epnlDetails.
        /// </summary>
        private void OnClear(object sender, EventArgs e)
        {
            this.OnDocumentFileDescriptionListChanged();
            InitAdvDataBindings();
        }

        /// <summary>
        /// Opens the BindingSource's current item, which follows the tree selection.
        /// </summary>
        private void OnEditButton_Click(object pSender, EventArgs pE)
        {
            // The as cast gives null when there is no current item, and OpenFile then does
            // nothing.
            DocumentFileDescription item = this.bsDocumentList.Current as DocumentFileDescription;
            OpenFile(item);
        }

        private void OnSaveAs_Click(object pSender, EventArgs pE)
        {
            DocumentFileDescription item = this.bsDocumentList.Current as DocumentFileDescription;
            SaveFileAs(item);
        }

        private void OnPopupItemOpen(object pSender, EventArgs pE)
        {
            // Every popup opening turns the Document item off. Only InitReadOnly, on the next
            // current-item change, turns it back on.
            if (this.btnEditFile.Enabled)
            {
                this.btnEditFile.Enabled = !this.btnEditFile.Enabled;
            }
        }

        /// <summary>
        /// Uses the current item of the BindingSource, not the data of e.Node.
        /// </summary>
        private void advTree1_NodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            DocumentFileDescription item = this.bsDocumentList.Current as DocumentFileDescription;
            OpenFile(item);
        }

        /// <summary>
        /// Open a document using standard application
        /// </summary>
        /// <param name="val"></param>
        private void OpenFile(DocumentFileDescription val)
        {
            if (val != null)
            {
                string fileName = val.FullPath;
                FileInfo file = new FileInfo(fileName);
                // A missing file is ignored without any message.
                if (file.Exists)
                {
                    this.OpenFile(fileName);
                }
            }
        }

        /// <summary>
        /// Save the document using Save as
        /// </summary>
        /// <param name="val"></param>
        private void SaveFileAs(DocumentFileDescription val)
        {
            if (val != null)
            {
                string fileName = val.FullPath;
                FileInfo file = new FileInfo(fileName);
                if (file.Exists)
                {
                    // GetExtension keeps the leading dot, for example ".pdf".
                    this.sfdFile.DefaultExt = Path.GetExtension(fileName);
                    // let the user navigate to and choose 
                    // where to save the file
                    this.sfdFile.FileName = val.FileName;
                    // Cancelling or closing the dialog leaves everything unchanged.
                    if (this.sfdFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    // overwrite the file
                    try
                    {
                        // The overwrite flag lets the copy replace a file the user chose in the
                        // dialog.
                        File.Copy(fileName, this.sfdFile.FileName, true);
                    }
                    catch (Exception exc) when (exc is IOException || exc is UnauthorizedAccessException)
                    {
                        // Only IO and access errors get a message. Other exception types are not
                        // caught here.
                        ElnoRa.MessageBox.Show(exc.Message, Traduction.TradWord("Error"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Open a file using the application by default (of windows)
        /// or open the file with a specific application
        /// </summary>
        /// <param name="fileName">path of file was open</param>
        private void OpenFile(string fileName)
        {
            // By default path of application is the file's path
            ProcessStartInfo psi = new ProcessStartInfo(fileName);
            // Shell execution is what lets a document path, rather than an executable, be started
            // through its file association and verb.
            psi.UseShellExecute = true;
            // set to open it (ShellExecute must be open)
            psi.Verb = "open";

            // start application by default for this file type
            try
            {
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // if no app is found to open file (error code 1155)
                if (ex.NativeErrorCode == 1155)
                {
                    try
                    {
                        // clear Verb data it is not necessary
                        psi.Verb = "";
                        // Retrying with an empty verb lets the shell use the file type's default
                        // verb instead of "open".
                        Process.Start(psi);
                    }
                    catch (System.Exception ex2)
                    {
                        // please choose an app
                        ElnoRa.MessageBox.Show(ex2.Message, Traduction.TradWord("Error"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                    }
                }
                else
                {
                    // Any other Win32 error code is shown with its system message and no retry.
                    ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("Error"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                }
            }
            catch (Exception exc)
            {
                // Together with the Win32 catch, this means no exception from Process.Start leaves
                // this method.
                ElnoRa.MessageBox.Show(exc.Message, Traduction.TradWord("Error"), ValvoNia.Base.Enums.SP_Message_Image.Error);
            }
        }

        /// <summary>
        /// Runs for each node the tree creates from data. Nodes whose data item is not a
        /// DocumentFileDescription keep their default image.
        /// </summary>
        private void OnAdvTree1_DataNodeCreated(object sender, DevComponents.DotNetBar.Controls.DataNodeEventArgs e)
        {
            var DocumentFileDescriptionNode = e.DataItem as DocumentFileDescription;
            if (DocumentFileDescriptionNode != null)
            {
                byte[] icon = DocumentFileDescriptionNode.Icon;
                // A null or empty Icon array leaves the node without a picture.
                if (icon != null && icon.Length != 0)
                {
                    // The MemoryStream is left open because a GDI+ Bitmap needs its source stream
                    // for as long as the image lives.
                    Bitmap sprite = new Bitmap(new MemoryStream(DocumentFileDescriptionNode.Icon));
                    e.Node.Image = sprite;
                }
            }
        }

        /// <summary>
        /// Change l'affichage de l'item (révision et taille de fichier)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdvTree1_Format(object sender, DevComponents.DotNetBar.Controls.TreeConvertEventArgs e)
        {
            // Any other field is shown without formatting.
            switch (e.FieldName)
            {
                case "Rev":
                    // The pattern itself goes through Traduction, so a translation may change it.
                    // Rev 3 gives "V03", and 123 gives "V123".
                    e.Value = string.Format(Traduction.TradWord("V{0:00}"), e.Value.ToInt32(0));
                    break;
                case "FileSize":
                    e.Value = FileSizeFormater.StrFormatByteSize(e.Value.ToInt32(0));
                    break;
            }
        }

        private void BsCurrentItemChanged(object sender, EventArgs e)
        {
            var documentFile = this.bsDocumentList.Current as DocumentFileDescription;

            // With no current item, for example an empty list, only the icon is cleared and the
            // buttons keep their last state.
            if (documentFile == null)
            {
                pbIcon.Image = null;
                return;
            }

            if (documentFile.Icon != null && documentFile.Icon.Length != 0)
            {
                // The stream is not disposed, for the same GDI+ reason. The one Bitmap instance is
                // shared by pbIcon and the tree node.
                Stream stream = new MemoryStream(documentFile.Icon);
                Bitmap sprite = new Bitmap(stream, true);

                pbIcon.Image = sprite;

                // Nodes are keyed by the item instance itself, so the lookup needs the same object
                // that the BindingSource holds.
                DevComponents.AdvTree.Node item = this.advTree1.FindNodeByDataKey(documentFile);

                if (item != null)
                {
                    Image oldImage = item.Image;
                    item.Image = sprite;
                    // The old image is disposed only after the node holds the new one, so the node
                    // never points at a disposed bitmap.
                    oldImage?.Dispose();
                }
            }
            else
            {
                pbIcon.Image = null;

                DevComponents.AdvTree.Node item = this.advTree1.FindNodeByDataKey(documentFile);

                if (item != null)
                {
                    // Clears an image set earlier for this node, so an item whose icon was removed
                    // shows none.
                    item.Image = null;
                }
            }

            int rev = documentFile.Rev;
            int lck = documentFile.Lock;

            // Any negative Lock counts as locked. InitReadOnly applies the stricter < -1 rule on
            // top of this.
            bool lockMode = lck < 0;

            // For example, Rev 2 with Lock 0 gives lockMode false and enables btnClear. Rev 2 with
            // Lock -3 gives lockMode true, turns every file button off and makes the name
            // read-only.
            this.InitReadOnly(lockMode, rev, lck);
        }

        /// <summary>
        /// A utiliser pour enlever les "en tête" dans les catégories
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdvTree1_ColumnCreated(object sender, DevComponents.DotNetBar.Controls.DataColumnEventArgs e)
        {
            // Clearing the header text leaves category rows without a column caption.
            e.ColumnHeader.Text = "";
        }

        /// <summary>
        /// Wired to the comment box's Validated event, so it runs each time focus leaves that box
        /// after an edit.
        /// </summary>
        private void OnValidated(object sender, EventArgs e)
        {
            // Saves only when the bound source is a Document_Table. A list of any other type is
            // not persisted here.
            var lDocumentList = this.bsDocumentList.DataSource as NormeLin.Base.Document.Document_Table;
            if (lDocumentList != null)
            {
                lDocumentList.FactorySave(false);
            }
        }

        private void Init_Advance(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
        {
            // The selection is captured before regrouping, because AdvBindingsUpdate rebuilds the
            // nodes and the old node is lost.
            DocumentFileDescription selected = null;
            if (this.advTree1.SelectedIndex >= 0)
            {
                selected = (DocumentFileDescription)this.advTree1.SelectedValue;
            }

            // The field is set directly rather than through SimpleMode, whose setter would write
            // epnlDetails.Expanded back from inside this handler.
            this._SimpleMode = !e.NewExpandedValue;
            this.AdvBindingsUpdate(this._SimpleMode);
            // Clearing the selection first means that if no node matches, nothing stays selected.
            this.advTree1.SelectedIndex = -1;

            if (selected != null)
            {
                // Only top-level nodes are looped over here. GetLastNode goes down into their
                // children, which is where items sit under extension groups.
                foreach (DevComponents.AdvTree.Node node in this.advTree1.Nodes)
                {
                    // In grouped mode a node must match both Number and Rev. In flat mode the
                    // first node with the same Number wins.
                    DevComponents.AdvTree.Node result = this.GetLastNode(node, !this._SimpleMode, selected.Number, selected.Rev);
                    if (result != null)
                    {
                        // For example, switching to flat mode with Number 12 Rev 3 selected picks
                        // the first node with Number 12, which may show another revision.
                        this.advTree1.SelectedNode = result;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs from the setter, OnLoad and OnClear. The Clear calls come first, since WinForms
        /// rejects a second binding to the same property.
        /// </summary>
        private void InitAdvDataBindings()
        {
            // Clearing and rebuilding here lets this method run again and again without stacking
            // bindings on these two controls.
            this.tbFilSiz.DataBindings.Clear();
            Binding obFileSize = new Binding("Text", this.bsDocumentList, "FileSize",
                true, DataSourceUpdateMode.OnPropertyChanged);
            // Only the shown text changes. The control displays the formatted size while the item
            // keeps its number.
            obFileSize.Format += (sender, e) => e.Value = FileSizeFormater.StrFormatByteSize(e.Value.ToInt32(0));
            this.tbFilSiz.DataBindings.Add(obFileSize);

            this.gpFile.DataBindings.Clear();
            Binding binding = new Binding("Text", this.bsDocumentList, "Rev",
                true, DataSourceUpdateMode.OnPropertyChanged);
            // The group panel caption shows the revision, for example Rev 7 shown as "Revision
            // V07".
            binding.Format += (sender, e) => e.Value = string.Format(Traduction.TradWord("Revision V{0:00}"), e.Value.ToInt32(0));
            this.gpFile.DataBindings.Add(binding);
        }
        #endregion Events

        #region Ateliers

        /// <summary>
        /// The default false gives grouped mode.
        /// </summary>
        private void AdvNodeBindingUpdate(bool aSimpleMode = false)
        {
            // Both modes show FileName on the nodes; only the grouping member differs.
            if (aSimpleMode)
            {
                // An empty GroupingMembers gives a flat list of file names.
                this.advTree1.GroupingMembers = "";
                this.advTree1.DisplayMembers = "FileName";
            }
            else
            {
                this.advTree1.GroupingMembers = "FileExtension";
                this.advTree1.DisplayMembers = "FileName";
                // The style is copied so that changes made through the tree do not alter the
                // shared category style.
                elementStyle2 = ValvoNia.UI.Variables.CategoryElementStyle.Copy();
                advTree1.Styles.Add(this.elementStyle2);
                advTree1.GroupNodeStyle = this.elementStyle2;
                // Triangle buttons let the user fold and unfold the extension groups.
                this.advTree1.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            }
            // Keeps the field in step with the mode actually applied to the tree.
            this._SimpleMode = aSimpleMode;
        }

        /// <summary>
        /// Depth-first search that returns the first match. Nodes without an item are only searched
        /// through their children.
        /// </summary>
        private DevComponents.AdvTree.Node GetLastNode(DevComponents.AdvTree.Node node, bool pCheckRev, int pNbr, int pVal)
        {
            // A null DataKey casts to null without error, and such a node is then only searched
            // through its children.
            DocumentFileDescription item = (DocumentFileDescription)node.DataKey;

            // With pCheckRev true, Number 12 and Rev 3 match only that revision. With it false,
            // any node with Number 12 matches and pVal is ignored.
            if (item != null && pCheckRev && item.Number == pNbr && item.Rev == pVal)
            {
                return node;
            }

            if (item != null && !pCheckRev && item.Number == pNbr)
            {
                return node;
            }

            // Looking for wished node in chils-level

            foreach (DevComponents.AdvTree.Node _node in node.Nodes)
            {
                // The parent is tested before its children and the children in order, so the first
                // match met in that order wins.
                DevComponents.AdvTree.Node result = this.GetLastNode(_node, pCheckRev, pNbr, pVal);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }

        /// <summary>
        /// Later InitReadOnly calls, made on each current-item change, reset tbFilNam.ReadOnly,
        /// btnDocSuppr and btnAddDoc again.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            this.tbFilNam.ReadOnly = value;
            // Also disables the name box. InitReadOnly never touches Enabled, so the box stays
            // disabled until SetReadOnly(false) is called.
            this.tbFilNam.Enabled = !value;
            this.btnDocSuppr.Enabled = !value;
            this.btnAddDoc.Enabled = !value;
        }
        #endregion Ateliers

        #region Component Designer

        /// <summary>
        /// Creates the controls and wires their events. The tree's DataSource and the fixed
        /// FileName, FullPath, Description, RedDat and RevDat bindings all point at bsDocumentList,
        /// so they follow the same current item. The tree starts in tile view showing
        /// FileExtension, until AdvNodeBindingUpdate sets FileName.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DocFileList));
            this.components = new System.ComponentModel.Container();
            this.advTree1 = new ElnoRa.SpTreeView();
            this.bsDocumentList = new System.Windows.Forms.BindingSource(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.node1 = new DevComponents.AdvTree.Node();
            this.tbRevMatiFic = new ElnoRa.SPTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.btnRefMat = new DevComponents.DotNetBar.ButtonX();
            this.tbFilSiz = new ElnoRa.SPTextBox();
            this.btnClear = new DevComponents.DotNetBar.ButtonX();
            this.tbPath = new ElnoRa.SPTextBox();
            this.btnEdit = new DevComponents.DotNetBar.ButtonX();
            this.btnEditFile = new DevComponents.DotNetBar.ButtonItem();
            this.btnSaveAs = new DevComponents.DotNetBar.ButtonItem();
            this.btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblRedDat = new DevComponents.DotNetBar.LabelX();
            this.lblDocName = new DevComponents.DotNetBar.LabelX();
            this.tbFilNam = new ElnoRa.SPTextBox();
            this.gpFile = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblRevDatm = new DevComponents.DotNetBar.LabelX();
            this.lblRedDatc = new DevComponents.DotNetBar.LabelX();
            this.tbRevDatFic = new ElnoRa.SPTextBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gpDocument = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnDocSuppr = new DevComponents.DotNetBar.ButtonX();
            this.btnNewRevision = new DevComponents.DotNetBar.ButtonX();
            this.btnAddDoc = new DevComponents.DotNetBar.ButtonX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.sfdFile = new System.Windows.Forms.SaveFileDialog();
            this.epnlDetails = new DevComponents.DotNetBar.ExpandablePanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ilLckType = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDocumentList)).BeginInit();
            this.gpFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.gpDocument.SuspendLayout();
            this.epnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.AllowUserToResizeColumns = false;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree1.DataSource = this.bsDocumentList;
            this.advTree1.DisplayMembers = "FileExtension";
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.EnableMassageOverlay = false;
            this.advTree1.EnableWaitAnim = false;
            this.advTree1.ExpandLineColor = System.Drawing.Color.Black;
            this.advTree1.ExpandNodeOnDoubleClick = true;
            this.advTree1.FormattingEnabled = true;
            this.advTree1.LicenseKey = "YOUR-LICENSE-KEY";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Menu = null;
            this.advTree1.MessageOverlay = "";
            this.advTree1.Name = "advTree1";
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(431, 453);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.SuspendExpandChanging = false;
            this.advTree1.TabIndex = 0;
            this.advTree1.TileGroupLineColor = System.Drawing.Color.Transparent;
            this.advTree1.TileSize = new System.Drawing.Size(200, 75);
            this.advTree1.UnfocusedSelectedNodeTextcolor = default;
            this.advTree1.View = DevComponents.AdvTree.eView.Tile;
            this.advTree1.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTree1_NodeDoubleClick);
            this.advTree1.Format += new DevComponents.DotNetBar.Controls.TreeConvertEventHandler(this.OnAdvTree1_Format);
            this.advTree1.DataNodeCreated += new DevComponents.DotNetBar.Controls.DataNodeEventHandler(this.OnAdvTree1_DataNodeCreated);
            this.advTree1.DataColumnCreated += new DevComponents.DotNetBar.Controls.DataColumnEventHandler(this.AdvTree1_ColumnCreated);
            // 
            // bsDocumentList
            // 
            this.bsDocumentList.DataSource = typeof(DocumentFileDescription);
            this.bsDocumentList.CurrentItemChanged += new System.EventHandler(this.BsCurrentItemChanged);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // tbRevMatiFic
            // 
            this.tbRevMatiFic.Border.Class = "TextBoxBorder";
            this.tbRevMatiFic.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRevMatiFic.DataBindings.Add(new Binding("Text", this.bsDocumentList, "Description", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbRevMatiFic.DisabledBackColor = System.Drawing.Color.White;
            this.tbRevMatiFic.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbRevMatiFic.FocusHighlightEnabled = true;
            this.tbRevMatiFic.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbRevMatiFic.Location = new System.Drawing.Point(62, 108);
            this.tbRevMatiFic.Name = "tbRevMatiFic";
            this.tbRevMatiFic.Size = new System.Drawing.Size(227, 20);
            this.tbRevMatiFic.TabIndex = 15;
            this.tbRevMatiFic.Validated += new System.EventHandler(this.OnValidated);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(8, 106);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(48, 23);
            this.labelX2.TabIndex = 14;
            this.labelX2.Text = "Commentaire :";
            // 
            // btnRefMat
            // 
            this.btnRefMat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRefMat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnRefMat.Enabled = false;
            this.btnRefMat.Location = new System.Drawing.Point(223, 1);
            this.btnRefMat.Name = "btnRefMat";
            this.btnRefMat.Size = new System.Drawing.Size(64, 23);
            this.btnRefMat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnRefMat.TabIndex = 13;
            this.btnRefMat.Text = "Ajouter";
            // 
            // tbFilSiz
            // 
            this.tbFilSiz.Border.Class = "TextBoxBorder";
            this.tbFilSiz.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFilSiz.DisabledBackColor = System.Drawing.Color.White;
            this.tbFilSiz.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbFilSiz.FocusHighlightEnabled = true;
            this.tbFilSiz.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbFilSiz.Location = new System.Drawing.Point(62, 58);
            this.tbFilSiz.Name = "tbFilSiz";
            this.tbFilSiz.ReadOnly = true;
            this.tbFilSiz.Size = new System.Drawing.Size(227, 20);
            this.tbFilSiz.TabIndex = 12;
            this.tbFilSiz.WatermarkText = "Taille fichier";
            // 
            // btnClear
            // 
            this.btnClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClear.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClear.Enabled = false;
            this.btnClear.Location = new System.Drawing.Point(223, 135);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(65, 23);
            this.btnClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "Vider";
            // 
            // tbPath
            // 
            this.tbPath.Border.Class = "TextBoxBorder";
            this.tbPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbPath.DataBindings.Add(new Binding("Text", this.bsDocumentList, "FullPath", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbPath.DisabledBackColor = System.Drawing.Color.White;
            this.tbPath.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbPath.FocusHighlightEnabled = true;
            this.tbPath.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbPath.Location = new System.Drawing.Point(62, 33);
            this.tbPath.Name = "tbPath";
            this.tbPath.ReadOnly = true;
            this.tbPath.Size = new System.Drawing.Size(227, 20);
            this.tbPath.TabIndex = 8;
            this.tbPath.WatermarkText = "Chemin fichier";
            // 
            // btnEdit
            // 
            this.btnEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnEdit.Location = new System.Drawing.Point(81, 135);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(65, 23);
            this.btnEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnEditFile,
            this.btnSaveAs});
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "Editer ";
            this.btnEdit.PopupOpen += new System.EventHandler(this.OnPopupItemOpen);
            this.btnEdit.Click += new System.EventHandler(this.OnEditButton_Click);
            // 
            // btnEditFile
            // 
            this.btnEditFile.Enabled = false;
            this.btnEditFile.GlobalItem = false;
            this.btnEditFile.Name = "btnEditFile";
            this.btnEditFile.Text = "Document";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.GlobalItem = false;
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Text = "&Enregistrer Sous...";
            this.btnSaveAs.Click += new System.EventHandler(this.OnSaveAs_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowse.Enabled = false;
            this.btnBrowse.Location = new System.Drawing.Point(152, 135);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(65, 23);
            this.btnBrowse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Parcourir";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(62, 1);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 3;
            this.labelX1.Text = "Date";
            // 
            // lblRedDat
            // 
            this.lblRedDat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRedDat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRedDat.DataBindings.Add(new Binding("Text", this.bsDocumentList, "RedDat", true, DataSourceUpdateMode.OnPropertyChanged));
            this.lblRedDat.Location = new System.Drawing.Point(177, -3);
            this.lblRedDat.Name = "lblRedDat";
            this.lblRedDat.Size = new System.Drawing.Size(75, 23);
            this.lblRedDat.TabIndex = 2;
            this.lblRedDat.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // lblDocName
            // 
            this.lblDocName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDocName.Location = new System.Drawing.Point(10, -2);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Size = new System.Drawing.Size(75, 23);
            this.lblDocName.TabIndex = 1;
            this.lblDocName.Text = "Nom du fichier :";
            // 
            // tbFilNam
            // 
            this.tbFilNam.Border.Class = "TextBoxBorder";
            this.tbFilNam.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbFilNam.DataBindings.Add(new Binding("Text", this.bsDocumentList, "FileName", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbFilNam.DisabledBackColor = System.Drawing.Color.White;
            this.tbFilNam.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbFilNam.FocusHighlightEnabled = true;
            this.tbFilNam.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbFilNam.Location = new System.Drawing.Point(8, 21);
            this.tbFilNam.Name = "tbFilNam";
            this.tbFilNam.Size = new System.Drawing.Size(209, 20);
            this.tbFilNam.TabIndex = 0;
            // 
            // gpFile
            // 
            this.gpFile.BackColor = System.Drawing.Color.Transparent;
            this.gpFile.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpFile.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpFile.Controls.Add(this.lblRevDatm);
            this.gpFile.Controls.Add(this.lblRedDatc);
            this.gpFile.Controls.Add(this.tbRevDatFic);
            this.gpFile.Controls.Add(this.pictureBox5);
            this.gpFile.Controls.Add(this.btnEdit);
            this.gpFile.Controls.Add(this.tbRevMatiFic);
            this.gpFile.Controls.Add(this.btnRefMat);
            this.gpFile.Controls.Add(this.labelX2);
            this.gpFile.Controls.Add(this.pbIcon);
            this.gpFile.Controls.Add(this.tbFilSiz);
            this.gpFile.Controls.Add(this.labelX1);
            this.gpFile.Controls.Add(this.btnBrowse);
            this.gpFile.Controls.Add(this.btnClear);
            this.gpFile.Controls.Add(this.tbPath);
            this.gpFile.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpFile.Location = new System.Drawing.Point(3, 123);
            this.gpFile.Name = "gpFile";
            this.gpFile.Size = new System.Drawing.Size(304, 214);
            // 
            // 
            // 
            this.gpFile.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpFile.Style.BackColorGradientAngle = 90;
            this.gpFile.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpFile.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFile.Style.BorderBottomWidth = 1;
            this.gpFile.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpFile.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFile.Style.BorderLeftWidth = 1;
            this.gpFile.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFile.Style.BorderRightWidth = 1;
            this.gpFile.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpFile.Style.BorderTopWidth = 1;
            this.gpFile.Style.CornerDiameter = 4;
            this.gpFile.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpFile.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpFile.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpFile.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpFile.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpFile.TabIndex = 1;
            this.gpFile.Text = "Document";
            // 
            // lblRevDatm
            // 
            this.lblRevDatm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRevDatm.DataBindings.Add(new Binding("Text", this.bsDocumentList, "RevDat", true, DataSourceUpdateMode.OnPropertyChanged));
            this.lblRevDatm.Location = new System.Drawing.Point(150, 164);
            this.lblRevDatm.Name = "lblRevDatm";
            this.lblRevDatm.Size = new System.Drawing.Size(138, 23);
            this.lblRevDatm.TabIndex = 18;
            this.lblRevDatm.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblRedDatc
            // 
            this.lblRedDatc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRedDatc.DataBindings.Add(new Binding("Text", this.bsDocumentList, "RedDat", true, DataSourceUpdateMode.OnPropertyChanged));
            this.lblRedDatc.Location = new System.Drawing.Point(8, 164);
            this.lblRedDatc.Name = "lblRedDatc";
            this.lblRedDatc.Size = new System.Drawing.Size(138, 23);
            this.lblRedDatc.TabIndex = 17;
            this.lblRedDatc.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tbRevDatFic
            // 
            this.tbRevDatFic.Border.Class = "TextBoxBorder";
            this.tbRevDatFic.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbRevDatFic.DataBindings.Add(new Binding("Text", this.bsDocumentList, "RevDat", true, DataSourceUpdateMode.OnPropertyChanged));
            this.tbRevDatFic.DisabledBackColor = System.Drawing.Color.White;
            this.tbRevDatFic.FocusHighlightColor = System.Drawing.SystemColors.Control;
            this.tbRevDatFic.FocusHighlightEnabled = true;
            this.tbRevDatFic.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tbRevDatFic.Location = new System.Drawing.Point(62, 83);
            this.tbRevDatFic.Name = "tbRevDatFic";
            this.tbRevDatFic.ReadOnly = true;
            this.tbRevDatFic.Size = new System.Drawing.Size(227, 20);
            this.tbRevDatFic.TabIndex = 16;
            this.tbRevDatFic.WatermarkText = "Révision";
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(20, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(24, 24);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5.TabIndex = 3;
            this.pictureBox5.TabStop = false;
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(8, 35);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbIcon.TabIndex = 11;
            this.pbIcon.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(304, 3);
            this.panel1.TabIndex = 2;
            // 
            // gpDocument
            // 
            this.gpDocument.BackColor = System.Drawing.Color.Transparent;
            this.gpDocument.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpDocument.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpDocument.Controls.Add(this.btnDocSuppr);
            this.gpDocument.Controls.Add(this.btnNewRevision);
            this.gpDocument.Controls.Add(this.btnAddDoc);
            this.gpDocument.Controls.Add(this.btnAdd);
            this.gpDocument.Controls.Add(this.lblRedDat);
            this.gpDocument.Controls.Add(this.lblDocName);
            this.gpDocument.Controls.Add(this.tbFilNam);
            this.gpDocument.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpDocument.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpDocument.Location = new System.Drawing.Point(3, 23);
            this.gpDocument.Name = "gpDocument";
            this.gpDocument.Padding = new System.Windows.Forms.Padding(5);
            this.gpDocument.Size = new System.Drawing.Size(304, 97);
            // 
            // 
            // 
            this.gpDocument.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDocument.Style.BackColorGradientAngle = 90;
            this.gpDocument.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDocument.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDocument.Style.BorderBottomWidth = 1;
            this.gpDocument.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDocument.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDocument.Style.BorderLeftWidth = 1;
            this.gpDocument.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDocument.Style.BorderRightWidth = 1;
            this.gpDocument.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDocument.Style.BorderTopWidth = 1;
            this.gpDocument.Style.CornerDiameter = 4;
            this.gpDocument.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDocument.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDocument.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpDocument.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpDocument.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDocument.TabIndex = 0;
            this.gpDocument.Text = "Documents";
            // 
            // btnDocSuppr
            // 
            this.btnDocSuppr.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnDocSuppr.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnDocSuppr.Enabled = false;
            this.btnDocSuppr.Location = new System.Drawing.Point(9, 49);
            this.btnDocSuppr.Name = "btnDocSuppr";
            this.btnDocSuppr.Size = new System.Drawing.Size(74, 22);
            this.btnDocSuppr.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDocSuppr.TabIndex = 17;
            this.btnDocSuppr.Text = "Supprimer";
            // 
            // btnNewRevision
            // 
            this.btnNewRevision.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNewRevision.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnNewRevision.Enabled = false;
            this.btnNewRevision.Location = new System.Drawing.Point(119, 49);
            this.btnNewRevision.Name = "btnNewRevision";
            this.btnNewRevision.Size = new System.Drawing.Size(98, 22);
            this.btnNewRevision.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnNewRevision.TabIndex = 16;
            this.btnNewRevision.Text = "Créer une nouvelle";
            // 
            // btnAddDoc
            // 
            this.btnAddDoc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAddDoc.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAddDoc.Enabled = false;
            this.btnAddDoc.Location = new System.Drawing.Point(223, 20);
            this.btnAddDoc.Name = "btnAddDoc";
            this.btnAddDoc.Size = new System.Drawing.Size(68, 22);
            this.btnAddDoc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAddDoc.TabIndex = 15;
            this.btnAddDoc.Text = "Ajouter us Doc";
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(223, 49);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(68, 22);
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "Ajouter";
            // 
            // ofdFile
            // 
            this.ofdFile.Title = "Sélectionnez un fichier";
            // 
            // ilIcons
            // 
            this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // epnlDetails
            // 
            this.epnlDetails.CanvasColor = System.Drawing.SystemColors.Control;
            this.epnlDetails.CollapseDirection = DevComponents.DotNetBar.eCollapseDirection.RightToLeft;
            this.epnlDetails.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.epnlDetails.Controls.Add(this.gpFile);
            this.epnlDetails.Controls.Add(this.panel2);
            this.epnlDetails.Controls.Add(this.gpDocument);
            this.epnlDetails.Controls.Add(this.panel1);
            this.epnlDetails.DisabledBackColor = System.Drawing.Color.Empty;
            this.epnlDetails.Dock = System.Windows.Forms.DockStyle.Right;
            this.epnlDetails.HideControlsWhenCollapsed = true;
            this.epnlDetails.Location = new System.Drawing.Point(431, 0);
            this.epnlDetails.Name = "epnlDetails";
            this.epnlDetails.Padding = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.epnlDetails.Size = new System.Drawing.Size(310, 453);
            this.epnlDetails.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.epnlDetails.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epnlDetails.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.epnlDetails.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.epnlDetails.Style.GradientAngle = 90;
            this.epnlDetails.TabIndex = 4;
            this.epnlDetails.TitleHeight = 18;
            this.epnlDetails.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.epnlDetails.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.epnlDetails.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.epnlDetails.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.epnlDetails.TitleStyle.CornerDiameter = 3;
            this.epnlDetails.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.epnlDetails.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.epnlDetails.TitleStyle.GradientAngle = 90;
            this.epnlDetails.TitleText = "Attributs du fichier";
            this.epnlDetails.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.Init_Advance);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 120);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(304, 3);
            this.panel2.TabIndex = 3;
            // 
            // ilLckType
            // 
            this.ilLckType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLckType.ImageStream")));
            this.ilLckType.TransparentColor = System.Drawing.Color.Transparent;
            this.ilLckType.Images.SetKeyName(0, "VooltState");
            // 
            // DocFileList
            // 
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.epnlDetails);
            this.Name = "DocFileList";
            this.Size = new System.Drawing.Size(741, 453);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDocumentList)).EndInit();
            this.gpFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.gpDocument.ResumeLayout(false);
            this.epnlDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer

    }
}
