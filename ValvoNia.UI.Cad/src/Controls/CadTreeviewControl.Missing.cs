using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Cad.Import;

namespace ValvoNia.UI.Cad.Controls
{
    /// <summary>
    /// The CAD import screens' file tree (in no part: only its node and event-args classes came; written from 116's STEP import
    /// screen manager, which sets the files, asks for the tree to be rebuilt, reads the picked node, adds its context-menu
    /// buttons and locks the part list). Each file of CadFileCollection is a FileNode, its parts PartNodes below it. A right
    /// click opens the context menu (ContextMenuPopupOpen first, ContextMenuButtonClick with the button as sender); the Delete
    /// key removes the picked part from its file and raises PartDeleted, unless the part list is locked.
    /// </summary>
    public class CadTreeviewControl : UserControl
    {
        public ElnoRa.SpTreeView sptvFiles;
        private ImageList icons;
        private SuperTooltip superTooltip;
        private ContextMenuBar contextMenuBar;
        private ButtonItem contextMenu;
        private bool partListLocked;

        public CadTreeviewControl()
        {
            this.sptvFiles = new ElnoRa.SpTreeView();
            this.icons = new ImageList();
            this.superTooltip = new SuperTooltip();
            this.contextMenuBar = new ContextMenuBar();
            this.contextMenu = new ButtonItem();

            this.sptvFiles.Dock = DockStyle.Fill;
            this.sptvFiles.Name = "sptvFiles";
            this.sptvFiles.KeyDown += SptvFiles_KeyDown;
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.PopupOpen += ContextMenu_PopupOpen;
            this.contextMenuBar.Items.Add(this.contextMenu);
            this.contextMenuBar.SetContextMenuEx(this.sptvFiles, this.contextMenu);
            this.Controls.Add(this.sptvFiles);
            this.Name = "CadTreeviewControl";
        }

        /// <summary>Raised when one of the context-menu buttons is clicked (sender: the button).</summary>
        public event EventHandler ContextMenuButtonClick;

        /// <summary>Raised before the context menu opens.</summary>
        public event EventHandler ContextMenuPopupOpen;

        /// <summary>Raised after a part node was added to a file (written from 116's DXF import screen, which hands the new node on; no piece of this version shows the tree adding one, so it is not raised here).</summary>
        public event EventHandler<CadTreeviewControlNodeAddedEventArgs> NewPartAdded;

        /// <summary>Raised after a part was removed from its file.</summary>
        public event EventHandler PartDeleted;

        /// <summary>The files the tree shows; UpdateTreeView builds the nodes from them.</summary>
        public CadImportFileCollection CadFileCollection { get; set; }

        /// <summary>Adds a button or label at the end of the context menu.</summary>
        public void AddContextMenuButton(BaseItem item)
        {
            this.contextMenu.SubItems.Add(item);
            if (item is ButtonItem)
            {
                item.Click += (sender, e) => ContextMenuButtonClick?.Invoke(sender, e);
            }
        }

        /// <summary>Rebuilds the nodes: one FileNode per file, one PartNode per part below it.</summary>
        public void UpdateTreeView()
        {
            this.sptvFiles.BeginUpdate();
            this.sptvFiles.Nodes.Clear();
            if (this.CadFileCollection != null)
            {
                foreach (CadImportFile file in this.CadFileCollection.Files)
                {
                    FileNode fileNode = new FileNode(file, this.icons, this.superTooltip);
                    foreach (CadImportPart part in file.Parts)
                    {
                        fileNode.Nodes.Add(new PartNode(part, this.icons, this.sptvFiles.Styles, this.superTooltip, true));
                    }
                    this.sptvFiles.Nodes.Add(fileNode);
                }
            }
            this.sptvFiles.EndUpdate();
        }

        /// <summary>Parts can no longer be deleted from the tree.</summary>
        public void LockPartList()
        {
            this.partListLocked = true;
        }

        /// <summary>A report run (the import screen's lockReport): the files are only shown, so the part list is locked too (chosen).</summary>
        public void LockReport()
        {
            LockPartList();
        }

        private void ContextMenu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ContextMenuPopupOpen?.Invoke(this, EventArgs.Empty);
        }

        private void SptvFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || this.partListLocked)
                return;

            PartNode partNode = this.sptvFiles.SelectedNode as PartNode;
            FileNode fileNode = partNode?.Parent as FileNode;
            if (partNode == null || fileNode == null)
                return;

            fileNode.CadFile.Parts.Remove(partNode.CadPart);
            fileNode.Nodes.Remove(partNode);
            PartDeleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
