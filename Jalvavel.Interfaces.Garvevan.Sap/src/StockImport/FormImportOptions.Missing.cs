using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Forms.Data.Link;

namespace Jalvavel.Interfaces.Garvevan.Sap.StockImport
{
    /// <summary>
    /// Written form (in no part; written from FormImportOptionsManager, which names its controls): a main tab with the
    /// debug output box and its get-all, clear and copy buttons, and a tab holding the connection options control, laid
    /// out as the order import's options screen. Plain layout, no images.
    /// </summary>
    public class FormImportOptions : FormBaseOptions
    {
        private IContainer components;
        internal SuperTabControl superTabControl1;
        internal SuperTabControlPanel stcpMain;
        internal SuperTabItem stiMain;
        internal SuperTabControlPanel stcpConnection;
        internal SuperTabItem stiConnection;
        internal Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl sapConnectionOptionsControl;
        internal BindingSource bsOptions;
        internal TextBoxX tbDebugOutput;
        internal ButtonX btnGetAll;
        internal ButtonX btnClear;
        internal ButtonX btnToClipB;

        public FormImportOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            bsOptions = new BindingSource(components);
            superTabControl1 = new SuperTabControl { Name = "superTabControl1", Dock = DockStyle.Fill };
            stcpMain = new SuperTabControlPanel { Name = "stcpMain", Dock = DockStyle.Fill };
            stiMain = new SuperTabItem { Name = "stiMain", AttachedControl = stcpMain };
            stcpMain.TabItem = stiMain;
            stcpConnection = new SuperTabControlPanel { Name = "stcpConnection", Dock = DockStyle.Fill };
            stiConnection = new SuperTabItem { Name = "stiConnection", AttachedControl = stcpConnection };
            stcpConnection.TabItem = stiConnection;
            sapConnectionOptionsControl = new Jalvavel.Interfaces.Garvevan.Sap.Controls.SapConnectionOptionsControl { Name = "sapConnectionOptionsControl", Dock = DockStyle.Fill };
            tbDebugOutput = new TextBoxX { Name = "tbDebugOutput", Multiline = true, ScrollBars = ScrollBars.Both, Location = new Point(8, 40), Size = new Size(500, 220) };
            btnGetAll = new ButtonX { Name = "btnGetAll", Location = new Point(8, 8), Size = new Size(100, 24) };
            btnClear = new ButtonX { Name = "btnClear", Location = new Point(116, 8), Size = new Size(100, 24) };
            btnToClipB = new ButtonX { Name = "btnToClipB", Location = new Point(224, 8), Size = new Size(100, 24) };

            stcpMain.Controls.AddRange(new Control[] { tbDebugOutput, btnGetAll, btnClear, btnToClipB });
            stcpConnection.Controls.Add(sapConnectionOptionsControl);
            superTabControl1.Controls.Add(stcpMain);
            superTabControl1.Controls.Add(stcpConnection);
            superTabControl1.Tabs.AddRange(new BaseItem[] { stiMain, stiConnection });
            pnlPrincipal.Controls.Add(superTabControl1);
            ClientSize = new Size(524, 334);
            Name = "FormImportOptions";
        }
    }
}
