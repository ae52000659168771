using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.NestingImport
{
    /// <summary>
    /// The nesting picker of the nesting stock import (in no part; written from FormSelectNestingsManager, which fills its
    /// tree and handles its buttons): a project box, a purchase check box and a name filter over a tree of nestings.
    /// </summary>
    public partial class FormSelectNestings : Jalvavel.Forms.FormBaseDialog
    {
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnUnSelect;
        internal DevComponents.DotNetBar.ButtonItem btnInvert;
        internal DevComponents.DotNetBar.CheckBoxItem chbPurchase;
        internal ElnoRa.Data.DBSearchTextBox dbstbProject;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbNesting;
        internal DevComponents.AdvTree.AdvTree tvData;

        public FormSelectNestings()
            : base()
        {
            btnOk = new DevComponents.DotNetBar.ButtonItem { Name = "btnOk", Text = "OK" };
            btnCancel = new DevComponents.DotNetBar.ButtonItem { Name = "btnCancel", Text = "Cancel" };
            btnSelect = new DevComponents.DotNetBar.ButtonItem { Name = "btnSelect", Text = "Select all" };
            btnUnSelect = new DevComponents.DotNetBar.ButtonItem { Name = "btnUnSelect", Text = "Unselect all" };
            btnInvert = new DevComponents.DotNetBar.ButtonItem { Name = "btnInvert", Text = "Invert" };
            chbPurchase = new DevComponents.DotNetBar.CheckBoxItem { Name = "chbPurchase", Text = "Purchase" };
            dbstbProject = new ElnoRa.Data.DBSearchTextBox { Name = "dbstbProject", Dock = DockStyle.Top };
            tbNesting = new DevComponents.DotNetBar.Controls.TextBoxX { Name = "tbNesting", Dock = DockStyle.Top };
            tvData = new DevComponents.AdvTree.AdvTree { Name = "tvData", Dock = DockStyle.Fill };
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnSelect, btnUnSelect, btnInvert, chbPurchase, btnOk, btnCancel });
            pnlPrincipal.Controls.Add(tvData);
            pnlPrincipal.Controls.Add(tbNesting);
            pnlPrincipal.Controls.Add(dbstbProject);
            KeyPreview = true;
            Name = "FormSelectNestings";
            Text = "Sélection des imbrications";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
