/*
 * Drives the edit form for a single ToolStd record that belongs to one company. The constructor
 * sets up the form's controls and combo lists. New or Open loads a ToolStd_Table and its current
 * row into the shared row_Table and row fields, and AfterOpenAndNew then binds that row to the
 * form and registers the table with SpDatabase. The Enter handlers rebuild the lookup queries from
 * _idCompany each time a lookup field gets focus, so IdCompany should be set before New runs and
 * before any lookup is used; if it is never set, company 0 is used.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Enums;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.ToolStd;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm {
    public class FormToolStdEditManager : FormStandardManager<FormToolStdEdit> {
        /// <summary>
        /// Company the record belongs to. New stamps it into CPY_ID, and every lookup query is
        /// filtered by it.
        /// </summary>
        int _idCompany;
        public int IdCompany { get { return _idCompany; } set { _idCompany = value; } }

        #region Constructors
        public FormToolStdEditManager() {
            Form.pnlRecherche.Visible = false;
            Form.tsBtnNextDbInput.Enabled = false;

            // Passes the tooling lookup and the quantity input as the two controls given this
            // treatment.
            ChampObligatoire(Form.dbstbTOL_ID, Form.iiTOS_QTY);

            if (Param.SubContracting) {
                // The part-category combo is filled and shown only when subcontracting is on.
                // Otherwise it is hidden together with its label.
                var itemSubContract = ValvoNia.Base.TradCombos.ToolStdSubContractPartCollection.GetAll();
                itemSubContract.DoTrad();

                Form.cbTOS_CAT.DisplayMember = "ToString";
                Form.cbTOS_CAT.ValueMember = "Column1";
                Form.cbTOS_CAT.DataSource = itemSubContract;
            } else {
                Form.lblParts.Visible = false;
                Form.cbTOS_CAT.Visible = false;
            }

            Form.cbToolStdUsi.DisplayMember = "ToString";
            Form.cbToolStdUsi.ValueMember = "Column1";
            // Starts from the list built with PartToolings.SubContract passed in. When
            // subcontracting is on, this is replaced by the list built with no argument.
            var item = TradComboListHelper.GetAll<PartToolings>(PartToolings.SubContract);
            if (Param.SubContracting) {
                item = TradComboListHelper.GetAll<PartToolings>();
            }
            item.DoTrad();            

            Form.cbToolStdUsi.DataSource = item;
        }
        #endregion

        #region Command delegates
        /// <summary>
        /// Sets Enabled back to false whenever it changes, so base-class logic cannot leave the New
        /// button enabled.
        /// </summary>
        void OnTsBtnNew_EnabledChanged(object sender, EventArgs e) {
            Form.tsBtnNew.Enabled = false;
        }

        /// <summary>
        /// Keeps the next-input button disabled in the same way that the constructor first disables
        /// it.
        /// </summary>
        void OnTsBtnNextDbInput_EnabledChanged(object sender, EventArgs e) {
            Form.tsBtnNextDbInput.Enabled = false;
        }
        #endregion

        #region Action lors d'un event
        void OnEnter_dbstbGPR_ID(object sender, EventArgs e) {
            // The query is rebuilt on every Enter, so it always uses the current _idCompany even
            // if IdCompany changed after construction.
            Form.dbstbGRP_ID.Requete = GrpFab_Factory.sRequeteGrpFabForCompany(_idCompany);
        }
        void OnEnter_dbstbTOL_ID(object sender, EventArgs e) {
            // The tooling field uses a usage-specific company query, while the source tooling
            // field below uses the plain company query.
            Form.dbstbTOL_ID.Requete = Tooling_Factory.sRequeteToolingForCompanyForUsiStd(_idCompany);
        }
        void OnEnter_dbstbTOL_ID_SRC(object sender, EventArgs e) {
            Form.dbstbTOL_ID_SRC.Requete = Tooling_Factory.sRequeteToolingForCompany(_idCompany);
        }
        void OnLoad_dbstbProjectCategory(object sender, EventArgs e) {
            Form.dbstbProjectCategory.UserControlCreationType = typeof(FormProjectCategoryManager);
        }
        #endregion

        #region Base
        protected override void New(string nom) {
            row_Table = ToolStd_Factory.GetById(-1);    //recupere table vide
            row = new ToolStd_Row(row_Table.GetTable());
            // The company must be assigned before NewRow adds the row to the table.
            row.CPY_ID = _idCompany;
            row_Table.NewRow(row);
        }
        protected override void Open(string key) {
            row_Table = ToolStd_Factory.GetById(Convert.ToInt32(key));
            // Only the first row returned for the key is edited.
            row = row_Table.GetFirst();
        }
        protected override void AfterOpenAndNew() {
            Form.bsToolStd_Row.DataSource = row;
            SpDatabase.Add(row_Table);
            // Caps the description text box at the length the table reports, so longer input is
            // stopped at entry time.
            Form.tbTOS_DES.MaxLength = row_Table.TOS_DES_LENGTH;
        }
        protected override void FormVisible() {
            // Giving focus to the group lookup also fires its Enter handler, which sets its
            // company query right away.
            Form.dbstbGRP_ID.Focus();
        }
        protected override void Delete(CancelEventArgs e) {
            row_Table.DeleteRowCourant();
        }
        protected override void HandleEvents() {
            base.HandleEvents();
            Form.dbstbGRP_ID.Enter += OnEnter_dbstbGPR_ID;
            Form.dbstbTOL_ID.Enter += OnEnter_dbstbTOL_ID;
            Form.tsBtnNextDbInput.EnabledChanged += OnTsBtnNextDbInput_EnabledChanged;
            Form.tsBtnNew.EnabledChanged += OnTsBtnNew_EnabledChanged;
            Form.dbstbTOL_ID_SRC.Enter += OnEnter_dbstbTOL_ID_SRC;
            Form.dbstbProjectCategory.Load += OnLoad_dbstbProjectCategory;
        }
        /// <summary>
        /// Removes each of the six handlers added in HandleEvents, so nothing stays attached when
        /// events are unhooked.
        /// </summary>
        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            Form.dbstbProjectCategory.Load -= OnLoad_dbstbProjectCategory;
            Form.dbstbGRP_ID.Enter -= OnEnter_dbstbGPR_ID;
            Form.tsBtnNextDbInput.EnabledChanged -= OnTsBtnNextDbInput_EnabledChanged;
            Form.tsBtnNew.EnabledChanged -= OnTsBtnNew_EnabledChanged;
            Form.dbstbTOL_ID.Enter -= OnEnter_dbstbTOL_ID;
            Form.dbstbTOL_ID_SRC.Enter -= OnEnter_dbstbTOL_ID_SRC;
        }
        #endregion

        #region Fields
        ToolStd_Row row;
        ToolStd_Table row_Table;
        #endregion
    }
}
