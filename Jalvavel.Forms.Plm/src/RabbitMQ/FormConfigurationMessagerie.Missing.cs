// The messaging configuration form, which no part holds: written from its manager (FormConfigurationMessagerieManager.cs),
// with only what the manager reads: its key FN (the lock name and the grids' table name), the tab strip with the types tab
// shown first, the message-types grid over its binding source, the groups tree with its tool bar (new/delete group) and the
// side lists of workstations, sites, departments, users and employees dragged into it, and the standard-messages grid
// over its binding source.
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public partial class FormConfigurationMessagerie : FormStandard
    {
        /// <summary>The screen's key: the name of its lock and of its grids' table (chosen).</summary>
        public const string FN = "ConfigurationMessagerie";

        internal TabStrip tabStrip;
        internal TabItem tiTypes;
        private TabItem tiGroupes;
        private TabItem tiStandard;
        internal Bar bar2;
        internal ButtonItem biNewGroupe;
        internal ButtonItem biDeleteGroupe;
        internal AdvTree atvGroupesMessagerie;
        private SideBar sideBar;
        internal SideBarPanelItem sbpiWorkstation;
        internal SideBarPanelItem sbpiSite;
        internal SideBarPanelItem sbpiDepartement;
        internal SideBarPanelItem sbpiUser;
        internal SideBarPanelItem sbpiEmploye;
        internal ElnoRa.SP_DataGridView dgvTypes;
        internal BindingSource bsMessageType;
        internal ElnoRa.SP_DataGridView dgvMessageStandard;
        internal BindingSource bsMessageStandard;
        private Panel pnlTypes;
        private Panel pnlGroupes;
        private Panel pnlStandard;
        private System.ComponentModel.IContainer components;

        public FormConfigurationMessagerie()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabStrip = new TabStrip();
            tiTypes = new TabItem(components);
            tiGroupes = new TabItem(components);
            tiStandard = new TabItem(components);
            bar2 = new Bar();
            biNewGroupe = new ButtonItem();
            biDeleteGroupe = new ButtonItem();
            atvGroupesMessagerie = new AdvTree();
            sideBar = new SideBar();
            sbpiWorkstation = new SideBarPanelItem();
            sbpiSite = new SideBarPanelItem();
            sbpiDepartement = new SideBarPanelItem();
            sbpiUser = new SideBarPanelItem();
            sbpiEmploye = new SideBarPanelItem();
            dgvTypes = new ElnoRa.SP_DataGridView();
            bsMessageType = new BindingSource(components);
            dgvMessageStandard = new ElnoRa.SP_DataGridView();
            bsMessageStandard = new BindingSource(components);
            pnlTypes = new Panel();
            pnlGroupes = new Panel();
            pnlStandard = new Panel();
            pnlPrincipal.SuspendLayout();
            SuspendLayout();
            //
            // pnlTypes: the message types grid
            //
            dgvTypes.AutoGenerateColumns = false;
            dgvTypes.DataSource = bsMessageType;
            dgvTypes.Dock = DockStyle.Fill;
            dgvTypes.Name = "dgvTypes";
            pnlTypes.Dock = DockStyle.Fill;
            pnlTypes.Name = "pnlTypes";
            pnlTypes.Controls.Add(dgvTypes);
            //
            // pnlGroupes: the groups tree with its tool bar, the lists dragged into it beside
            //
            biNewGroupe.Name = "biNewGroupe";
            biNewGroupe.Text = "Nouveau groupe";
            biDeleteGroupe.Name = "biDeleteGroupe";
            biDeleteGroupe.Text = "Supprimer";
            bar2.Dock = DockStyle.Top;
            bar2.Name = "bar2";
            bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { biNewGroupe, biDeleteGroupe });
            atvGroupesMessagerie.AllowDrop = true;
            atvGroupesMessagerie.Dock = DockStyle.Fill;
            atvGroupesMessagerie.Name = "atvGroupesMessagerie";
            sbpiWorkstation.Name = "sbpiWorkstation";
            sbpiWorkstation.Text = "Postes";
            sbpiSite.Name = "sbpiSite";
            sbpiSite.Text = "Sites";
            sbpiDepartement.Name = "sbpiDepartement";
            sbpiDepartement.Text = "Départements";
            sbpiUser.Name = "sbpiUser";
            sbpiUser.Text = "Utilisateurs";
            sbpiEmploye.Name = "sbpiEmploye";
            sbpiEmploye.Text = "Employés";
            sideBar.Dock = DockStyle.Left;
            sideBar.Name = "sideBar";
            sideBar.Panels.AddRange(new DevComponents.DotNetBar.BaseItem[] { sbpiWorkstation, sbpiSite, sbpiDepartement, sbpiUser, sbpiEmploye });
            pnlGroupes.Dock = DockStyle.Fill;
            pnlGroupes.Name = "pnlGroupes";
            pnlGroupes.Controls.Add(atvGroupesMessagerie);
            pnlGroupes.Controls.Add(bar2);
            pnlGroupes.Controls.Add(sideBar);
            //
            // pnlStandard: the standard messages grid
            //
            dgvMessageStandard.AutoGenerateColumns = false;
            dgvMessageStandard.DataSource = bsMessageStandard;
            dgvMessageStandard.Dock = DockStyle.Fill;
            dgvMessageStandard.Name = "dgvMessageStandard";
            pnlStandard.Dock = DockStyle.Fill;
            pnlStandard.Name = "pnlStandard";
            pnlStandard.Controls.Add(dgvMessageStandard);
            //
            // tabStrip: each tab shows its panel
            //
            tiTypes.AttachedControl = pnlTypes;
            tiTypes.Name = "tiTypes";
            tiTypes.Text = "Types";
            tiGroupes.AttachedControl = pnlGroupes;
            tiGroupes.Name = "tiGroupes";
            tiGroupes.Text = "Groupes";
            tiStandard.AttachedControl = pnlStandard;
            tiStandard.Name = "tiStandard";
            tiStandard.Text = "Messages standard";
            tabStrip.Dock = DockStyle.Top;
            tabStrip.Name = "tabStrip";
            tabStrip.Tabs.Add(tiTypes);
            tabStrip.Tabs.Add(tiGroupes);
            tabStrip.Tabs.Add(tiStandard);
            //
            // pnlPrincipal
            //
            pnlPrincipal.Controls.Add(pnlTypes);
            pnlPrincipal.Controls.Add(pnlGroupes);
            pnlPrincipal.Controls.Add(pnlStandard);
            pnlPrincipal.Controls.Add(tabStrip);
            //
            // FormConfigurationMessagerie
            //
            Name = "FormConfigurationMessagerie";
            Text = "Configuration de la messagerie";
            pnlPrincipal.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
