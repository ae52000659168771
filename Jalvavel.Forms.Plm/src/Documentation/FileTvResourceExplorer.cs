/*
 * Builds a tree view of documentation entries and raises NodeClick with the path or resource name
 * of the entry the user opens. AfficheArbre starts a background worker. Its DoWork adds a group of
 * release-note files found on disk, then leaves for embedded manifest resources under the
 * documentation prefix, preferring the current language's folder and then the fallback value 31.
 * RunWorkerCompleted re-enables the tree, opens the entry automatically when only one is present,
 * and sets done so that later calls skip rebuilding. Clicks, double-clicks and Enter or Space all
 * go through GetResourceNodeDirectory, which raises the event only for enabled leaves that carry a
 * Tag.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using MessageBox = ElnoRa.Data.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.Base.Log;

#endregion

namespace Jalvavel.Forms.Plm.Documentation
{
    public class FileTvResourceExplorer : SpUserControl
    {
        /// <summary>
        /// Set to true when a build finishes, including one that failed; once set, AfficheArbre no
        /// longer rebuilds the tree.
        /// </summary>
        bool done = false;
        MultiThreading multiThreading;
        /// <summary>
        /// Prefix matched against manifest resource names; DoWork appends a trailing backslash
        /// once, so later runs see it already terminated.
        /// </summary>
        string ressourcesDir = null;
        /// <summary>
        /// Folder on disk scanned for release-note files; a blank value skips that group.
        /// </summary>
        string releaseNotesPath = null;

        private System.ComponentModel.IContainer components;
        private SpBackgroundWorker backgroundWorker1;
        private ImageList imageList1;
        private SpTreeView mytvResourceFile;
        private ElementStyle elementStyle1;
        private SpNodeLevel rootNod;
        private NodeConnector nodeConnector1;

        /// <summary>
        /// Raised with the Tag of the opened node: a full file path for release-note leaves, a
        /// manifest resource name for documentation leaves.
        /// </summary>
        [System.ComponentModel.Category("SelbeRel")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Click sur un element")]
        public event NodeClickEventHandler NodeClick;

        public FileTvResourceExplorer(string ressourcesDir, string releaseNotesPath)
        {
            this.ressourcesDir = ressourcesDir;
            InitializeComponent();
            multiThreading = new MultiThreading(this.mytvResourceFile);

            this.releaseNotesPath = releaseNotesPath;
        }

        /// <summary>
        /// The background worker is disposed and cleared on every call, not only when disposing is
        /// true, before the component container is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            backgroundWorker1.Dispose();
            backgroundWorker1 = null;
            multiThreading = null;

            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTvResourceExplorer));
            this.backgroundWorker1 = new SpBackgroundWorker(this.components);
            this.imageList1 = new ImageList(this.components);
            this.mytvResourceFile = new SpTreeView();
            this.elementStyle1 = new ElementStyle();
            this.nodeConnector1 = new NodeConnector();
            this.rootNod = new SpNodeLevel();
            ((System.ComponentModel.ISupportInitialize)(this.mytvResourceFile)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "image0");
            this.imageList1.Images.SetKeyName(1, "image1");
            // 
            // mytvResourceFile
            // 
            this.mytvResourceFile.AccessibleRole = AccessibleRole.Outline;
            this.mytvResourceFile.AllowUserToResizeColumns = false;
            this.mytvResourceFile.BackColor = SystemColors.Window;
            this.mytvResourceFile.BackgroundStyle.Class = "TreeBorderKey";
            this.mytvResourceFile.BackgroundStyle.CornerType = eCornerType.Square;
            this.mytvResourceFile.ColumnsVisible = false;
            this.mytvResourceFile.Dock = DockStyle.Fill;
            this.mytvResourceFile.DoubleClickTogglesNode = false;
            this.mytvResourceFile.DragDropEnabled = false;
            this.mytvResourceFile.DragDropNodeCopyEnabled = false;
            this.mytvResourceFile.ExpandWidth = 14;
            this.mytvResourceFile.GridColumnLines = false;
            this.mytvResourceFile.GroupNodeStyle = this.elementStyle1;
            this.mytvResourceFile.ImageIndex = 0;
            this.mytvResourceFile.ImageList = this.imageList1;
            this.mytvResourceFile.LicenseKey = "<DOTNETBAR_LICENSE_KEY>";
            this.mytvResourceFile.Location = new Point(0, 0);
            this.mytvResourceFile.MultiSelectRule = eMultiSelectRule.AnyNode;
            this.mytvResourceFile.Name = "mytvResourceFile";
            this.mytvResourceFile.Nodes.AddRange(new DevComponents.AdvTree.Node[] { this.rootNod });
            this.mytvResourceFile.NodesConnector = this.nodeConnector1;
            this.mytvResourceFile.NodeSpacing = 5;
            this.mytvResourceFile.NodeStyle = this.elementStyle1;
            this.mytvResourceFile.PathSeparator = ";";
            this.mytvResourceFile.Size = new Size(253, 270);
            this.mytvResourceFile.Styles.Add(this.elementStyle1);
            this.mytvResourceFile.TabIndex = 1;
            this.mytvResourceFile.NodeClick += new TreeNodeMouseEventHandler(this.mytvCtrl_NodeClick);
            this.mytvResourceFile.NodeDoubleClick += new TreeNodeMouseEventHandler(this.mytvResourceFile_NodeDoubleClick);
            this.mytvResourceFile.KeyDown += new KeyEventHandler(this.mytvResourceFile_KeyDown);
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = SystemColors.ControlText;
            // 
            // rootNod
            // 
            this.rootNod.ClearTagWhenDispose = false;
            this.rootNod.Editable = false;
            this.rootNod.Expanded = true;
            this.rootNod.ExpandVisibility = eNodeExpandVisibility.Visible;
            this.rootNod.ID = -1;
            this.rootNod.Image = global::Jalvavel.Forms.Plm.Properties.Resources.RootNod_Image;
            this.rootNod.Level = Level.Null;
            this.rootNod.Name = "rootNod";
            this.rootNod.NodesColumnsHeaderVisible = false;
            this.rootNod.NodesIndent = -1;
            this.rootNod.ParentID = -1;
            this.rootNod.ParentNom = "";
            this.rootNod.Style = this.elementStyle1;
            // 
            // FileTvResourceExplorer
            // 
            this.Controls.Add(this.mytvResourceFile);
            this.Name = "FileTvResourceExplorer";
            this.Size = new Size(253, 270);
            ((System.ComponentModel.ISupportInitialize)(this.mytvResourceFile)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The argument comes from a node Tag cast with as, so a non-string Tag arrives here as
        /// null.
        /// </summary>
        protected virtual void OnNodeClick(string ResourceFilePath)
        {
            if (NodeClick != null)
                NodeClick(this, new NodeClickEventArgs(ResourceFilePath));
        }
        /// <summary>
        /// Cancellation is only requested, and the loop pumps messages with Application.DoEvents
        /// until the worker ends; that also lets RunWorkerCompleted run and set done, so no new
        /// build starts after it.
        /// </summary>
        public void AfficheArbre()
        {
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
            // Boucle d'attente
            while (backgroundWorker1.IsBusy)
                Application.DoEvents();

            if (!backgroundWorker1.IsBusy)
            {
                if (!done)
                {
                    // BeginUpdate and the disabled tree are undone by RunWorkerCompleted, which
                    // calls EndUpdate and re-enables it.
                    Cursor = Cursors.WaitCursor;
                    rootNod.Nodes.Clear();
                    mytvResourceFile.BeginUpdate();
                    mytvResourceFile.Enabled = false;
                    backgroundWorker1.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// True when the root holds exactly one child, the same case in which RunWorkerCompleted
        /// opens an entry automatically.
        /// </summary>
        public bool CanHideArbre()
        {
            return this.rootNod.Nodes.Count == 1;
        }


        /// <summary>
        /// Runs on the worker thread and adds nodes directly. The release-notes group is added
        /// before the documentation nodes, so it comes first under the root.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            rootNod.Expanded = true;

            if (!string.IsNullOrWhiteSpace(releaseNotesPath))
                TreeViewRessourcesNodeAccueil(releaseNotesPath, Traduction.TradWord("Notes de version"));

            if (!string.IsNullOrWhiteSpace(ressourcesDir))
            {
                // Ensures the separator before the folder name is appended, so "C:\Res" and
                // "C:\Res\" both give "C:\Res\Documentations\".
                if (!ressourcesDir.EndsWith(@"\"))
                    ressourcesDir += @"\";
                TreeViewRessourcesNode(ressourcesDir + @"Documentations\");
            }
        }

        /// <summary>
        /// Manifest resource names are matched by string prefix against dirpath rather than against
        /// a real directory. With no emplacement, TestNode returns rootNod itself, so entries go
        /// straight under the root.
        /// </summary>
        private void TreeViewRessourcesNode(string dirpath, string emplacement = null)
        {
            var nodeRacine = TestNode(rootNod, emplacement);

            string dirLangue = dirpath + Variables.Langue.GetDescription() + @"\";
            // Tries the current language's folder, then the fallback value 31, and finally the
            // base folder. dirLangue stays equal to dirpath only when neither language folder has
            // any resource.
            if (!RecupNomDossier(dirLangue))
            {
                dirLangue = dirpath + ((Langue)31).GetDescription() /* MSK: another version's language (the fallback folder msk), in no Langue member here (chosen value) */ + @"\";
                if (!RecupNomDossier(dirLangue))
                    dirLangue = dirpath;
            }
            // A matched language folder is listed flat under the root, and nothing else is
            // scanned.
            if (dirLangue != dirpath)
            {
                AjouteSousStructure(dirLangue, nodeRacine, (Level)1 /* niveau1 (another version): the document node, image 1 of the explorer's list */);
                return;
            }

            // Holds the first segment of the previous resource; a new language group is created
            // each time this segment differs from one resource to the next.
            string dirLangueFr = "";
            string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (var imageResourceName in manifestResourceNames.Where(name => name.StartsWith(dirLangue)))
            {
                // Example: with dirLangue "R\Documentations\", the name
                // "R\Documentations\xx.Guide.pdf" leaves "xx.Guide.pdf", which splits into three
                // parts, so "xx" is read as a language folder. "Guide.pdf" gives two parts and is
                // added directly.
                var restonom = imageResourceName.Substring(dirLangue.Length);
                var valueItem = restonom.Split('.');


                if (valueItem.Count() > 2)
                {
                    if (valueItem[0] != dirLangueFr)
                    {
                        dirLangueFr = valueItem[0];
                        // The segment is mapped back to a Langue through its description, and that
                        // member's name, translated, becomes the group label.
                        var langueParDescription = dirLangueFr.GetEnumValueFromDescription<Langue>();

                        var nodeLangue = new SpNodeLevel(Traduction.TradWord(langueParDescription.ToString()), 3, (Level)0 /* niveau0 (another version): the group node, image 0 of the explorer's list */);
                        nodeLangue.Tag = dirLangueFr;
                        nodeRacine.Nodes.Add(nodeLangue);

                        //les dossiers de la langue
                        AjouteSousStructure(dirLangue + dirLangueFr + @"\", nodeLangue, (Level)1 /* niveau1 */);
                        // A language group left with no leaves, for instance because the access
                        // check refused every document, is removed again.
                        if (nodeLangue.Nodes.Count == 0)
                            nodeRacine.Nodes.Remove(nodeLangue);
                    }
                }
                else
                {
                    // The full resource name is passed as the prefix, so this adds that resource
                    // and any other name starting with it.
                    AjouteSousStructure(dirLangue + restonom, nodeRacine, (Level)1 /* niveau1 */);
                }
            }
        }

        /// <summary>
        /// Pointe sur les fichiers contenus dans les sous répertoires de la langue
        /// </summary>
        private void TreeViewRessourcesNodeAccueil(string path, string emplacement = null)
        {
            // Works on files on disk, unlike the manifest-based methods; a missing folder adds
            // nothing, not even the group node.
            var dir = new DirectoryInfo(path);
            if (!dir.Exists) return;

            // Sets the priority order xps, pdf, html, each given a leading dot so it compares
            // equal to FileInfo.Extension; SupprimeDoublons keeps the earliest of these among
            // files sharing a base name.
            var extByOrder = new List<string>();
            string ext = DocumentationFileType.Xps.GetDescription();
            if (!ext.StartsWith("."))
                ext = "." + ext;
            extByOrder.Add(ext);
            ext = DocumentationFileType.Pdf.GetDescription();
            if (!ext.StartsWith("."))
                ext = "." + ext;
            extByOrder.Add(ext);
            ext = DocumentationFileType.Html.GetDescription();
            if (!ext.StartsWith("."))
                ext = "." + ext;
            extByOrder.Add(ext);

            var superResult = new List<FileInfo>();
            // Search order: the language pattern from GetDir, then the fallback language's
            // pattern, then every file with one of the three extensions; the method returns only
            // when all of these find nothing.
            string pattern = GetDir(Variables.Langue);
            IEnumerable<FileInfo> items = dir.EnumerateFiles(pattern);
            if (!items.Any())
            {
                if (Variables.Langue != (Langue)31 /* MSK (chosen value) */)
                {
                    pattern = GetDir((Langue)31 /* MSK (chosen value) */);
                    items = dir.EnumerateFiles(pattern);
                }
                if (!items.Any())
                {
                    foreach (var extension in extByOrder)
                    {
                        pattern = @"documentations\*" + extension;

                        items = dir.EnumerateFiles(pattern);
                        if (items.Any())
                            superResult.AddRange(items);
                    }
                    if (!superResult.Any())
                        return;
                }
            }

            // superResult is still empty when a language pattern matched, so the files from that
            // pattern are used instead.
            if (!superResult.Any())
                superResult.AddRange(items);

            SupprimeDoublons(ref superResult, extByOrder);

            // The group node is created only after a non-empty search, and it is labelled with
            // emplacement.
            var nodeRacine = TestNode(rootNod, emplacement);
            AjouteStructure(superResult, nodeRacine, (Level)1 /* niveau1 */);
        }

        private void SupprimeDoublons(ref List<FileInfo> items, List<string> extByOrder)
        {
            var listeASupprimer = new List<string>();
            // Sorting newest first also sets the order in which AjouteStructure adds the leaves.
            items = items.OrderByDescending(f => f.LastWriteTimeUtc).ToList();

            foreach (var ext in extByOrder)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    FileInfo not = items[i];

                    var name = Path.GetFileNameWithoutExtension(not.FullName);

                    // Extensions are compared with case-sensitive equality, so a file whose
                    // extension is outside the list, ".PDF" included, is removed.
                    if (!extByOrder.Contains(not.Extension))
                        listeASupprimer.Add((not.FullName));
                    else if (ext == not.Extension)
                    {
                        // Example: with Notes.xps, Notes.pdf and Notes.html, the ".xps" pass keeps
                        // Notes.xps and marks the other two. In the ".pdf" pass Notes.pdf is
                        // already marked and marks nothing, so only Notes.xps remains.
                        if (!listeASupprimer.Contains(not.FullName))
                            for (int ind = 0; ind < items.Count; ind++)
                            {
                                var chercheDoublon = items[ind];
                                if (chercheDoublon != not)
                                    if (Path.GetFileNameWithoutExtension(chercheDoublon.FullName) == name)
                                        listeASupprimer.Add(chercheDoublon.FullName);
                            }
                    }
                }
            }

            // Removal happens after all passes and matches on full path, so the indices used above
            // stay valid.
            if (listeASupprimer.Count > 0)
                items.RemoveAll(not => listeASupprimer.Contains(not.FullName));
        }

        /// <summary>
        /// Adds one leaf for each manifest resource whose name starts with RootDir and passes the
        /// access check, all directly under nodeRacine with no nesting.
        /// </summary>
        private void AjouteSousStructure(string RootDir, DevComponents.AdvTree.Node nodeRacine, Level niveau)
        {
            string[] extByOrder = new[] { DocumentationFileType.Chm.GetDescription(), DocumentationFileType.Pdf.GetDescription(), DocumentationFileType.Xps.GetDescription() };
            string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();

            foreach (var imageResourceName in manifestResourceNames.Where(name => name.StartsWith(RootDir)))
            {
                if (!ParamDroitsAcces.IsResourceDocumentGranted(imageResourceName))
                    continue;

                var valueItem = imageResourceName.Split('.');

                string docName = "";
                // The label is the segment before the extension when the lowercased last segment
                // equals one of the chm, pdf or xps descriptions, and the last segment otherwise.
                if (extByOrder.Contains(valueItem[valueItem.Length - 1].ToLower()))
                    docName = valueItem[valueItem.Length - 2];
                else
                    docName = valueItem[valueItem.Length - 1];

                //creation des noeuds
                DevComponents.AdvTree.Node nod = new SpNodeLevel(docName, nodeRacine.Level + 1, niveau);
                // The Tag keeps the full resource name, which NodeClick later delivers.
                nod.Tag = imageResourceName;
                nod.ExpandVisibility = eNodeExpandVisibility.Hidden;
                nod.Enabled = ParamDroitsAcces.IsResourceDocumentGranted(imageResourceName);
                nodeRacine.Nodes.Add(nod);
            }
        }

        private void mytvCtrl_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            GetResourceNodeDirectory(e.Node);
        }

        private void mytvResourceFile_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
        {
            GetResourceNodeDirectory(e.Node);
        }

        /// <summary>
        /// Shared by click, double-click, Enter or Space, and auto-open. The event fires only for a
        /// node with Level at least 1, a non-null Tag, Enabled set and no children, so groups with
        /// children never fire it.
        /// </summary>
        void GetResourceNodeDirectory(DevComponents.AdvTree.Node node)
        {
            if (node != null && node.Level >= 1)
            {
                if (node.Tag != null)
                {
                    if (node.Enabled == true)
                    {
                        if (!node.HasChildNodes)
                            OnNodeClick(node.Tag as string);
                    }
                }
            }
        }


        /// <summary>
        /// True when at least one embedded resource name begins with dirLangue.
        /// </summary>
        private bool RecupNomDossier(string dirLangue)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceNames().Where
                                         (name => name.StartsWith(dirLangue)).Count() > 0;
        }

        /// <summary>
        /// Each leaf shows the file name with its extension and keeps the full path as Tag; a null
        /// sequence adds nothing.
        /// </summary>
        private void AjouteStructure(System.Collections.Generic.IEnumerable<FileInfo> items, DevComponents.AdvTree.Node nodeRacine, Level niveau)
        {
            if (items == null)
                return;

            foreach (var item in items)
            {
                DevComponents.AdvTree.Node nod = new SpNodeLevel(item.Name, nodeRacine.Level + 1, niveau);
                nod.Tag = item.FullName;

                nod.ExpandVisibility = eNodeExpandVisibility.Hidden;
                nodeRacine.Nodes.Add(nod);
            }
        }

        /// <summary>
        /// Builds an EnumerateFiles pattern and adds a leading dot to the mask if it has none. With
        /// the default mask, FRANCAIS gives "documentations\fr.*", value 31 gives
        /// "documentations\msk.*", and any other language gives "documentations.*".
        /// </summary>
        private string GetDir(Langue aLangue, string pMask = ".*")
        {
            string result = "documentations";

            if (!pMask.StartsWith("."))
                pMask = @"." + pMask;

            switch (aLangue)
            {
                case (Langue)31 /* MSK (chosen value) */:
                    {
                        result = result + @"\msk" + pMask;
                    }
                    break;
                case Langue.FRANCAIS:
                    {
                        result = result + @"\fr" + pMask;
                    }
                    break;
                default:
                    {
                        result += pMask;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Given a name, adds a group node whose text and Tag are that name and returns it, so
        /// callers attach leaves to it; given null, returns rootNod unchanged.
        /// </summary>
        private SpNodeLevel TestNode(SpNodeLevel rootNod, string ObjetName = null)
        {
            SpNodeLevel RootNode = rootNod;

            if (ObjetName != null)
            {
                var newNode = new SpNodeLevel(ObjetName, 2, (Level)0 /* niveau0 */);

                newNode.Tag = ObjetName;
                RootNode.Nodes.Add(newNode);
                RootNode = newNode;
            }
            return RootNode;
        }

        /// <summary>
        /// Errors are logged and shown, but the tree is still re-enabled and done is still set, so
        /// AfficheArbre will not retry.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log.WriteLog(e.Error, "", "", false);
                MessageBox.Show(e.Error);
            }


            // Auto-open: a single root child with no children is opened itself, and a single child
            // holding exactly one leaf is expanded and that leaf is opened. Any other shape waits
            // for the user.
            if (rootNod.Nodes.Count == 1)
            {
                if (rootNod.Nodes[0].Nodes.Count == 0)
                    MultiThreading.InvokeMethod(this, new MethodInvoker(delegate
                    {
                        GetResourceNodeDirectory(rootNod.Nodes[0]);
                    }));
                else if (rootNod.Nodes[0].Nodes.Count == 1)
                    MultiThreading.InvokeMethod(this, new MethodInvoker(delegate
                    {
                        rootNod.Nodes[0].Expand();
                        GetResourceNodeDirectory(rootNod.Nodes[0].Nodes[0]);
                    }));
            }

            done = true;
            mytvResourceFile.Enabled = true;
            mytvResourceFile.EndUpdate();
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Gives keyboard users the same open action as a click.
        /// </summary>
        private void mytvResourceFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
            {
                if (mytvResourceFile.SelectedNode != null)
                    GetResourceNodeDirectory(mytvResourceFile.SelectedNode);
            }
        }
    }
}
