/*
 * Sets up the correspondence form's grid with a read-only ID column and a searchable profile
 * column backed by the profile table, then binds the given PrfMatLen list to it once the form has
 * loaded. When the user picks a value in the profile column, the handler reads the current row's
 * profile id, finds that profile in the table and writes its name into the bound item's CorPrf.
 * The ValueChanged subscription is added and removed through the base class's event hooks.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Profile;
using Jalvavel.Forms.Data.Link;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Zenrera.ImportStock {
    public sealed class FormCorrespondanceProfilManager : FormBaseOptionsManager<FormCorrespondanceProfil> {
        private DbSearchTextBoxColumn dbstbColumnProfil;
        internal Profile_Table profileTable;
        internal List<PrfMatLen> origAndEquivProfileList;

        /// <summary>
        /// The table and list are stored as given and are read later by Initialize, OnLoaded and
        /// the change handler.
        /// </summary>
        public FormCorrespondanceProfilManager(Profile_Table profileTable, List<PrfMatLen> origAndEquivProfileList) : base(false) {
            this.profileTable = profileTable;
            this.origAndEquivProfileList = origAndEquivProfileList;
        }

        protected override void Initialize() {
            base.Initialize();

            // Colonne ID
            var colId = new DataGridViewTextBoxColumn();
            colId.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(CalqueTablePrmLocal.TABLENAME, "CLQ_ID", 0));
            colId.DataPropertyName = "CLQ_ID";
            colId.Width = 200;
            colId.ReadOnly = true;
            Form.dgvChoix.Columns.Add(colId);

            // Colonne IdLibProfil
            dbstbColumnProfil = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("CLQ_LIB_PROFIL", "Profil original",
                CalqueTablePrmLocal.COLUMN_PRF_ID2_DESC, CalqueTablePrmLocal.COLUMN_PRF_ID2, profileTable, 0);
            dbstbColumnProfil.DataPropertyName = "CorPrf";
            dbstbColumnProfil.HeaderText = Traduction.TradWord("Profil");
            dbstbColumnProfil.Width = 200;
            dbstbColumnProfil.ForceSearchButton = true;
            Form.dgvChoix.Columns.Add(dbstbColumnProfil);
        }

        protected override void OnLoaded() {
            base.OnLoaded();
            // AutoGenerateColumns is off in the designer, so only the two columns added in
            // Initialize appear, each filled through its DataPropertyName.
            Form.bsPrfMat.DataSource = origAndEquivProfileList;
            Form.dgvChoix.DataSource = Form.bsPrfMat;
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            dbstbColumnProfil.ValueChanged += DbstbColumnProfil_ValueChanged;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            dbstbColumnProfil.ValueChanged -= DbstbColumnProfil_ValueChanged;
        }

        private void DbstbColumnProfil_ValueChanged(object sender, System.EventArgs e) {
            if (Form.dgvChoix.CurrentRow.DataBoundItem != null) {
                if (Form.dgvChoix.CurrentRow.DataBoundItem is PrfMatLen v) {
                    // Only the first table row with a matching id is used, and if none matches,
                    // FirstOrDefault yields null, so CorPrf becomes null.
                    v.CorPrf = profileTable.Where(r => r.PRF_ID.ToInt32(0).Equals(Form.dgvChoix.CurrentRow.Cells[CalqueTablePrmLocal.COLUMN_PRF_ID].Value.ToInt32(0))).Select(r => r.PRF_NAM.ToString()).FirstOrDefault();
                }
            }
        }
    }
}
