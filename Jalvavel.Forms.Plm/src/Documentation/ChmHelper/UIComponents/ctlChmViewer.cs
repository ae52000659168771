/*
 * Hosts a documentation viewer that pairs a table-of-contents tree with a WebView2 browser in a
 * collapsible split container. The constructor starts in HTML layout and begins browser setup
 * asynchronously; when setup succeeds, browser features are locked down and a plain colored page
 * is shown. A CHM, given by path or stream, fills the tree and opens its default topic, while HTML
 * and PDF content is shown by path or through a temporary file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValvoNia.UI;
using DevComponents.DotNetBar.Controls;
using Microsoft.Web.WebView2.WinForms;
using Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents;
using Jalvavel.Forms.Plm.Documentation.HtmlHelp;
using Microsoft.Web.WebView2.Core;

namespace Jalvavel.Forms.Plm.Documentation.ChmHelper.UIComponents
{
    public class ctlChmViewer : SpUserControl
    {
        public ctlChmViewer()
        {
            InitializeComponent();
            // HTML layout hides the tree and collapses its panel, so the browser fills the control
            // until a CHM is opened.
            SetCurrentFileType(DocumentationFileType.Html);
            tocTree.TocSelected += tocTree_TocSelected;
            // The profile folder sits under local application data in a folder named after the
            // executable, so "Viewer.exe" gives ...\Viewer\App_temp.
            var uniqueTempDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.GetFileNameWithoutExtension(Application.ExecutablePath), "App_temp");
            // The environment is created from these properties without blocking the UI thread;
            // browser initialization finishes later in the completion handler.
            webBrowser.CreationProperties = new CoreWebView2CreationProperties { UserDataFolder = uniqueTempDir };
            webBrowser.DefaultBackgroundColor = Color.White;
            // The handler is subscribed before the call below so the completion event cannot be
            // missed.
            webBrowser.CoreWebView2InitializationCompleted += OnCoreWebView2InitializationCompleted;
            webBrowser.EnsureCoreWebView2Async();
        }

        private void OnCoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            // If setup fails, nothing is configured and the browser shows no page.
            if (e.IsSuccess)
            {
                webBrowser.AllowExternalDrop = false;
                webBrowser.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
                webBrowser.CoreWebView2.Settings.AreDevToolsEnabled = false;
                webBrowser.CoreWebView2.Settings.IsStatusBarEnabled = false;

                webBrowser.CoreWebView2.NavigateToString("<HTML><BODY bgColor=#FEC475></BODY></HTML>");
            }    
        }

        private string lastUrl;

        /// <summary>
        /// This field stays set after switching to HTML or PDF content; only Dispose resets it to
        /// null.
        /// </summary>
        private HtmlHelpSystem htmlHelp;

        /// <summary>
        /// Only the Chm type shows the tree and expands its panel; every other type hides and
        /// collapses it so the browser takes the whole width.
        /// </summary>
        private void SetCurrentFileType(DocumentationFileType fileType)
        {
            this.tocTree.Visible = (fileType == DocumentationFileType.Chm);
            if (fileType == DocumentationFileType.Chm)
            {
                this.spltContainer.Panel1.Show();
                this.spltContainer.Panel1Collapsed = false;
            }
            else
            {
                this.spltContainer.Panel1.Hide();
                this.spltContainer.Panel1Collapsed = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    tocTree.TocSelected -= tocTree_TocSelected;
                    components.Dispose();
                }
            }
            if (htmlHelp != null)
            {
                htmlHelp.CloseAllFiles();
            }
            this.htmlHelp = null;
            base.Dispose(disposing);
        }

        private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {                        
            if (lastUrl != e.Url.OriginalString) //avoids a second TOC sync
            {
                if (this.tocTree.Visible)
                {
                    this.tocTree.Synchronize(e.Url.OriginalString);
                }
                lastUrl = e.Url.OriginalString;
            }
        }

        /// <summary>
        /// The order matters: the old files are closed, the layout switches to CHM, and then the
        /// new help system is built from the path and loaded.
        /// </summary>
        public void OpenChmFile(string fileName)
        {
            if (htmlHelp != null)
            {
                htmlHelp.CloseAllFiles();
            }
            SetCurrentFileType(DocumentationFileType.Chm);
            OpenChmFileInternal(new HtmlHelpSystem(fileName));
        }

        /// <summary>
        /// The previous CHM's files are closed even when the new stream is HTML or PDF; only the
        /// Chm type is parsed as a help system.
        /// </summary>
        public void OpenChmStream(Stream fileStream, DocumentationFileType fileType)
        {
            if (htmlHelp != null)
            {
                htmlHelp.CloseAllFiles();
            }
            SetCurrentFileType(fileType);
            if (fileType == DocumentationFileType.Chm)
            {
                OpenChmFileInternal(new HtmlHelpSystem(fileStream));
            }
            else
            {
                OpenFileInternal(fileStream, fileType);
            }
        }

        public void OpenFileStream(String filePath, DocumentationFileType fileType)
        {
            SetCurrentFileType(fileType);
            // Other types only change the layout. filePath must form an absolute URI, or new Uri
            // throws UriFormatException; a local path such as C:\docs\a.pdf becomes a file URI.
            if (fileType == DocumentationFileType.Pdf || fileType == DocumentationFileType.Html)
            {
                webBrowser.Source = new Uri(filePath);
            }
        }

        void OpenFileInternal(Stream fileStream, DocumentationFileType fileType)
        {
            this.tocTree.ClearContents();

            string path = "";
            // The temporary file gets an .html extension for HTML content and .pdf otherwise; the
            // stream is copied into it and the caller's stream is closed.
            using (var tfs = new TempChmFileStream(fileType == DocumentationFileType.Html ? ".html" : ".pdf"))
            {
                path = tfs.Name;
                fileStream.CopyTo(tfs);
                fileStream.Close();
            }

            // Navigation happens after the using block ends, once the whole stream has been copied
            // into the temporary file.
            this.webBrowser.Source = new Uri(path);
        }

        private void OpenChmFileInternal(HtmlHelpSystem newHtmlHelpSystem)
        {                        
            htmlHelp = newHtmlHelpSystem;
            // Clearing the tree first keeps entries from an earlier file from mixing with the new
            // contents.
            this.tocTree.ClearContents();
            this.tocTree.BuildTOC(htmlHelp.TableOfContents);
            // DefaultTopic must be an absolute URI string, or the Uri constructor throws.
            this.webBrowser.Source = new Uri(htmlHelp.DefaultTopic);
        }

        void tocTree_TocSelected(object sender, TocEventArgs e)
        {
            _ = e.Item.Local.Length;
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spltContainer = new DevComponents.DotNetBar.Controls.CollapsibleSplitContainer();
            this.webBrowser = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.tocTree = new Jalvavel.Forms.Plm.Documentation.HtmlHelp.UIComponents.TocTree();
            ((System.ComponentModel.ISupportInitialize)(this.spltContainer)).BeginInit();
            this.spltContainer.Panel1.SuspendLayout();
            this.spltContainer.Panel2.SuspendLayout();
            this.spltContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // spltContainer
            // 
            this.spltContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spltContainer.Location = new System.Drawing.Point(0, 0);
            this.spltContainer.Name = "spltContainer";
            // 
            // spltContainer.Panel1
            // 
            this.spltContainer.Panel1.Controls.Add(this.tocTree);
            // 
            // spltContainer.Panel2
            // 
            this.spltContainer.Panel2.Controls.Add(this.webBrowser);
            this.spltContainer.Size = new System.Drawing.Size(469, 287);
            this.spltContainer.SplitterDistance = 73;
            this.spltContainer.SplitterWidth = 20;
            this.spltContainer.TabIndex = 2;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(376, 287);
            this.webBrowser.TabIndex = 1;
            // 
            // tocTree
            // 
            this.tocTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tocTree.Location = new System.Drawing.Point(0, 0);
            this.tocTree.Name = "jju";
            this.tocTree.Padding = new System.Windows.Forms.Padding(2);
            this.tocTree.Size = new System.Drawing.Size(73, 287);
            this.tocTree.TabIndex = 1;
            // 
            // ctlChmViewer
            // 
            this.Controls.Add(this.spltContainer);
            this.Name = "ctlChmViewer";
            this.Size = new System.Drawing.Size(469, 287);
            this.spltContainer.Panel1.ResumeLayout(false);
            this.spltContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spltContainer)).EndInit();
            this.spltContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private TocTree tocTree;
        internal WebView2 webBrowser;        
        protected CollapsibleSplitContainer spltContainer;
        #endregion
    }
}
