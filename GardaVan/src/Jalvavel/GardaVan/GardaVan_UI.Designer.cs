using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
    public partial class GardaVan_UI
    {
        private ToolStripMenuItem menuItemSetup;
        private ToolStripMenuItem menuItemExit;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.notifyIcon = new NotifyIcon(this.components);
            this.contextMenu = new ContextMenuStrip(this.components);
            this.menuItemSetup = new ToolStripMenuItem();
            this.menuItemExit = new ToolStripMenuItem();
            this.fileWatcher = new FileSystemWatcher();
            this.groupBox1 = new GroupBox();
            this.log = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button4 = new Button();
            this.button5 = new Button();
            this.button6 = new Button();
            this.contextMenu.SuspendLayout();
            ((ISupportInitialize)(this.fileWatcher)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenu;
            this.notifyIcon.Icon = SystemIcons.Application;
            this.notifyIcon.Text = "GardaVan";
            this.notifyIcon.Visible = true;
            this.notifyIcon.DoubleClick += new System.EventHandler(this.menuItemSetup_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] { this.menuItemSetup, this.menuItemExit });
            this.contextMenu.Name = "contextMenu";
            // 
            // menuItemSetup
            // 
            this.menuItemSetup.Name = "menuItemSetup";
            this.menuItemSetup.Text = "Setup";
            this.menuItemSetup.Click += new System.EventHandler(this.menuItemSetup_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // fileWatcher
            // 
            this.fileWatcher.SynchronizingObject = this;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.log);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(560, 300);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // log
            // 
            this.log.Dock = DockStyle.Fill;
            this.log.Multiline = true;
            this.log.Name = "log";
            this.log.ReadOnly = true;
            this.log.ScrollBars = ScrollBars.Both;
            this.log.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(497, 326);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "button1";
            this.button1.Click += new System.EventHandler(this.cancelButton1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(416, 326);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "button2";
            // 
            // button4
            // 
            this.button4.Location = new Point(174, 326);
            this.button4.Name = "button4";
            this.button4.Size = new Size(75, 23);
            this.button4.TabIndex = 3;
            this.button4.Text = "button4";
            // 
            // button5
            // 
            this.button5.Location = new Point(93, 326);
            this.button5.Name = "button5";
            this.button5.Size = new Size(75, 23);
            this.button5.TabIndex = 2;
            this.button5.Text = "button5";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new Point(12, 326);
            this.button6.Name = "button6";
            this.button6.Size = new Size(75, 23);
            this.button6.TabIndex = 1;
            this.button6.Text = "button6";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // GardaVan_UI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 361);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.button6);
            this.KeyPreview = true;
            this.Name = "GardaVan_UI";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GardaVan";
            this.FormClosing += new FormClosingEventHandler(this.Main_Form_Closing);
            this.KeyUp += new KeyEventHandler(this.Main_Form_KeyUp);
            this.contextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.fileWatcher)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
