using Jalvavel.Processes.Plm.CutChecking;
using System;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;

namespace ElnoRa.Data.Alridex.CutCheckingZone
{
    /// <summary>
    /// The drilling panel of the <see cref="CutCheckingZoneEditor"/> (in no part; written from the
    /// editor, which places it and hands it the shared <see cref="CutCheckingZoneManager"/>): it edits
    /// the manager's hole zones, the default zone of every hole and one zone per hole type.
    /// </summary>
    public class CutCheckingZoneDrillingEditor : UserControl
    {
        private readonly TextBox txtDefaultMin = new TextBox { Dock = DockStyle.Left, Width = 120 };
        private readonly TextBox txtDefaultMax = new TextBox { Dock = DockStyle.Left, Width = 120 };
        private readonly ComboBox cboHoleType = new ComboBox { Dock = DockStyle.Left, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnAdd = new Button { Dock = DockStyle.Left, Text = "+", Width = 30 };
        private readonly DataGridView dgvHoleTypeZone = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false };
        private CutCheckingZoneManager zoneManager;

        public CutCheckingZoneDrillingEditor()
        {
            var defaultZone = new Panel { Dock = DockStyle.Top, Height = 24 };
            defaultZone.Controls.Add(txtDefaultMax);
            defaultZone.Controls.Add(txtDefaultMin);
            var holeType = new Panel { Dock = DockStyle.Top, Height = 24 };
            holeType.Controls.Add(btnAdd);
            holeType.Controls.Add(cboHoleType);
            dgvHoleTypeZone.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(CutCheckingZoneDefHoleType.HoleType), ReadOnly = true });
            dgvHoleTypeZone.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(CutCheckingZoneDef.MinDef) });
            dgvHoleTypeZone.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(CutCheckingZoneDef.MaxDef) });
            Controls.Add(dgvHoleTypeZone);
            Controls.Add(holeType);
            Controls.Add(defaultZone);

            cboHoleType.DisplayMember = TradComboListItem.TradTextConstant;
            cboHoleType.DataSource = DrillingTypeCollection.GetAll(false, false);
            btnAdd.Click += (sender, e) => AddHoleType((cboHoleType.SelectedItem as DrillingType)?.DrillingTypeValue);
        }

        /// <summary>
        /// The manager whose hole zones this panel edits; the editor sets it once, after its own
        /// fields are bound.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CutCheckingZoneManager ZoneManager
        {
            get { return zoneManager; }
            set
            {
                zoneManager = value;
                txtDefaultMin.DataBindings.Clear();
                txtDefaultMax.DataBindings.Clear();
                dgvHoleTypeZone.DataSource = null;
                if (zoneManager != null)
                {
                    txtDefaultMin.DataBindings.Add(nameof(TextBox.Text), zoneManager.HoleZoneDef, nameof(CutCheckingZoneDef.MinDef), false, DataSourceUpdateMode.OnValidation);
                    txtDefaultMax.DataBindings.Add(nameof(TextBox.Text), zoneManager.HoleZoneDef, nameof(CutCheckingZoneDef.MaxDef), false, DataSourceUpdateMode.OnValidation);
                    dgvHoleTypeZone.DataSource = zoneManager.HoleTypeZoneDef;
                }
            }
        }

        /// <summary>
        /// Gives a hole type its own zone, as the manager reads it back (one zone per type in
        /// HoleType): a type that already has one is left as it is.
        /// </summary>
        public void AddHoleType(DrillingTypeValue? holeType)
        {
            if (zoneManager == null || holeType == null || zoneManager.HoleType.Contains(holeType.Value))
                return;
            zoneManager.HoleType.Add(holeType.Value);
            zoneManager.HoleTypeZoneDef.Add(zoneManager.GetNewDrillingZone(holeType.Value));
        }
    }
}
