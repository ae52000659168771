/*
 * Shows several messages at once in a modal dialog. Each message becomes a row with an icon, and
 * selecting a row reveals its longer detail text beneath the list. The buttons offered follow a
 * MessageBoxButtons value, and the button clicked becomes the returned DialogResult. Callers go
 * through Show, which builds the form and runs it modally. The constructor stores the description,
 * builds the controls, sets button visibility and fills the rows, in that order. The selection
 * handler later reads each row's item back from the node it was attached to.
 */
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ValvoNia.Base;
using ValvoNia.UI;
using Size = System.Drawing.Size;

namespace ElnoRa
{
    /// <summary>
    /// Holds one MessageBoxDescription for its whole life. Only the constructor assigns it, so the
    /// buttons and rows always reflect the description passed in.
    /// </summary>
    public class AgregateExceptionMessageBox : SpOffice2007Form
    {
        /// <summary>
        /// Set only by the constructor and read by InitButtons and InitDetails, whose null checks
        /// guard against running without it.
        /// </summary>
        private MessageBoxDescription _messageBoxDescription;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnOk;
        private DevComponents.DotNetBar.ButtonItem buttonCancel;
        private DevComponents.DotNetBar.ButtonItem ButtonYes;
        private DevComponents.DotNetBar.ButtonItem buttonNo;
        private DevComponents.DotNetBar.ButtonItem buttonRetry;
        private DevComponents.DotNetBar.ButtonItem buttonIgnore;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private SpTreeView SpTreeView;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panelEx2;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx1;

        public AgregateExceptionMessageBox(MessageBoxDescription messageBoxDescription)
        {
            // Both a null description and an empty item list are rejected, so the list always has
            // at least one row to show.
            if (messageBoxDescription == null || messageBoxDescription.Item.Length == 0)
            {
                // The text is passed as the exception's parameter name, and the same exception
                // type is thrown for an empty item list.
                throw new ArgumentNullException("Argument_NotNull_NotEmpty");
            }
            _messageBoxDescription = messageBoxDescription;
            BeginScale();
            InitializeComponent();
            // Buttons and rows are set up after InitializeComponent, because both need the
            // designer-created controls.
            InitButtons();
            InitDetails();
        }

        /// <summary>
        /// Sets which buttons are visible from the requested MessageBoxButtons. Every case sets all
        /// six buttons, so no visibility set by the designer carries over.
        /// </summary>
        private void InitButtons()
        {
            if (_messageBoxDescription == null)
            {
                // Reachable only if this runs before the description is stored, because the
                // constructor has already rejected a null one.
                throw new InvalidOperationException("NotValidInstance");
            }

            var buttons = _messageBoxDescription.Buttons;

            // A Buttons value with no case here leaves every button as InitializeComponent created
            // it. For example, YesNoCancel shows Yes, No and Cancel, and clicking No makes Show
            // return DialogResult.No.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    btnOk.Visible = true;
                    buttonCancel.Visible = false;
                    ButtonYes.Visible = false;
                    buttonNo.Visible = false;
                    buttonRetry.Visible = false;
                    buttonIgnore.Visible = false;
                    break;
                // There is no Abort button, so this layout shows Cancel, Retry and Ignore.
                case MessageBoxButtons.AbortRetryIgnore:
                    btnOk.Visible = false;
                    buttonCancel.Visible = true;
                    ButtonYes.Visible = false;
                    buttonNo.Visible = false;
                    buttonRetry.Visible = true;
                    buttonIgnore.Visible = true;
                    break;
                case MessageBoxButtons.OKCancel:
                    btnOk.Visible = true;
                    buttonCancel.Visible = true;
                    ButtonYes.Visible = false;
                    buttonNo.Visible = false;
                    buttonRetry.Visible = false;
                    buttonIgnore.Visible = false;
                    break;
                case MessageBoxButtons.RetryCancel:
                    btnOk.Visible = false;
                    buttonCancel.Visible = true;
                    ButtonYes.Visible = false;
                    buttonNo.Visible = false;
                    buttonRetry.Visible = true;
                    buttonIgnore.Visible = false;
                    break;
                case MessageBoxButtons.YesNo:
                    btnOk.Visible = false;
                    buttonCancel.Visible = false;
                    ButtonYes.Visible = true;
                    buttonNo.Visible = true;
                    buttonRetry.Visible = false;
                    buttonIgnore.Visible = false;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    btnOk.Visible = false;
                    buttonCancel.Visible = true;
                    ButtonYes.Visible = true;
                    buttonNo.Visible = true;
                    buttonRetry.Visible = false;
                    buttonIgnore.Visible = false;
                    break;
            }
        }
        
        /// <summary>
        /// Fills the list with one root node per message item and sets the window caption.
        /// </summary>
        private void InitDetails()
        {
            if (_messageBoxDescription == null)
            {
                throw new InvalidOperationException("NotValidInstance");
            }

            // BeginUpdate and EndUpdate must stay paired, or the tree stops repainting.
            SpTreeView.BeginUpdate();
            // Removes the placeholder node1 added by the designer, so only real messages are
            // listed.
            SpTreeView.Nodes.Clear();

            var title = Traduction.TradWord("Error");
            string globalMessage = null;
            var item = _messageBoxDescription.Item;
            // Rows follow the item array order and stay flat, with no child nodes. Two items with
            // the same message still get two rows, since each gets its own Node. For example,
            // three items give three top-level rows, with the first item at the top.
            for (var i = 0; i < item.Length; i++)
            {
                var itemDescription = item[i];
                var n = new Node();
                n.Text = itemDescription.Message;
                // The enum value is used directly as an index into imageList1, which holds seven
                // images (0 to 6). An Image value outside that range gives the node no matching
                // icon.
                n.ImageIndex = (int) itemDescription.Image;
                // The selection handler reads the item back from Tag to show its details.
                n.Tag = itemDescription;
                SpTreeView.Nodes.Add(n);
            }

            if (!string.IsNullOrEmpty(globalMessage))
            {
                Text = globalMessage;
            }
            else
            {
                Text = title;
            }
            // All rows added above appear in a single repaint here.
            SpTreeView.EndUpdate();
        }

        /// <summary>
        /// On a modal form, setting DialogResult closes the dialog and returns that value from
        /// ShowDialog. The same applies to each button handler below.
        /// </summary>
        void BtnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        void ButtonYes_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        void ButtonNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        void ButtonRetry_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
        }

        void ButtonIgnore_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }

        void ButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The details panel is shown only when the selected node carries an item whose Details
        /// contains non-whitespace text. In every other case the text is cleared and the panel is
        /// hidden again, so details from an earlier selection never linger.
        /// </summary>
        private void SpTreeView_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedNode = SpTreeView.SelectedNode;
            if (selectedNode != null)
            {
                // The as cast yields null for any node whose Tag is not an item. Every node
                // InitDetails adds carries one, so that branch only serves other nodes.
                var m = selectedNode.Tag as MessageBoxDescriptionItem;

                if (m != null)
                {
                    // IsNullOrWhiteSpace already covers the null and empty cases, so text made
                    // only of spaces or newlines also hides the panel.
                    if (!String.IsNullOrEmpty(m.Details) && !String.IsNullOrWhiteSpace(m.Details))
                    {
                        // panelEx2 is docked at the bottom of panelEx1 and the tree fills the
                        // rest, so showing it takes 100 pixels from the tree. Inside panelEx1's
                        // 20-pixel padding, the tree shrinks from 540 by 283 to 540 by 183.
                        richTextBoxEx1.Text = m.Details;
                        panelEx2.Visible = true;
                        return;
                    }
                    richTextBoxEx1.Text = null;
                    panelEx2.Visible = false;
                    return;
                }
                richTextBoxEx1.Text = null;
                panelEx2.Visible = false;
                return;
            }
            richTextBoxEx1.Text = null;
            panelEx2.Visible = false;
        }

        /// <summary>
        /// Shows the dialog modally and returns the button the user chose. Closing the window
        /// without a button returns Cancel.
        /// </summary>
        public static DialogResult Show(MessageBoxDescription messageBoxDescription)
        {
            if (messageBoxDescription == null)
            {
                // Only null is checked here. An empty item list is rejected by the constructor,
                // which this call reaches next.
                throw new ArgumentNullException("_Argument_NotNull");
            }

            using Form form = new AgregateExceptionMessageBox(messageBoxDescription);

            // The currently active window is used as the owner. Control.FromHandle returns null
            // when that handle is not a Windows Forms control, and ShowDialog then chooses its
            // default owner.
            nint activeHwnd = MessageBox.GetActiveWindow();
            // This must be set before ShowDialog for it to take effect.
            form.StartPosition = FormStartPosition.CenterScreen;

            // ShowDialog returns once a button sets DialogResult or the window closes. The using
            // declaration then disposes the form when Show returns, since a form shown modally is
            // not disposed on closing.
            return form.ShowDialog(Control.FromHandle(activeHwnd));
        }

        /// <summary>
        /// Effectue les tâches définies par l'application associées à la libération ou à la redéfinition des ressources non managées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1. The other controls are released by the base class
            // through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a 42-pixel status bar docked at the bottom holds the six buttons,
        /// each fixed at 80 by 30 and aligned to the far end. panelEx1 fills the other 323 pixels
        /// of the 580 by 365 client area. The image list loads seven images from resources, at
        /// indexes 0 to 6, which InitDetails picks by casting each item's Image value. The designer
        /// also adds a placeholder node1, which InitDetails clears. Only the OK and Cancel buttons
        /// carry icons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgregateExceptionMessageBox));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.ButtonYes = new DevComponents.DotNetBar.ButtonItem();
            this.buttonNo = new DevComponents.DotNetBar.ButtonItem();
            this.buttonRetry = new DevComponents.DotNetBar.ButtonItem();
            this.buttonIgnore = new DevComponents.DotNetBar.ButtonItem();
            this.buttonCancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new System.Windows.Forms.Panel();
            this.richTextBoxEx1 = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.SpTreeView = new SpTreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpTreeView)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.ButtonYes,
            this.buttonNo,
            this.buttonRetry,
            this.buttonIgnore,
            this.buttonCancel});
            this.bar1.ItemSpacing = 10;
            this.bar1.Location = new System.Drawing.Point(0, 323);
            this.bar1.Name = "bar1";
            this.bar1.PaddingBottom = 5;
            this.bar1.PaddingLeft = 10;
            this.bar1.PaddingRight = 10;
            this.bar1.PaddingTop = 5;
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(580, 42);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.FixedSize = new System.Drawing.Size(80, 30);
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ImagePaddingVertical = 8;
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // ButtonYes
            // 
            this.ButtonYes.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.ButtonYes.FixedSize = new System.Drawing.Size(80, 30);
            this.ButtonYes.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.ButtonYes.Name = "ButtonYes";
            this.ButtonYes.Text = "Yes";
            this.ButtonYes.Click += new System.EventHandler(this.ButtonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonNo.FixedSize = new System.Drawing.Size(80, 30);
            this.buttonNo.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Text = "No";
            this.buttonNo.Click += new System.EventHandler(this.ButtonNo_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonRetry.FixedSize = new System.Drawing.Size(80, 30);
            this.buttonRetry.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Text = "Retry";
            this.buttonRetry.Click += new System.EventHandler(this.ButtonRetry_Click);
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonIgnore.FixedSize = new System.Drawing.Size(80, 30);
            this.buttonIgnore.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Text = "Ignore";
            this.buttonIgnore.Click += new System.EventHandler(this.ButtonIgnore_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonCancel.FixedSize = new System.Drawing.Size(80, 30);
            this.buttonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonCancel.Icon")));
            this.buttonCancel.ImagePaddingVertical = 8;
            this.buttonCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.SpTreeView);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(20);
            this.panelEx1.Size = new System.Drawing.Size(580, 323);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.richTextBoxEx1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(20, 203);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(540, 100);
            this.panelEx2.TabIndex = 5;
            this.panelEx2.Visible = false;
            // 
            // richTextBoxEx1
            // 
            this.richTextBoxEx1.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBoxEx1.Location = new System.Drawing.Point(0, 20);
            this.richTextBoxEx1.Name = "richTextBoxEx1";
            this.richTextBoxEx1.ReadOnly = true;
            this.richTextBoxEx1.Size = new System.Drawing.Size(540, 80);
            this.richTextBoxEx1.TabIndex = 8;
            // 
            // SpTreeView
            // 
            this.SpTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.SpTreeView.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.SpTreeView.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.SpTreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.SpTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SpTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SpTreeView.DragDropEnabled = false;
            this.SpTreeView.DragDropNodeCopyEnabled = false;
            this.SpTreeView.EnableMassageOverlay = false;
            this.SpTreeView.EnableWaitAnim = false;
            this.SpTreeView.ExpandLineColor = System.Drawing.Color.Black;
            this.SpTreeView.ExpandNodeOnDoubleClick = true;
            this.SpTreeView.ImageList = this.imageList1;
            this.SpTreeView.LicenseKey = "YOUR-LICENSE-KEY";
            this.SpTreeView.Location = new System.Drawing.Point(20, 20);
            this.SpTreeView.Menu = null;
            this.SpTreeView.MessageOverlay = "";
            this.SpTreeView.Name = "SpTreeView";
            this.SpTreeView.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.SpTreeView.NodesConnector = this.nodeConnector1;
            this.SpTreeView.NodeStyle = this.elementStyle1;
            this.SpTreeView.PathSeparator = ";";
            this.SpTreeView.Size = new System.Drawing.Size(540, 283);
            this.SpTreeView.Styles.Add(this.elementStyle1);
            this.SpTreeView.SuspendExpandChanging = false;
            this.SpTreeView.TabIndex = 0;
            this.SpTreeView.SelectedIndexChanged += new System.EventHandler(this.SpTreeView_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Red;
            this.imageList1.Images.SetKeyName(0, "image0");
            this.imageList1.Images.SetKeyName(1, "image1");
            this.imageList1.Images.SetKeyName(2, "image2");
            this.imageList1.Images.SetKeyName(3, "image3");
            this.imageList1.Images.SetKeyName(4, "image4");
            this.imageList1.Images.SetKeyName(5, "image5");
            this.imageList1.Images.SetKeyName(6, "image6");
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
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
            // AgregateExceptionMessageBox
            // 
            this.ClientSize = new System.Drawing.Size(580, 365);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AgregateExceptionMessageBox";
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpTreeView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
