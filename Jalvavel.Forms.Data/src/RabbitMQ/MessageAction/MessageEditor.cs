/*
 * Combines a multiline text box and an optional send button into one control that re-raises their
 * events as its own. InitializeComponent builds the controls, then the constructor hides the
 * button panel through ShowSendButton and wires the handlers, which Dispose unhooks. Consumers use
 * Text and listen to QueryMessageSendEvent and MessageChanged, whose sender is always the editor.
 */
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using DevComponents.DotNetBar;
    using ElnoRa;
    using ValvoNia.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MessageEditor : SpUserControl
    {
        /// <summary>
        /// Définition de l'événement déclenché lorsque l'utilisateur veut envoyer un message
        /// </summary>
        public event EventHandler QueryMessageSendEvent;

        /// <summary>
        /// Définition de l'événement déclenché lorsque le texte du message change
        /// </summary>
        public event EventHandler MessageChanged;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Retourne ou définit si le bouton d'envoi du message est visible ou non
        /// </summary>
        [Category("Appearance")]
        [Description("Afficher le bouton d'envoi de message")]
        [DefaultValue(false)]
        public bool ShowSendButton
        {
            get { return showSendButton; }
            set
            {
                if (showSendButton != value)
                {
                    showSendButton = value;

                    pnlButton.Visible = value;
                    if (value)
                    {
                        pnlEdit.Dock = DockStyle.None;
                        pnlEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        // With the 486-wide control and the 60-wide button panel, the edit panel
                        // becomes 426 wide and ends at the button panel's left edge.
                        pnlEdit.Size = new System.Drawing.Size(Width - pnlButton.Width, Height);
                    }
                    else
                    {
                        pnlEdit.Dock = DockStyle.Fill;
                    }
                }
            }
        }

        /// <summary>
        /// Starts true so that the constructor's assignment of false differs and the setter really
        /// hides the button panel and docks the edit panel; starting false would skip that and keep
        /// the designer layout.
        /// </summary>
        private bool showSendButton = true;

        /// <summary>
        /// Retourne ou définit le texte du message
        /// </summary>
        [Category("Appearance")]
        [Description("Message saisi par l'utilisateur")]
        [DefaultValue("")]
        public override string Text
        {
            // Reads and writes go straight to the text box, so setting a different Text also
            // raises MessageChanged through OnTextChanged.
            get { return txMessage.Text; }
            set { txMessage.Text = value; }
        }

        public MessageEditor()
        {
            InitializeComponent();

            ShowSendButton = false;

            EventsSubscribe();
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached on both the disposing and the finalizer path, before the child
            // components are disposed.
            EventsUnSubscribe();

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void EventsSubscribe()
        {
            tsPostMessage.Click += OnPostMessageClick;
            txMessage.TextChanged += OnTextChanged;
        }

        private void EventsUnSubscribe()
        {
            tsPostMessage.Click -= OnPostMessageClick;
            txMessage.TextChanged -= OnTextChanged;
        }

        /// <summary>
        /// Reached by a click on the button or by its Ctrl+Enter shortcut; the editor, not the
        /// button item, is passed on as sender.
        /// </summary>
        private void OnPostMessageClick(object sender, EventArgs e)
        {
            if (QueryMessageSendEvent != null)
            {
                QueryMessageSendEvent(this, new EventArgs());
            }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (MessageChanged != null)
            {
                MessageChanged(this, new EventArgs());
            }
        }

        private void InitializeComponent()
        {
            this.pnlButton = new DevComponents.DotNetBar.PanelEx();
            this.tsButtonBar = new DevComponents.DotNetBar.Bar();
            this.tsPostMessage = new DevComponents.DotNetBar.ButtonItem();
            this.pnlEdit = new DevComponents.DotNetBar.PanelEx();
            this.txMessage = new global::ElnoRa.SPTextBox();
            this.pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlEdit.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlButton
            //
            this.pnlButton.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlButton.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlButton.Controls.Add(this.tsButtonBar);
            this.pnlButton.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButton.Location = new System.Drawing.Point(426, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(60, 212);
            this.pnlButton.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlButton.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlButton.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlButton.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlButton.Style.GradientAngle = 90;
            this.pnlButton.TabIndex = 4;
            //
            // tsButtonBar
            //
            this.tsButtonBar.AccessibleDescription = "DotNetBar Bar (tsButtonBar)";
            this.tsButtonBar.AccessibleName = "Barre";
            this.tsButtonBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.tsButtonBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.tsButtonBar.CanMove = false;
            this.tsButtonBar.CanReorderTabs = false;
            this.tsButtonBar.CanUndock = false;
            this.tsButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsButtonBar.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.tsButtonBar.Font = new System.Drawing.Font("Calibri", 8.25F);
            this.tsButtonBar.ImageSize = DevComponents.DotNetBar.eBarImageSize.Large;
            this.tsButtonBar.IsMaximized = false;
            this.tsButtonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tsPostMessage});
            this.tsButtonBar.Location = new System.Drawing.Point(0, 156);
            this.tsButtonBar.Name = "tsButtonBar";
            this.tsButtonBar.RoundCorners = false;
            this.tsButtonBar.Size = new System.Drawing.Size(60, 56);
            this.tsButtonBar.Stretch = true;
            this.tsButtonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.tsButtonBar.TabIndex = 1;
            this.tsButtonBar.TabStop = false;
            this.tsButtonBar.Text = "Barre";
            //
            // tsPostMessage
            //
            this.tsPostMessage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.tsPostMessage.CanCustomize = false;
            this.tsPostMessage.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Near;
            this.tsPostMessage.Name = "tsPostMessage";
            this.tsPostMessage.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlEnter);
            this.tsPostMessage.Symbol = "";
            this.tsPostMessage.SymbolColor = System.Drawing.Color.Black;
            this.tsPostMessage.SymbolSize = 35F;
            this.tsPostMessage.Tooltip = "Envoyer le message";
            //
            // pnlEdit
            //
            this.pnlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEdit.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlEdit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.pnlEdit.Controls.Add(this.txMessage);
            this.pnlEdit.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(427, 212);
            this.pnlEdit.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlEdit.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlEdit.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlEdit.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlEdit.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlEdit.Style.GradientAngle = 90;
            this.pnlEdit.TabIndex = 8;
            //
            // txMessage
            //
            this.txMessage.BackColor = System.Drawing.Color.White;
            this.txMessage.Border.Class = "TextBoxBorder";
            this.txMessage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txMessage.DisabledBackColor = System.Drawing.Color.White;
            this.txMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txMessage.ForeColor = System.Drawing.Color.Black;
            this.txMessage.Location = new System.Drawing.Point(0, 0);
            this.txMessage.Multiline = true;
            this.txMessage.Name = "txMessage";
            this.txMessage.PreventEnterBeep = true;
            this.txMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txMessage.Size = new System.Drawing.Size(427, 212);
            this.txMessage.TabIndex = 3;
            //
            // MessageEditor
            //
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlEdit);
            this.MinimumSize = new System.Drawing.Size(149, 68);
            this.Name = "MessageEditor";
            this.Size = new System.Drawing.Size(486, 212);
            this.pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The bar and its send item are public, so containers can reach them directly.
        /// </summary>
        internal DevComponents.DotNetBar.PanelEx pnlButton;
        internal DevComponents.DotNetBar.PanelEx pnlEdit;
        internal SPTextBox txMessage;
        public DevComponents.DotNetBar.Bar tsButtonBar;
        public DevComponents.DotNetBar.ButtonItem tsPostMessage;
    }
}
