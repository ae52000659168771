using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin.Base.Part_Type;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager.PartAction
{
    /// <summary>
    /// Written piece (no part holds it): the probing assignment editor that the company screen (FormProbingAssign) and the
    /// probing-assign action dialog (FormProbingAssignOptions) show. It lists the part types and, for the selected one,
    /// where each face (front web, back web, top flange, bottom flange) is probed, in the company's ProbingAssignOptions
    /// (read from CurrentCompany when the part types load; a part type without an assignment gets one at its first edit).
    /// Each edit raises PropertyChanged("Selection"). A double click on a part type asks for its edit
    /// (PartTypeEditRequired), the New button for a new part type (PartTypeCreationRequired, when AllowNew), the Delete
    /// button removes the selected part type's assignment (when CanDelete).
    /// </summary>
    public class ProbingAssignControl : SpUserControl, INotifyPropertyChanged
    {
        private readonly ListBox lstPartTypes = new ListBox { Dock = DockStyle.Left, Width = 250 };
        private readonly ComboBox cboFrontWeb = NewLocationCombo();
        private readonly ComboBox cboBackWeb = NewLocationCombo();
        private readonly ComboBox cboTopFlange = NewLocationCombo();
        private readonly ComboBox cboBottomFlange = NewLocationCombo();
        private readonly Button btnNew = new Button { Text = Traduction.TradWord("Nouveau"), AutoSize = true };
        private readonly Button btnDelete = new Button { Text = Traduction.TradWord("Supprimer"), AutoSize = true };
        private ProbingAssignOptions probingAssignOptions = new ProbingAssignOptions();
        private BackgroundWorker loader;
        private bool filling;
        private bool canDelete;
        private bool allowNew;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised with the part type to edit (double click on it).</summary>
        public event EventHandler<Part_Type_Row> PartTypeEditRequired;

        /// <summary>Raised when the user asks for a new part type (New button).</summary>
        public event EventHandler PartTypeCreationRequired;

        public ProbingAssignControl()
        {
            var faces = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            AddLine(faces, "FrontWebProbing", cboFrontWeb);
            AddLine(faces, "BackWebProbing", cboBackWeb);
            AddLine(faces, "TopFlangeProbing", cboTopFlange);
            AddLine(faces, "BottomFlangeProbing", cboBottomFlange);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.Add(btnNew);
            buttons.Controls.Add(btnDelete);
            Controls.Add(faces);
            Controls.Add(lstPartTypes);
            Controls.Add(buttons);
            btnNew.Visible = false;
            btnDelete.Visible = false;

            lstPartTypes.SelectedIndexChanged += (s, e) => FillSelection();
            lstPartTypes.DoubleClick += (s, e) =>
            {
                if (SelectedLine != null)
                    PartTypeEditRequired?.Invoke(this, SelectedLine.Row);
            };
            btnNew.Click += (s, e) => PartTypeCreationRequired?.Invoke(this, EventArgs.Empty);
            btnDelete.Click += (s, e) => DeleteSelectedAssign();
            cboFrontWeb.SelectedIndexChanged += (s, e) => Edit(a => a.FrontWebProbing = Location(cboFrontWeb));
            cboBackWeb.SelectedIndexChanged += (s, e) => Edit(a => a.BackWebProbing = Location(cboBackWeb));
            cboTopFlange.SelectedIndexChanged += (s, e) => Edit(a => a.TopFlangeProbing = Location(cboTopFlange));
            cboBottomFlange.SelectedIndexChanged += (s, e) => Edit(a => a.BottomFlangeProbing = Location(cboBottomFlange));
        }

        /// <summary>Whether the selected part type's assignment may be removed (Delete button).</summary>
        public bool CanDelete
        {
            get { return canDelete; }
            set { canDelete = value; btnDelete.Visible = value; }
        }

        /// <summary>Whether a new part type may be asked for (New button).</summary>
        public bool AllowNew
        {
            get { return allowNew; }
            set { allowNew = value; btnNew.Visible = value; }
        }

        /// <summary>The assignments edited.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProbingAssignOptions ProbingAssignOptions => probingAssignOptions;

        /// <summary>Reads the company's assignments and loads the part types in the background, then lists them.</summary>
        public void StartLoadPartTypes()
        {
            probingAssignOptions = ProbingAssignOptions.LoadFromCurrentCompany();
            if (loader != null && loader.IsBusy)
                return;
            loader = new BackgroundWorker();
            loader.DoWork += (s, e) => e.Result = Part_Type_Factory.GetAll();
            loader.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    Log.WriteLog(e.Error);
                    return;
                }
                lstPartTypes.Items.Clear();
                foreach (Part_Type_Row row in (Part_Type_Table)e.Result)
                    lstPartTypes.Items.Add(new PartTypeLine(row));
                if (lstPartTypes.Items.Count > 0)
                    lstPartTypes.SelectedIndex = 0;
                FillSelection();
            };
            loader.RunWorkerAsync();
        }

        /// <summary>Gives back the default assignments.</summary>
        public void ResetProbingAssignOptions()
        {
            probingAssignOptions.ResetDefaults();
            FillSelection();
            OnSelectionChanged();
        }

        /// <summary>Drops the edits: the company's assignments (as the screen restored them) are read again.</summary>
        public void Cancel()
        {
            probingAssignOptions = ProbingAssignOptions.LoadFromCurrentCompany();
            FillSelection();
        }

        /// <summary>Lists a new part type, and selects it when asked.</summary>
        public void AddNewPartTypeNode(Part_Type_Row row, bool select)
        {
            if (row == null)
                return;
            int index = lstPartTypes.Items.Add(new PartTypeLine(row));
            if (select)
                lstPartTypes.SelectedIndex = index;
        }

        /// <summary>Shows the selected part type again with the given row (its name changed).</summary>
        public void UpdateSelectedNode(Part_Type_Row row)
        {
            int index = lstPartTypes.SelectedIndex;
            if (index >= 0 && row != null)
                lstPartTypes.Items[index] = new PartTypeLine(row);
        }

        /// <summary>Takes the selected part type off the list (it was deleted).</summary>
        public void RemoveSelectedNode()
        {
            int index = lstPartTypes.SelectedIndex;
            if (index >= 0)
                lstPartTypes.Items.RemoveAt(index);
        }

        private PartTypeLine SelectedLine => lstPartTypes.SelectedItem as PartTypeLine;

        private void FillSelection()
        {
            filling = true;
            try
            {
                var assign = SelectedLine == null ? null : probingAssignOptions[SelectedLine.Id];
                var shown = assign ?? new ProbingAssign();
                Select(cboFrontWeb, shown.FrontWebProbing);
                Select(cboBackWeb, shown.BackWebProbing);
                Select(cboTopFlange, shown.TopFlangeProbing);
                Select(cboBottomFlange, shown.BottomFlangeProbing);
                foreach (var combo in new[] { cboFrontWeb, cboBackWeb, cboTopFlange, cboBottomFlange })
                    combo.Enabled = SelectedLine != null;
            }
            finally
            {
                filling = false;
            }
        }

        private void Edit(Action<ProbingAssign> set)
        {
            if (filling || SelectedLine == null)
                return;
            var assign = probingAssignOptions[SelectedLine.Id];
            if (assign == null)
            {
                assign = new ProbingAssign { PartTypeId = SelectedLine.Id };
                probingAssignOptions.ProbingAssingList.Add(assign);
            }
            set(assign);
            OnSelectionChanged();
        }

        private void DeleteSelectedAssign()
        {
            if (!canDelete || SelectedLine == null)
                return;
            int id = SelectedLine.Id;
            if (probingAssignOptions.ProbingAssingList.RemoveAll(a => a.PartTypeId == id) > 0)
            {
                FillSelection();
                OnSelectionChanged();
            }
        }

        private void OnSelectionChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Selection"));
        }

        private static void AddLine(TableLayoutPanel layout, string name, Control input)
        {
            layout.Controls.Add(new Label { Text = Traduction.TradWord(name), AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(input);
        }

        private static ComboBox NewLocationCombo()
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            foreach (ProbingLocation location in Enum.GetValues(typeof(ProbingLocation)))
                combo.Items.Add(new LocationLine(location));
            return combo;
        }

        private static void Select(ComboBox combo, ProbingLocation location)
        {
            for (int i = 0; i < combo.Items.Count; i++)
                if (((LocationLine)combo.Items[i]).Location == location)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            combo.SelectedIndex = -1;
        }

        private static ProbingLocation Location(ComboBox combo)
        {
            return combo.SelectedItem is LocationLine line ? line.Location : ProbingLocation.Undefined;
        }

        private sealed class LocationLine
        {
            public LocationLine(ProbingLocation location)
            {
                Location = location;
            }

            public ProbingLocation Location { get; }

            public override string ToString() => Traduction.TradWord(Traduction.GetTradEnumKeyWord(typeof(ProbingLocation), Location));
        }

        private sealed class PartTypeLine
        {
            public PartTypeLine(Part_Type_Row row)
            {
                Row = row;
            }

            public Part_Type_Row Row { get; }

            public int Id => Row.PCE_TYP_ID.ToInt32(0);

            public override string ToString() => Row.PCE_TYP_NAM.ToTrim();
        }
    }
}
