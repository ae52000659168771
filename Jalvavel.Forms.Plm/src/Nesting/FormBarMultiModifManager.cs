/*
 * Shows a list of OptimizeCutting rows in a grid next to a BarMultiModifManager built from that
 * same list, and closes the dialog according to the button used. Assigning OptimizeCuttingList
 * creates the manager and binds both objects to the form's two binding sources. The constructor
 * only builds the grid columns and sets the measurement units, so a list must be assigned before
 * OK is useful. OK runs the manager's Validate and closes with DialogResult.OK only if it returns
 * normally; Cancel and Escape close with DialogResult.Cancel.
 */
using System;
using ValvoNia.Base.Collections;
using ElnoRa;
using ElnoRa.Data;
using NormeLin;
using System.Windows.Forms;
using ValvoNia.Base;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;

using ValvoNia.UI;
using ValvoNia.Base.Enums;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using MessageBox = ElnoRa.MessageBox;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;


namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Event wiring and the form title translation go through the FormBaseDialogManager overrides
    /// below; all data logic is in the bound BarMultiModifManager.
    /// </summary>
    public sealed class FormBarMultiModifManager : FormBaseDialogManager<FormBarMultiModif>
    {
        private SortableBindingList<OptimizeCutting> optimizeCuttingList;
        public SortableBindingList<OptimizeCutting> OptimizeCuttingList
        {
            get
            {
                return this.optimizeCuttingList;
            }
            // Every assignment replaces the manager, even if the same list is assigned again, so
            // state held by the previous manager is dropped.
            set
            {
                this.optimizeCuttingList = value;
                if (this.optimizeCuttingList != null)
                {
                    // The manager wraps the same list instance the grid shows, so row edits and
                    // the manager's work both act on one collection.
                    this.barMultiModifManager = new BarMultiModifManager(this.optimizeCuttingList);
                    base.Form.bsBarMultiModifManager.DataSource = this.barMultiModifManager;
                    base.Form.bsOptimizeCuttingList.DataSource = this.optimizeCuttingList;
                }
                else
                {
                    this.barMultiModifManager = null;
                    // Binding a BindingSource to a Type instead of an instance leaves the bound
                    // controls with that type's schema and no data, so the columns stay defined
                    // while nothing is shown.
                    base.Form.bsBarMultiModifManager.DataSource = typeof(BarMultiModifManager);
                    base.Form.bsOptimizeCuttingList.DataSource = typeof(SortableBindingList<OptimizeCutting>);
                }
            }
        }
        private BarMultiModifManager barMultiModifManager;
        public FormBarMultiModifManager()
        {
            // All four measure text boxes share the global unit from Param.Unite, matching the
            // measure columns below that set Unite.
            base.Form.tbmSc.SP_Unite = Param.Unite;
            base.Form.tbmSL.SP_Unite = Param.Unite;
            base.Form.tbmSp.SP_Unite = Param.Unite;
            base.Form.tbmSrs.SP_Unite = Param.Unite;

            // Columns appear in the grid in the order they are added here, so reordering these
            // blocks changes the on-screen column order.
            DataGridViewColumn dataGridViewColumn = SP_DataGridViewColumn.AddTextBoxColumn("HierId", "string40", true);
            base.Form.dgvOptimizeCuttingRow.Columns.Add(dataGridViewColumn);

            // Each lookup column gets its full choice set from the factory's GetAll(null), fetched
            // once in this constructor, so records added later will not appear in this dialog
            // instance.
            DbSearchTextBoxColumn dbSearchTextBoxColumnProfilesControl = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Profil", "IdProfile", "ProfilesControl", "IdProfilesControl",  Profile_Factory.GetAll(null),0);
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)dbSearchTextBoxColumnProfilesControl);

            DbSearchTextBoxColumn dbSearchTextBoxColumnMatsControl2 = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Material", "IdMaterial", "MatsControl", "IdMatsControl",  Material_Factory.GetAll(null), 0);
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)dbSearchTextBoxColumnMatsControl2);


            DbSearchTextBoxColumn dbSearchTextBoxColumnTrtControl = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("Treatment", "IdTreatment", "TrtControl", "IdSurfaceTreat",  Treatment_Factory.GetAll(null), 0);
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)dbSearchTextBoxColumnTrtControl);

            IntegerInputColumn integerInputColumn = SP_DataGridViewColumn.AddIntegerInputColumn("NbSticksLot", "string40", false);
            integerInputColumn.HeaderText = Traduction.TradWord("NbSticksLot");
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)integerInputColumn);

            var lgMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Lg", "uDim" ,"FormRt");
            lgMesureColumn.Unite = Param.Unite;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)lgMesureColumn);


            // Length and RealPosition are the only measure columns given three decimals and the
            // global unit; with VideSiZero set, their zero values are expected to show as empty
            // cells.
            SPTextBoxMesureColumn sPTextBoxMesureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn("Length", "string40");
            sPTextBoxMesureColumn.NbDecimale = 3;
            sPTextBoxMesureColumn.VideSiZero = true;
            sPTextBoxMesureColumn.Unite = Param.Unite;
            string tradMesure = Traduction.TradWord("mm");
            // When the unit is 0 the header gets a suffix, for example "mm" becomes "mm/10000ppcs"
            // if both words translate to themselves.
            if (sPTextBoxMesureColumn.Unite == 0)
            {
                tradMesure = tradMesure + "/" + Traduction.TradWord("10000") + "ppcs";
            }
            ((DataGridViewColumn)sPTextBoxMesureColumn).HeaderText = tradMesure;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn);

            SPTextBoxMesureColumn sPTextBoxMesureColumn2 = SP_DataGridViewColumn.AddTextBoxMesureColumn("RealPosition", "string40");
            sPTextBoxMesureColumn2.NbDecimale = 3;
            sPTextBoxMesureColumn2.VideSiZero = true;
            sPTextBoxMesureColumn2.Unite = Param.Unite;
            tradMesure = Traduction.TradWord("RealPosition");
            if (sPTextBoxMesureColumn2.Unite == 0)
            {
                tradMesure = tradMesure + "/" + Traduction.TradWord("10000") + "ppcs";
            }
            ((DataGridViewColumn)sPTextBoxMesureColumn2).HeaderText = tradMesure;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn2);

            // These measure columns set neither Unite nor NbDecimale, so they keep whatever
            // AddTextBoxMesureColumn gives by default, unlike Length and RealPosition.
            SPTextBoxMesureColumn sPTextBoxMesureColumn3 = SP_DataGridViewColumn.AddTextBoxMesureColumn("LengthProdScheduled", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn3).HeaderText = (Traduction.TradWord("Length") + "Scheduled");
            sPTextBoxMesureColumn3.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn3);

            SPTextBoxMesureColumn sPTextBoxMesureColumn4 = SP_DataGridViewColumn.AddTextBoxMesureColumn("ProdOk", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn4).HeaderText = (Traduction.TradWord("Realised") + "Scheduled");
            sPTextBoxMesureColumn4.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn4);

            SPTextBoxMesureColumn sPTextBoxMesureColumn5 = SP_DataGridViewColumn.AddTextBoxMesureColumn("XOrigin", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn5).HeaderText = Traduction.TradWord("XOrigin");
            sPTextBoxMesureColumn5.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn5);

            SPTextBoxMesureColumn sPTextBoxMesureColumn6 = SP_DataGridViewColumn.AddTextBoxMesureColumn("YOrigin", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn6).HeaderText = Traduction.TradWord("YOrigin");
            sPTextBoxMesureColumn6.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn6);

            SPTextBoxMesureColumn sPTextBoxMesureColumn7 = SP_DataGridViewColumn.AddTextBoxMesureColumn("ZOrigin", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn7).HeaderText = Traduction.TradWord("ZOrigin");
            sPTextBoxMesureColumn7.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn7);

            SPTextBoxMesureColumn sPTextBoxMesureColumn8 = SP_DataGridViewColumn.AddTextBoxMesureColumn("StartPosition", "string40");
            ((DataGridViewColumn)sPTextBoxMesureColumn8).HeaderText = Traduction.TradWord("StartPosition");
            sPTextBoxMesureColumn8.VideSiZero = true;
            base.Form.dgvOptimizeCuttingRow.Columns.Add((DataGridViewColumn)sPTextBoxMesureColumn8);
        }
        /// <summary>
        /// Every handler attached here is detached in UnhandleEvents; keep the two lists paired so
        /// a second subscription cannot make a click fire twice.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            base.Form.btnOk.Click += this.btnOk_Click;
            base.Form.KeyDown += Form_KeyDown;
            base.Form.btnCancel.Click += this.btnCancel_Click;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.btnCancel.Click -= this.btnCancel_Click;
            base.Form.btnOk.Click -= this.btnOk_Click;
            base.Form.KeyDown -= Form_KeyDown;
        }
        protected override void Trad()
        {
            base.Trad();
            // The form's current title is used as the translation key and is replaced by the
            // result.
            base.Form.Text = Traduction.TradWord(base.Form.Text);
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the Cancel button's click, so it is logged and closes the dialog
            // the same way as a mouse click.
            if (e.KeyCode == Keys.Escape)
            {
                base.Form.btnCancel.RaiseClick();
            }
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The click is logged before validation, so it is recorded even when Validate throws.
            Log.WriteLogClickButton(base.Form.btnOk);
            try
            {
                // OptimizeCuttingList must have been set to a non-null list first; with a null
                // manager this call throws inside the try, and the error is shown instead of
                // closing.
                this.barMultiModifManager.Validate();
                // DialogResult is reached only when Validate returns normally; any exception skips
                // it, so the modal dialog stays open for the user to correct the rows.
                base.Form.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.btnCancel);
            try
            {
                // Setting DialogResult on a modal form closes it and returns Cancel to the caller
                // without validating or undoing edits already made on the bound list.
                base.Form.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
    }
}
