/*
 * Runs a documentation window with a docked navigation tree of documentation files beside two
 * viewers: one for XPS documents and one for every other file type. The constructor builds the
 * dock pane and the tree, and a toggle button shows or hides the pane. Clicking a tree node picks
 * the viewer from the file extension. It then loads the content from a file on disk if one exists,
 * otherwise from an embedded resource stream, and logs any load error. Disposal releases the tree
 * only after the base disposal succeeds.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Documentation
{
    public sealed class FormDocumentationCHMManager : Jalvavel.Forms.Data.FormStandardManager<FormDocumentationCHM>
    {
        /// <summary>
        /// Prefix for manifest resource names; it is joined with "NavigationDock.25x25.png" to find
        /// the dock pane icon.
        /// </summary>
        const string ResourcesMembers = "Jalvavel.Forms.Plm.Documentation.";
        const string ReleaseNotesFileName = @"Release Notes";

        #region Private attributes

        private ElnoRa.DockPanel _dockPaneNaviguation;
        private FileTvResourceExplorer _fileTvResourceExplorer;
        /// <summary>
        /// Set by the first node click, so the tree auto-hide attempt runs once per manager;
        /// nothing shown here resets it.
        /// </summary>
        private bool _onlyHideArbre;

        #endregion

        public FormDocumentationCHMManager()
            : base()
        {
            // Both viewers fill the same area, and each node click leaves exactly one of them
            // visible.
            this.Form.ctlChmViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Form.xpsViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            _dockPaneNaviguation = null;
            _fileTvResourceExplorer = null;

            // Must run last, because showDocumentsNavigation inside it dereferences both the pane
            // and the explorer that it creates.
            createDockPanes();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            #region Handle events

            // Any handler added here must be removed in UnhandleEvents, or the form keeps a
            // reference to this manager.
            this.Form.btnShowDocList.Click += btnShowDocList_Click;

            #endregion
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            #region Unhandle events

            Form.btnShowDocList.Click -= btnShowDocList_Click;

            #endregion
        }

        #region Event
        void btnShowDocList_Click(object sender, System.EventArgs e)
        {
            // The button's Checked flag is flipped here by hand and is the only source of the
            // pane's visibility.
            Form.btnShowDocList.Checked = !Form.btnShowDocList.Checked;
            showDocumentsNavigation();
        }

        /// <summary>
        /// Syncs the pane to the button state and recalculates the bar layout so the docking area
        /// resizes. The tree is refreshed only when it becomes visible. Both the pane and the
        /// explorer must already exist.
        /// </summary>
        private void showDocumentsNavigation()
        {
            _dockPaneNaviguation.SetVisibility(Form.btnShowDocList.Checked);
            GetBarManager().GetItemBar(_dockPaneNaviguation.DockItem).RecalcLayout();
            if (Form.btnShowDocList.Checked)
            {
                _fileTvResourceExplorer.AfficheArbre();
            }
        }
        #endregion

        #region Privates methods

        private void createDockPanes()
        {
            _dockPaneNaviguation = new ElnoRa.DockPanel(GetBarManager(), ResourcesMembers + "NavigationDock.25x25.png", Traduction.TradWord("Parcourir..."));
            _dockPaneNaviguation.Initialize(6, eOrientation.Vertical);
            _dockPaneNaviguation.CanDockLeft = true;
            _dockPaneNaviguation.CanDockRight = true;
            _dockPaneNaviguation.CanDockTop = false;
            _dockPaneNaviguation.CanDockBottom = false;
            // Docking is limited to the left or right edges, and the pane starts on the left.
            _dockPaneNaviguation.DockLeft(null);
            // Existing content is cleared first so that the pane holds only the explorer tree.
            _dockPaneNaviguation.DockItem.Control.Controls.Clear();
            _dockPaneNaviguation.DockItem.Control.Controls.Add(createfilesExplorerView());
            // Applies the button's initial state, so the pane starts hidden unless the button
            // starts checked.
            showDocumentsNavigation();
        }

        private System.Windows.Forms.Control createfilesExplorerView()
        {
            // The tree is built over the Documentation folder beside the executable.
            _fileTvResourceExplorer = new FileTvResourceExplorer(@"Bookshelf", System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"Documentation"));
            _fileTvResourceExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            _fileTvResourceExplorer.Location = new System.Drawing.Point(0, 0);
            _fileTvResourceExplorer.Name = "_fileTvResourceExplorer";
            _fileTvResourceExplorer.Enabled = true;
            _fileTvResourceExplorer.Cursor = System.Windows.Forms.Cursors.Arrow;
            _fileTvResourceExplorer.NodeClick += new NodeClickEventHandler(_fileTvResourceExplorer_NodeClick);
            return _fileTvResourceExplorer;
        }

        private void destroyFilesExplorerView()
        {
            if (_fileTvResourceExplorer != null)
            {
                // Removing with a new delegate instance works because delegate removal matches on
                // target and method.
                _fileTvResourceExplorer.NodeClick -= new NodeClickEventHandler(_fileTvResourceExplorer_NodeClick);
                _fileTvResourceExplorer.Dispose();
                _fileTvResourceExplorer = null;
            }
        }

        void _fileTvResourceExplorer_NodeClick(object sender, NodeClickEventArgs e)
        {
            Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if (!_onlyHideArbre)
            {
                _onlyHideArbre = true;
                // After the first click, the tree is hidden only if the explorer allows it, and
                // the button is unchecked to match.
                if (_fileTvResourceExplorer.CanHideArbre())
                {
                    Form.btnShowDocList.Checked = false;
                    showDocumentsNavigation();
                }
            }

            DocumentationFileType fileType = e.GetFileType();
            // Only Xps goes to the XPS viewer; anything else, including Null, goes to the other
            // viewer. For example, "Guide.xps" → XPS viewer, "Help.chm" → the other viewer.
            bool isDocument = fileType == DocumentationFileType.Xps;
            Form.xpsViewer.Visible = isDocument;
            Form.ctlChmViewer.Visible = !isDocument;
            // A name that exists on disk is opened by path; any other name is treated as a
            // manifest resource name.
            if (e.IsFileStream())
            {
                try
                {
                    if (isDocument)
                        Form.xpsViewer.Navigate(e.ResourceFileName);
                    else
                        Form.ctlChmViewer.OpenFileStream(e.ResourceFileName, e.GetFileType());
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex, "", "", false);
                }
            }
            else
            {
                System.IO.Stream stream = e.GetStream();
                // Null means the resource was not found; the viewer switch above still applies but
                // nothing is loaded.
                if (stream != null)
                {
                    try
                    {
                        if (isDocument)
                            Form.xpsViewer.Navigate(stream);
                        else
                            Form.ctlChmViewer.OpenChmStream(stream, e.GetFileType());
                    }
                    catch (System.Exception ex)
                    {
                        Log.WriteLog(ex, "", "", false);
                    }
                }
            }
            Form.Cursor = System.Windows.Forms.Cursors.Arrow;
        }
        #endregion

        public override bool Dispose()
        {
            // Cleanup happens only when the base reports disposal; the method returns true either
            // way.
            if (base.Dispose())
            {
                destroyFilesExplorerView();
                _dockPaneNaviguation = null;
            }
            return true;
        }
    }
}
