using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    /// <summary>
    /// The location picker that the Excel stock import opens when it filters by location (in no part; written from its
    /// caller in Import, like FormSelectProject): the locations offered are checked by the user, and the import keeps
    /// the rows of the checked ones.
    /// </summary>
    public partial class FormSelectLocations : Jalvavel.Forms.FormBaseDialog
    {
        internal DevComponents.DotNetBar.ButtonItem btnOK;
        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal CheckedListBox clbLocations;

        public FormSelectLocations()
            : base()
        {
            btnOK = new DevComponents.DotNetBar.ButtonItem { Name = "btnOK", Text = "OK" };
            btnCancel = new DevComponents.DotNetBar.ButtonItem { Name = "btnCancel", Text = "Cancel" };
            clbLocations = new CheckedListBox { Name = "clbLocations", Dock = DockStyle.Fill, CheckOnClick = true };
            stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnOK, btnCancel });
            pnlPrincipal.Controls.Add(clbLocations);
            Name = "FormSelectLocations";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    public sealed class FormSelectLocationsManager : Jalvavel.Forms.FormBaseDialogManager<FormSelectLocations>
    {
        private readonly List<string> _locations;

        /// <summary>
        /// The checked locations; set when the dialog closes with OK.
        /// </summary>
        public List<string> SelectedLocations { get; private set; }

        public FormSelectLocationsManager(List<string> locations)
        {
            _locations = locations ?? new List<string>();
        }

        public override void Load()
        {
            base.Load();
            Form.clbLocations.Items.Clear();
            foreach (string location in _locations)
                Form.clbLocations.Items.Add(location, false);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectedLocations = Form.clbLocations.CheckedItems.Cast<string>().ToList();
            Form.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnOK.Click += btnOk_Click;
            Form.btnCancel.Click += btnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOK.Click -= btnOk_Click;
            Form.btnCancel.Click -= btnCancel_Click;
        }
    }
}
