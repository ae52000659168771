using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Feedback
{
    partial class ConnectionTablesExplorer
    {
        private IContainer components = null;
        private global::DevComponents.AdvTree.NodeConnector advTreeNodeConnector1;
        private global::DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal BindingSource bsShared;
        internal global::ElnoRa.Data.DataTreeList dtlShared;
        private global::DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private global::DevComponents.DotNetBar.TabItem tabItem1;
        internal global::DevComponents.DotNetBar.TabControl tabControl1;
        private global::DevComponents.DotNetBar.TabItem tabItem2;
        private TabItem tabItem3;
        private TabItem tabItem4;
        private TabItem tabItem5;
        private TabItem tabItem6;
        private TabItem tabItem10;
        private TabItem tabItem11;
        private TabItem tabItem12;
        private TabControlPanel tabControlPanel2;
        private TabItem tabItem7;

        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (components != null == true)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComp()
        {
            components = new System.ComponentModel.Container();
            this.bsShared = new BindingSource(this.components);
            this.tabControl1 = new global::DevComponents.DotNetBar.TabControl();
            this.tabControlPanel2 = new TabControlPanel();
            this.tabItem7 = new TabItem(this.components);
            this.tabItem2 = new TabItem(this.components);
            this.tabItem3 = new TabItem(this.components);
            this.tabItem4 = new TabItem(this.components);
            this.tabItem5 = new TabItem(this.components);
            this.tabItem6 = new TabItem(this.components);
            this.tabItem10 = new TabItem(this.components);
            this.tabItem11 = new TabItem(this.components);
            this.tabItem12 = new TabItem(this.components);
            this.tabItem1 = new TabItem(this.components);
            this.tabControlPanel1 = new TabControlPanel();
            this.dtlShared = new global::ElnoRa.Data.DataTreeList();
            this.advTreeNodeConnector1 = new global::DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new global::DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)this.bsShared).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tabControl1).BeginInit();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.dtlShared).BeginInit();
            base.SuspendLayout();
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Tabs.Add(this.tabItem2);
            this.tabControl1.Tabs.Add(this.tabItem3);
            this.tabControl1.Tabs.Add(this.tabItem4);
            this.tabControl1.Tabs.Add(this.tabItem5);
            this.tabControl1.Tabs.Add(this.tabItem6);
            this.tabControl1.Tabs.Add(this.tabItem10);
            this.tabControl1.Tabs.Add(this.tabItem11);
            this.tabControl1.Tabs.Add(this.tabItem12);
            this.tabControl1.Tabs.Add(this.tabItem7);
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Dock = DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tc";
            this.tabControl1.SelectedTabFont = new global::System.Drawing.Font(apLad.faa(41347, 4944), 8.25f, global::System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 8;
            this.tabControl1.Size = new global::System.Drawing.Size(694, 22);
            this.tabControl1.Style = global::DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabLayoutType = global::DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.SelectedTabChanging += new global::DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(this.tabControl1_SelectedTabChanging);
            this.tabControl1.Text = apLad.faa(41347, 4944);
            this.tabItem1.Name = apLad.faa(3431, 1234);
            this.tabItem1.Text = apLad.faa(5394, 970);
            this.tabControlPanel1.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.tabControlPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel1.Name = aps.aicm(465705);
            this.tabControlPanel1.Padding = new global::System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(694, 0);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(247, 247, 247);
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(195, 195, 195);
            this.tabControlPanel1.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(70, 70, 70);
            this.tabControlPanel1.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem2;
            this.tabControlPanel2.DisabledBackColor = global::System.Drawing.Color.Empty;
            this.tabControlPanel2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel2.Location = new System.Drawing.Point(0, 22);
            this.tabControlPanel2.Name = aps.aicm(466079);
            this.tabControlPanel2.Padding = new global::System.Windows.Forms.Padding(1);
            this.tabControlPanel2.Size = new global::System.Drawing.Size(694, 0);
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 254);
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(157, 188, 227);
            this.tabControlPanel2.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel2.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabIndex = 1;
            this.tabControlPanel2.TabItem = this.tabItem7;
            this.tabItem7.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = apLad.faa(5938, 259);
            this.tabItem2.Text = apLad.faa(8629, 1229);
            this.tabItem3.Name = apLad.faa(2211, 1533);
            this.tabItem3.Text = apLad.faa(90, 1697);
            this.tabItem4.Name = apLad.faa(95, 298);
            this.tabItem4.Text = apLad.faa(12899, 257);
            this.tabItem5.Name = apLad.faa(3003, 542);
            this.tabItem5.Text = apLad.faa(12905, 258);
            this.tabItem6.Name = apLad.faa(13402, 254);
            this.tabItem6.Text = apLad.faa(4172, 801);
            this.tabItem10.Name = apLad.faa(7184, 825);
            this.tabItem10.Text = apLad.faa(16121, 2540);
            this.tabItem11.Name = apLad.faa(16146, 2170);
            this.tabItem11.Text = apLad.faa(20559, 2340);
            this.tabItem12.Name = apLad.faa(4348, 3280);
            this.tabItem12.Text = apLad.faa(12675, 518);
            this.tabItem7.Name = apLad.faa(14149, 2467);
            this.tabItem7.Text = apLad.faa(9276, 3015);
            this.elementStyle1.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = apLad.faa(24562, 478);
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            this.advTreeNodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.dtlShared.AccessibleRole = AccessibleRole.Outline;
            this.dtlShared.AllowDrop = false;
            this.dtlShared.AllowExternalDrop = false;
            this.dtlShared.BackColor = System.Drawing.SystemColors.Window;
            this.dtlShared.BackgroundStyle.Class = aps.aicm(465167);
            this.dtlShared.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
            this.dtlShared.CellEdit = true;
            this.dtlShared.Dock = DockStyle.Fill;
            this.dtlShared.DragDropEnabled = false;
            this.dtlShared.DragDropNodeCopyEnabled = false;
            this.dtlShared.ExpandButtonType = global::DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.dtlShared.LicenseKey = apLad.faa(24822, 4753);
            this.dtlShared.Location = new System.Drawing.Point(0, 22);
            this.dtlShared.Name = apLad.faa(4093, 269);
            this.dtlShared.NodesConnector = this.advTreeNodeConnector1;
            this.dtlShared.NodeStyle = this.elementStyle1;
            this.dtlShared.PathSeparator = apLad.faa(29081, 951);
            this.dtlShared.RowHeight = 24;
            this.dtlShared.Size = new System.Drawing.Size(694, 346);
            this.dtlShared.Styles.Add(this.elementStyle1);
            this.dtlShared.TabIndex = 0;
            this.dtlShared.Text = apLad.faa(25372, 3665);
            base.Controls.Add(this.dtlShared);
            base.Controls.Add(this.tabControl1);
            base.Name = aps.aicm(465250);
            base.Size = new System.Drawing.Size(694, 368);
            ((System.ComponentModel.ISupportInitialize)this.bsShared).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.tabControl1).EndInit();
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.dtlShared).EndInit();
            base.ResumeLayout(false);
        }
    }
}
