/*
 * A modal preview window that shows a graphics object in a PreviewControl, opens maximized on a
 * screen other than its owner's when there is one, and closes through its single bar button. A
 * caller first passes the graphics and a manager type to DisplayPreview(type, graphics, name),
 * which stores the type. That type then decides whether Escape, a function key or a scanned
 * barcode action closes the window with a recorded key code or with none. Every close goes through
 * bar1_Click, so DialogResult is always Cancel. After the dialog returns, the caller reads
 * KeyCodeReturn to learn which action was asked for.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Graphics;
using Jalvavel.Processes;
using Jalvavel.WorkshopAssistant.Properties;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormPreview : WaSpOffice2007Form
    {
        /// <summary>
        /// Key that closed the form, or Keys.None when it closed through Escape, the button, or a
        /// key that the current manager type handles with no code.
        /// </summary>
        Keys keycode;
        /// <summary>
        /// Stays Unknown until DisplayPreview runs, and with Unknown both F2 and F9 fall through
        /// and record their key code.
        /// </summary>
        ManagerType type = ManagerType.Unknown;
        /// <summary>
        /// True between a starting '*' and an ending '*' typed by a scanner, while barCode collects
        /// the characters between them.
        /// </summary>
        bool decodingBarCode;
        string barCode;
        /// <summary>
        /// The screen picked in Initialize, or null when no screen other than the owner's exists.
        /// </summary>
        Screen currentScreen;

        public Keys KeyCodeReturn
        {
            get { return keycode; }
            set { keycode = value; }
        }

        public bool IsOnOtherScreen
        {
            get { return currentScreen != null; }
        }

        public bool DecodingBarCode
        {
            get { return decodingBarCode; }
            set { decodingBarCode = value; }
        }

        public FormPreview()
        {
            InitializeComponent();
            bar1.Text = Traduction.TradWord("Fermer");
            // Must run after InitializeComponent, because that is where preview is created.
            InitializePreview();
        }

        void InitializePreview()
        {
            // Reloads the options that OnClosed saves under the same key with the same flags.
            preview.Options.LoadFromLocalSettings("printpreview", false, true, true);
            preview.Options.ControlOptions.TabOptions.IsVisible = false;
            preview.Options.ControlOptions.TabOptions.Tab2DEnabled = false;
            preview.Options.PreviewOptions.PartPreviewUseMeshes = false;
            // The control is initialized before any manager is added, and each manager gets its
            // own layout: Zone and Machine OneViewport, Wait Twos, Workshop Fours.
            preview.Initialize();
            preview.AddManager(ManagerType.Zone);
            preview.AddManager(ManagerType.Wait);
            preview.AddManager(ManagerType.Machine);
            preview.AddManager(ManagerType.Workshop);
            preview.CreateViewports(ViewportType.OneViewport, ManagerType.Zone, "", DataType.ProductionTime, "", "");
            preview.CreateViewports(ViewportType.Twos, ManagerType.Wait, "", DataType.ProductionTime, "", "");
            preview.CreateViewports(ViewportType.OneViewport, ManagerType.Machine, "", DataType.ProductionTime, "", "");
            preview.CreateViewports(ViewportType.Fours, ManagerType.Workshop, "", DataType.ProductionTime, "", "");
        }

        /// <summary>
        /// Exceptions from assigning Graphics are logged and not rethrown, so the form stays open
        /// with whatever the control was showing before.
        /// </summary>
        void DisplayPreview(Jalvavel.Graphics.GraphicsObject a)
        {
            try
            {
                preview.Graphics = a;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
            }

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs in OnLoad rather than the constructor because Owner is only known once the form
            // is shown.
            Initialize();
        }

        private void Initialize()
        {

            var screen = Screen.FromControl(Owner);
            StartPosition = FormStartPosition.Manual;
            // Takes the first screen, in AllScreens order, that differs from the owner's screen;
            // with three monitors that order decides where the form opens.
            currentScreen = Screen.AllScreens.FirstOrDefault(s => s.Equals(screen) == false);
            
            System.Drawing.Rectangle workingArea = screen.WorkingArea;
            var loc = workingArea.Location;
            if (currentScreen != null)
            {
                workingArea = currentScreen.WorkingArea;
                loc = workingArea.Location;
            }
            // StartPosition was set to Manual above, so this Location overrides the CenterParent
            // set by the designer.
            Location = loc;
            // Going to Normal first makes the Maximized assignment a real change, so the form
            // maximizes on the screen that holds Location.
            WindowState = FormWindowState.Normal;
            WindowState = FormWindowState.Maximized;
        }

        protected override void OnClosed(EventArgs e)
        {
            
            // Options are saved before Dispose while the control still exists; preview is nulled
            // afterwards so Dispose(bool) does not dispose it a second time.
            preview.Options.SaveToLocalSettings("printpreview", false, true, true);
            preview.Dispose();
            base.OnClosed(e);
            preview = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Reset on every key, so a stale code never survives into a close that sets none.
            KeyCodeReturn = Keys.None;

            bool integratedprint = type == ManagerType.Workshop || type == ManagerType.Machine;

            // Checks KeyCode, so Escape closes with any modifiers held; the checks below compare
            // KeyData, so Shift+F9 or Ctrl+F2 do not match them.
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                bar1.RaiseClick();
                return;
            }
            if (e.KeyData == Keys.F9)
            {
                if (integratedprint || type == ManagerType.Zone)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    bar1.RaiseClick();
                    return;
                }
            }
            if (e.KeyData == Keys.F2)
            {
                if (integratedprint || type == ManagerType.Wait)
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    bar1.RaiseClick();
                    return;
                }
            }
            // F9 only reaches here for Wait or Unknown, and F2 only for Zone or Unknown; for
            // example, with type Zone, F2 closes with keycode F2, while with Machine it closes
            // with None.
            if (e.KeyData == Keys.F1 || e.KeyData == Keys.F2 || e.KeyData == Keys.F3 || e.KeyData == Keys.F4 || e.KeyData == Keys.F5 || e.KeyData == Keys.F6 || e.KeyData == Keys.F9)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                // With electronic document management off, F4 is swallowed and the form stays
                // open.
                if (!Param.ElectronicDocumentManagement && e.KeyData == Keys.F4)
                    return;
                keycode = e.KeyData;
                bar1.RaiseClick();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            System.Console.WriteLine("KeyPress \'" + (e.KeyChar == '\r' ? "CR" : e.KeyChar.ToString()));
            // A scan arrives as typed characters framed by '*'; for example '*', 'X', 'Y', '*'
            // passes "XY" to DecodeNumberBarCode, while "**" decodes nothing and only resets the
            // state.
            if (decodingBarCode)
            {
                if (e.KeyChar == '*')
                {
                    e.Handled = true;
                    if (!string.IsNullOrEmpty(barCode) && !DecodeNumberBarCode(barCode))
                        Helper.AlertInvalidBarCode(barCode, this);
                    decodingBarCode = false;
                    barCode = null;
                }
                else
                {
                    System.Console.WriteLine("NoBarCode \'" + e.KeyChar.ToString());
                    e.Handled = true;
                    // Appending to a null string in C# yields just the character, so the first
                    // character needs no special case.
                    barCode += e.KeyChar.ToString();
                }
            }
            else
            {
                if (e.KeyChar == '*')
                {
                    decodingBarCode = true;
                    System.Console.WriteLine("debut barcode");
                    barCode = null;
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Only barcodes of type Action trigger anything; other types are ignored, and any
        /// exception is shown in a message box instead of being thrown.
        /// </summary>
        private bool DecodeNumberBarCode(string barcode)
        {
            bool flag = true;
            System.Console.WriteLine("DecodeCodeBar :" + barCode);
            try
            {
                if (Helper.GetBarcodeType(barcode) == BarcodeType.Action)
                    this.DecodeNumberProdFbkBarCode(barcode);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            return flag;
        }

        /// <summary>
        /// Mirrors the OnKeyDown rules for scanned actions, but here the F1 action, not F9, closes
        /// with no code for Zone, Workshop and Machine.
        /// </summary>
        private void DecodeNumberProdFbkBarCode(string b)
        {
            keycode = Keys.None;
            bool integratedprint = type == ManagerType.Workshop || type == ManagerType.Machine;
            ProdFbkBarcodeAction barcodeAction = Helper.GetBarcodeAction(b);
            if (barcodeAction != ProdFbkBarcodeAction.Unknown)
            {
                switch (barcodeAction)
                {
                    case ProdFbkBarcodeAction.F1:
                        if (integratedprint || type == ManagerType.Zone)
                        {
                            bar1.RaiseClick();
                            break;
                        }
                        keycode = Keys.F1;
                        bar1.RaiseClick();
                        break;
                    case ProdFbkBarcodeAction.F2:
                        if (integratedprint || type == ManagerType.Wait)
                        {
                            bar1.RaiseClick();
                            break;
                        }
                        keycode = Keys.F2;
                        bar1.RaiseClick();
                        break;
                    case ProdFbkBarcodeAction.F3:
                        keycode = Keys.F3;
                        bar1.RaiseClick();
                        break;
                    // As with the key, F4 does nothing unless electronic document management is
                    // on, and in that case the form stays open.
                    case ProdFbkBarcodeAction.F4:
                        if (Param.ElectronicDocumentManagement)
                        {
                            keycode = Keys.F4;
                            bar1.RaiseClick();
                        }
                        break;
                    case ProdFbkBarcodeAction.F5:
                        keycode = Keys.F5;
                        bar1.RaiseClick();
                        break;
                    case ProdFbkBarcodeAction.F6:
                        keycode = Keys.F6;
                        bar1.RaiseClick();
                        break;
                    // Any other action returns without closing, leaving keycode at None.
                    default:
                        return;
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // Disposes preview here only if OnClosed has not already disposed it and set it to
            // null.
            if (preview != null)
                preview.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The one close path for every key and barcode action, so callers must tell outcomes apart
        /// through KeyCodeReturn rather than DialogResult.
        /// </summary>
        private void bar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        internal void DisplayPreview(ManagerType type, Jalvavel.Graphics.GraphicsObject graphics, string name)
        {
            // The type is stored before it is checked, so a rejected value stays in the field
            // after the exception.
            this.type = type;
            if (type != ManagerType.Zone && type != ManagerType.Wait && type != ManagerType.Machine && type != ManagerType.Workshop)
                throw new ArgumentOutOfRangeException(nameof(type));

            // Invoke marshals the work onto the control's UI thread and blocks until it finishes;
            // a null or empty graphics object only deactivates the preview and leaves the title
            // unchanged.
            preview.Invoke(new Action(() =>
            {
                if (graphics != null && !graphics.IsEmpty())
                {
                    // activate the preview in the right mode
                    this.Text = $"{Traduction.TradWord("Aperçu du maitre pupitre")} : {name}";
                    preview.Activate(type, true);
                    this.DisplayPreview(graphics);
                    return;
                }
                preview.Deactivate();
            }));

            
        }

        /// <summary>
        /// KeyPreview set below lets the form's OnKeyDown and OnKeyPress see keys before the
        /// preview control does, which both the shortcuts and the barcode capture depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPreview));
            this.bar = new DevComponents.DotNetBar.Bar();
            this.bar1 = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.preview = new ElnoRa.Graphics.Preview.PreviewControl();
            ((System.ComponentModel.ISupportInitialize)(this.bar)).BeginInit();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar
            // 
            this.bar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.bar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.bar.IsMaximized = false;
            this.bar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bar1});
            this.bar.ItemSpacing = 15;
            this.bar.Location = new System.Drawing.Point(0, 324);
            this.bar.Name = "bar";
            this.bar.Size = new System.Drawing.Size(623, 44);
            this.bar.Stretch = true;
            this.bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar.TabIndex = 12;
            this.bar.TabStop = false;
            this.bar.Text = "bar";
            // 
            // bar1
            // 
            this.bar1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.bar1.Icon = ((System.Drawing.Icon)(resources.GetObject("bar1.Icon")));
            this.bar1.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.bar1.Name = "bar1";
            this.bar1.Text = "Fermer";
            this.bar1.Click += new System.EventHandler(this.bar1_Click);
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.preview);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx.Location = new System.Drawing.Point(0, 0);
            this.panelEx.Name = "panelEx";
            this.panelEx.Size = new System.Drawing.Size(623, 324);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 0;
            // 
            // preview
            // 
            this.preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preview.Location = new System.Drawing.Point(0, 0);
            this.preview.Margin = new System.Windows.Forms.Padding(0);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(623, 324);
            this.preview.TabIndex = 0;
            // 
            // FormPreview
            // 
            this.ClientSize = new System.Drawing.Size(623, 368);
            this.Controls.Add(this.panelEx);
            this.Controls.Add(this.bar);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormPreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aperçu";
            ((System.ComponentModel.ISupportInitialize)(this.bar)).EndInit();
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar;
        private DevComponents.DotNetBar.ButtonItem bar1;
        private DevComponents.DotNetBar.PanelEx panelEx;
        /// <summary>
        /// Internal so other code can reach the control; OnClosed sets it to null, so it is null
        /// once the form has closed.
        /// </summary>
        internal PreviewControl preview;
    }
}
