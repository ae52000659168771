// The pallet ordering form, which no part holds: written from its manager (FormPalletizingOrderingManager.cs), with
// only what the manager reads: the palletization button of the tool bar, the grouping criteria list, the tree of the
// nesting's workstations, bars and parts (one column per cell the manager fills), the tree of the groups' loads, the
// row styles and the loading worker.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Palletizing
{
    [DesignTimeVisible(false)]
    public class FormPalletizingOrdering : FormStandard
    {
        internal ButtonItem btnPalletization;
        internal ItemPriorityAndOrderControl itemPriorityAndOrder;
        internal AdvTree tvPalletisation;
        internal AdvTree tvGroupes;
        internal DevComponents.AdvTree.ColumnHeader colProfile;
        internal DevComponents.AdvTree.ColumnHeader colMaterial;
        internal DevComponents.AdvTree.ColumnHeader colTreatment;
        internal DevComponents.AdvTree.ColumnHeader colProject;
        internal DevComponents.AdvTree.ColumnHeader colCustomer;
        internal DevComponents.AdvTree.ColumnHeader colNextWs;
        internal ElementStyle styleNormal;
        internal ElementStyle styleWsLine;
        internal ElementStyle styleBarLine;
        internal BackgroundWorker bgwLoad;
        internal Panel pnlLeft;

        public FormPalletizingOrdering()
        {
            btnPalletization = new ButtonItem { Name = "btnPalletization", Text = "Palettisation", ButtonStyle = eButtonStyle.ImageAndText };
            tsButtonBar.Items.Add(btnPalletization);

            styleNormal = new ElementStyle { Name = "styleNormal" };
            styleWsLine = new ElementStyle { Name = "styleWsLine", Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
            styleBarLine = new ElementStyle { Name = "styleBarLine" };
            bgwLoad = new BackgroundWorker();

            // The parts tree: the node's own text (workstation, bar or part name), then the cells the manager adds in
            // this order (the group name, the bar number or part order, profile, material, quantity, treatment,
            // length, width, waste, project, customer and next workstation).
            tvPalletisation = new AdvTree { Name = "tvPalletisation", Dock = DockStyle.Fill, MultiSelect = true };
            AddColumn(tvPalletisation, "colName", "Nom");
            AddColumn(tvPalletisation, "colGroup", "Groupe");
            AddColumn(tvPalletisation, "colOrder", "Ordre");
            colProfile = AddColumn(tvPalletisation, "colProfile", "Profil");
            colMaterial = AddColumn(tvPalletisation, "colMaterial", "Nuance");
            AddColumn(tvPalletisation, "colQuantity", "Quantité");
            colTreatment = AddColumn(tvPalletisation, "colTreatment", "Traitement");
            AddColumn(tvPalletisation, "colLength", "Longueur");
            AddColumn(tvPalletisation, "colWidth", "Largeur");
            AddColumn(tvPalletisation, "colWaste", "Chute");
            colProject = AddColumn(tvPalletisation, "colProject", "Projet");
            colCustomer = AddColumn(tvPalletisation, "colCustomer", "Client");
            colNextWs = AddColumn(tvPalletisation, "colNextWs", "Machine suivante");
            tvPalletisation.Styles.Add(styleNormal);
            tvPalletisation.Styles.Add(styleWsLine);
            tvPalletisation.Styles.Add(styleBarLine);

            // The groups' loads: the group name, its parts and their total.
            tvGroupes = new AdvTree { Name = "tvGroupes", Dock = DockStyle.Fill };
            AddColumn(tvGroupes, "colGroupName", "Groupe");
            AddColumn(tvGroupes, "colGroupParts", "Pièces");
            AddColumn(tvGroupes, "colGroupTotal", "Total");

            itemPriorityAndOrder = new ItemPriorityAndOrderControl { Dock = DockStyle.Top, Height = 150 };
            pnlLeft = new Panel { Name = "pnlLeft", Dock = DockStyle.Left, Width = 260 };
            pnlLeft.Controls.Add(tvGroupes);
            pnlLeft.Controls.Add(itemPriorityAndOrder);

            pnlPrincipal.Controls.Add(tvPalletisation);
            pnlPrincipal.Controls.Add(pnlLeft);
            Name = "FormPalletizingOrdering";
        }

        private static DevComponents.AdvTree.ColumnHeader AddColumn(AdvTree tree, string name, string text)
        {
            var column = new DevComponents.AdvTree.ColumnHeader(text) { Name = name };
            tree.Columns.Add(column);
            return column;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                bgwLoad.Dispose();
            base.Dispose(disposing);
        }
    }
}
