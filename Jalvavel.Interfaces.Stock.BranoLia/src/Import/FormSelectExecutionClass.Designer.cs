using System.Windows.Forms;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// Classe graphique contenant la fiche de gestion de la sélection des approvisionnements.
    /// </summary>
    public class FormSelectExecutionClass : FormBase
    {
        private System.ComponentModel.IContainer components = null;

        //Controles
        internal ElnoRa.SpListView splExeClass;
        private DevComponents.DotNetBar.Bar sfdNesting;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        public FormSelectExecutionClass()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Initialise les différents contrôles de la fiche.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectExecutionClass));
            this.sfdNesting = new DevComponents.DotNetBar.Bar();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.splExeClass = new ElnoRa.SpListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.sfdNesting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splExeClass.WorkingArea)).BeginInit();
            this.SuspendLayout();
            // 
            // sfdNesting
            // 
            this.sfdNesting.AntiAlias = true;
            this.sfdNesting.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.sfdNesting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sfdNesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.sfdNesting.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.sfdNesting.Location = new System.Drawing.Point(0, 220);
            this.sfdNesting.Name = "sfdNesting";
            this.sfdNesting.RoundCorners = false;
            this.sfdNesting.Size = new System.Drawing.Size(425, 42);
            this.sfdNesting.Stretch = true;
            this.sfdNesting.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.sfdNesting.TabIndex = 8;
            this.sfdNesting.TabStop = false;
            this.sfdNesting.Text = "Barre outils bas";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Annuler";
            // 
            // splExeClass
            // 
            this.splExeClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splExeClass.EnableMessageOverlay = false;
            this.splExeClass.EnableWaitAnim = false;
            // 
            // 
            // 
            this.splExeClass.ListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.splExeClass.ListView.CheckBoxes = true;
            this.splExeClass.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.splExeClass.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splExeClass.ListView.EnableMessageOverlay = false;
            this.splExeClass.ListView.EnableWaitAnim = false;
            this.splExeClass.ListView.Location = new System.Drawing.Point(0, 1);
            this.splExeClass.ListView.MessageOverlay = "";
            this.splExeClass.ListView.Name = "lvPhases";
            this.splExeClass.ListView.Size = new System.Drawing.Size(423, 192);
            this.splExeClass.ListView.TabIndex = 1;
            this.splExeClass.ListView.UseCompatibleStateImageBehavior = false;
            this.splExeClass.ListView.View = System.Windows.Forms.View.Details;
            this.splExeClass.Location = new System.Drawing.Point(0, 0);
            this.splExeClass.MessageOverlay = "";
            this.splExeClass.Name = "splExeClass";
            this.splExeClass.Size = new System.Drawing.Size(425, 220);
            this.splExeClass.TabIndex = 9;
            // 
            // 
            // 
            this.splExeClass.WorkingArea.AntiAlias = true;
            this.splExeClass.WorkingArea.BackColor = System.Drawing.Color.Transparent;
            this.splExeClass.WorkingArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.splExeClass.WorkingArea.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.splExeClass.WorkingArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.splExeClass.WorkingArea.Location = new System.Drawing.Point(1, 1);
            this.splExeClass.WorkingArea.Margin = new System.Windows.Forms.Padding(0);
            this.splExeClass.WorkingArea.Name = "barEP";
            this.splExeClass.WorkingArea.RoundCorners = false;
            this.splExeClass.WorkingArea.Size = new System.Drawing.Size(423, 25);
            this.splExeClass.WorkingArea.Stretch = true;
            this.splExeClass.WorkingArea.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.splExeClass.WorkingArea.TabIndex = 0;
            this.splExeClass.WorkingArea.TabStop = false;
            this.splExeClass.WorkingArea.Text = "Barre";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Liste des classes d'exécution disponibles";
            this.columnHeader1.Width = 420;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 0;
            // 
            // FormSelectExecutionClass
            // 
            this.ClientSize = new System.Drawing.Size(425, 262);
            this.Controls.Add(this.splExeClass);
            this.Controls.Add(this.sfdNesting);
            this.DoubleBuffered = true;
            this.Name = "sFormSelectExecutionClass";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sélectionner les classes d\'exécution";
            ((System.ComponentModel.ISupportInitialize)(this.sfdNesting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splExeClass.WorkingArea)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
