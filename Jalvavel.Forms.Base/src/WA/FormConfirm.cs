/*
 * Shows a confirmation dialog with a message, an icon chosen by ConfirmMode and OK/Cancel buttons,
 * and sets DialogResult to OK or Cancel before closing itself. The constructor fills in the texts,
 * logs the message and picks the icon. OnShown grows the form to fit the wrapped message and,
 * after a delay, turns on keyboard shortcuts. Escape and Return go through the same button click
 * handlers. OnKeyPress also collects the characters typed between two '*' keys as a barcode whose
 * action can validate or cancel the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WA;
using ElnoRa;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Forms.Base.WA
{
    public class FormConfirm : WaSpOffice2007Form
    {
        /// <summary>
        /// When trad is true, the title, the message and msg2 all go through Traduction.TradWord,
        /// while the button captions always do. A non-empty msg2 is appended after a blank line.
        /// </summary>
        public FormConfirm(string message, string title, bool trad = true, bool hideCancelButton = false, string msg2 = "", ConfirmMode mode = ConfirmMode.Warning)
        {
            InitializeComponent();
            Text = trad ? Traduction.TradWord(title) : title;
            m_labelMessage.Text = trad ? Traduction.TradWord(message) : message;
            m_mode = mode;
            if (!string.IsNullOrEmpty(msg2)) m_labelMessage.Text += Environment.NewLine + Environment.NewLine + (trad ? Traduction.TradWord(msg2) : msg2);
            if (!DesignMode)
            {
                // Any mode other than Error or Question, including Warning, gets the warning
                // image.
                if (mode == ConfirmMode.Error) m_picture.BackgroundImage = Properties.Resources.Error;
                else if (mode == ConfirmMode.Question) m_picture.BackgroundImage = Properties.Resources.Help;
                else m_picture.BackgroundImage= Properties.Resources.Warning1;
            }
            // These captions replace the designer texts, so the OK button shows
            // TradWord("Valider") and never the designer's "Trier".
            m_btnCancel.Text = Traduction.TradWord(@"Annuler");
            // The logged text is the full message, with msg2 already appended.
            Log.WriteLog(LogEventType.WARNING, m_labelMessage.Text);
            m_btnOk.Text = Traduction.TradWord(@"Valider");
            // Hiding Cancel also changes what Escape does; see FormConfirm_KeyDown.
            m_btnCancel.Visible = !hideCancelButton;
            Console.WriteLine(m_labelMessage.Text);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // KeyDown is only hooked 500 ms after the dialog shows, so an Enter or Escape already
            // in flight when it opens does not close it at once. The handler is attached on the
            // UI thread after a worker-thread delay, only if the dialog is still open.
            Task.Factory.StartNew(() => Thread.Sleep(500)).ContinueWith(t =>
            {
                if (!IsDisposed && Visible) KeyDown += FormConfirm_KeyDown;
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // The label autosizes at a fixed width of 290 with a minimum height of 90, so wrapped
            // text grows it downward. For example, a label 120 high gives diff 30, and the form
            // grows by 30 pixels so the panel has room for the text.
            int diff = m_labelMessage.Height - m_labelMessage.MinimumSize.Height;
            if (diff > 0) Height = Height + diff;
        }

        protected override void OnClosed(EventArgs e)
        {
            // This is harmless if the delayed hookup never ran, because removing a handler that
            // was never attached does nothing.
            KeyDown -= FormConfirm_KeyDown;
            base.OnClosed(e);
        }

        /// <summary>
        /// Both keys are suppressed and marked handled, then raise a button click so the same
        /// OkClick/CancelClick path sets DialogResult. Escape cancels, or confirms when Cancel is
        /// hidden. Return confirms, except in Error mode, where it cancels.
        /// </summary>
        void FormConfirm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                if (m_btnCancel.Visible) m_btnCancel.RaiseClick();
                else m_btnOk.RaiseClick();
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true; 
                e.Handled = true;
                if (m_mode == ConfirmMode.Error) m_btnCancel.RaiseClick();
                else m_btnOk.RaiseClick();
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void CancelClick(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// m_begin is true between an opening and a closing '*', and m_scanning collects the
        /// characters typed in between.
        /// </summary>
        private string m_scanning;
        private bool m_begin;
        private ConfirmMode m_mode;
        /// <summary>
        /// Typing *AB* works like this: the first '*' sets m_begin and clears m_scanning, A and B
        /// are appended and swallowed, and the second '*' passes "AB" to OnReadBarcode and resets
        /// both fields. "**" gives an empty code and dispatches nothing. Keys outside a '*' pair
        /// pass through unchanged.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Console.WriteLine(@"FormConfirm_KeyPress() : " + (e.KeyChar == '\r' ? "Return" : e.KeyChar.ToString()));
            if (m_begin)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    if (!string.IsNullOrEmpty(m_scanning))
                    {
                        if (!OnReadBarcode(m_scanning))
                        {
                            AlertHelper.AlertInvalidBarCode(m_scanning, this);
                        }
                    }
                    m_begin = false;
                    m_scanning = null;
                    return;
                }

                Console.WriteLine(@"FormConfirm_KeyPress() : m_begin : " + e.KeyChar.ToString());
                e.Handled = true;
                m_scanning += e.KeyChar.ToString();
                return;
            }

            if (e.KeyChar == '*')
            {
                m_begin = true;
                Console.WriteLine(@"FormConfirm_KeyPress() : begin");
                m_scanning = null;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only Action barcodes whose action is Validate or Cancel close the dialog, setting the
        /// same DialogResult as the matching button. Any other type or action leaves the dialog
        /// open. Exceptions are shown through ElnoRa.MessageBox.Show instead of being rethrown.
        /// </summary>
        private bool OnReadBarcode(string code)
        {
            bool result = true;
            Console.WriteLine(@"FormProd.OnReadBarcode() : " + m_scanning);
            try
            {
                var type = ValvoNia.Base.WA.WaHelper.GetBarcodeType(code);
                if (type == BarcodeType.Action)
                {
                    var action = WaHelper.GetBarcodeAction(code);
                    if (action == ProdFbkBarcodeAction.Validate)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.OK;
                        Close();
                    }
                    else if (action == ProdFbkBarcodeAction.Cancel)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label sits at x 79 beside the 48x48 picture inside a panel docked to fill, and the
        /// buttons live in a 44-high status bar docked at the bottom. The 378x155 client area is
        /// 111 of panel plus 44 of bar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfirm));
            this.m_bar1 = new DevComponents.DotNetBar.Bar();
            this.m_btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.m_btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.m_labelMessage = new DevComponents.DotNetBar.LabelX();
            this.m_picture = new System.Windows.Forms.PictureBox();
            this.m_panelx = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.m_bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).BeginInit();
            this.m_panelx.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bar1
            // 
            this.m_bar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.m_bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_bar1.Font = new System.Drawing.Font("Arial", 9F);
            this.m_bar1.IsMaximized = false;
            this.m_bar1.ItemSpacing = 15;
            this.m_bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.m_btnOk,
            this.m_btnCancel});
            this.m_bar1.Location = new System.Drawing.Point(0, 111);
            this.m_bar1.Name = "m_bar1";
            this.m_bar1.Size = new System.Drawing.Size(378, 44);
            this.m_bar1.Stretch = true;
            this.m_bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.m_bar1.TabIndex = 12;
            this.m_bar1.TabStop = false;
            this.m_bar1.Text = "bar1";
            // 
            // m_btnOk
            // 
            this.m_btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.m_btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnOk.Icon")));
            this.m_btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Text = "Trier";
            this.m_btnOk.Click += new System.EventHandler(this.OkClick);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.m_btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_btnCancel.Icon")));
            this.m_btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Text = "Annuler";
            this.m_btnCancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // m_labelMessage
            // 
            this.m_labelMessage.AutoSize = true;
            this.m_labelMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.m_labelMessage.Location = new System.Drawing.Point(79, 12);
            this.m_labelMessage.MaximumSize = new System.Drawing.Size(290, 0);
            this.m_labelMessage.MinimumSize = new System.Drawing.Size(290, 90);
            this.m_labelMessage.Name = "m_labelMessage";
            this.m_labelMessage.Size = new System.Drawing.Size(290, 90);
            this.m_labelMessage.TabIndex = 13;
            this.m_labelMessage.Text = "labelX1";
            this.m_labelMessage.WordWrap = true;
            // 
            // m_picture
            // 
            this.m_picture.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_picture.BackgroundImage")));
            this.m_picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_picture.Location = new System.Drawing.Point(25, 17);
            this.m_picture.Name = "m_picture";
            this.m_picture.Size = new System.Drawing.Size(48, 48);
            this.m_picture.TabIndex = 14;
            this.m_picture.TabStop = false;
            // 
            // m_panelx
            // 
            this.m_panelx.CanvasColor = System.Drawing.SystemColors.Control;
            this.m_panelx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.m_panelx.Controls.Add(this.m_picture);
            this.m_panelx.Controls.Add(this.m_labelMessage);
            this.m_panelx.DisabledBackColor = System.Drawing.Color.Empty;
            this.m_panelx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelx.Location = new System.Drawing.Point(0, 0);
            this.m_panelx.Name = "m_panelx";
            this.m_panelx.Size = new System.Drawing.Size(378, 111);
            this.m_panelx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_panelx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_panelx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_panelx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_panelx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_panelx.Style.GradientAngle = 90;
            this.m_panelx.TabIndex = 15;
            // 
            // FormConfirm
            // 
            this.ClientSize = new System.Drawing.Size(378, 155);
            this.ControlBox = false;
            this.Controls.Add(this.m_panelx);
            this.Controls.Add(this.m_bar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormConfirm";
            this.Text = "FormConfirm";
            this.DoubleBuffered = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).EndInit();
            this.m_panelx.ResumeLayout(false);
            this.m_panelx.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Bar m_bar1;
        private DevComponents.DotNetBar.ButtonItem m_btnOk;
        private DevComponents.DotNetBar.ButtonItem m_btnCancel;
        private DevComponents.DotNetBar.LabelX m_labelMessage;
        private PictureBox m_picture;
        private PanelEx m_panelx;
    }
}
