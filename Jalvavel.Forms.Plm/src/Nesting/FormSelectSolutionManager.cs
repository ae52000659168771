/*
 * Runs a dialog that lists candidate linear nesting solutions in a grid and records which one the
 * user confirms. The constructor stores the solution list and the profile collection, HandleEvents
 * wires the form, and the Shown event builds the grid columns and binds the list. OK, Enter or a
 * double-click stores the current row index in NoSolution and closes the dialog with OK. The
 * Detail button fills four tree views with the bars and parts of solutions 0 to 3, reusing a
 * stock-type lookup that is loaded once and shared by every tree. TreatmentTable, when set by the
 * caller, supplies treatment names for those trees.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base;
using ElnoRa;
using ValvoNia.Base;
using NormeLin.Plm.LinearAuto;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormSelectSolutionManager : FormManager<FormSelectSolution>
    {
        #region Fields
        /// <summary>
        /// Bound as the grid's data source, so a grid row index is also the index of that solution
        /// in this list.
        /// </summary>
        private List<LinearNestingBarAutoCollection> _bradavan;
        /// <summary>
        /// Left null until the first bar is drawn in InitNodesView, then reused for every later bar
        /// and every tree, so it is loaded and translated once.
        /// </summary>
        private ValvoNia.Base.TradCombos.StockTypeCollection _stockTypeCollection;
        private ProfileAutoCollection _profileAutoCollection;
        /// <summary>
        /// Stays -1 unless OK runs, so a caller can tell that the dialog closed without a confirmed
        /// choice.
        /// </summary>
        private int _noSolution = -1;
        #endregion

        #region Properties
        public int NoSolution
        {
            get { return _noSolution; }
        }

        /// <summary>
        /// Optional; when it is null, or a bar's TrtID is zero or negative, that bar gets an empty
        /// treatment name.
        /// </summary>
        public NormeLin.Base.Treatment.Treatment_Table TreatmentTable { get; set; }


        #endregion

        #region Constructor
        public FormSelectSolutionManager(List<LinearNestingBarAutoCollection> bradavan,
            ProfileAutoCollection profileAutoCollection)
        {
            _bradavan = bradavan;
            _profileAutoCollection = profileAutoCollection;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Every handler added here is removed in UnhandleEvents, so the two lists must be kept in
        /// step.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.Shown += _FormsShown;
            Form.KeyDown += _OnKeyDown;
            Form.btnOK.Click += _OnOkClick;
            Form.dgvSolution.CellDoubleClick += _OnCellDoubleClick;
            Form.btnDetail.Click += _BtnDetailClick;

        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.dgvSolution.CellDoubleClick -= _OnCellDoubleClick;
            Form.KeyDown -= _OnKeyDown;
            Form.Shown -= _FormsShown;
            Form.btnOK.Click -= _OnOkClick;
            Form.btnDetail.Click -= _BtnDetailClick;

        }

        private void _OnKeyDown(object sender, KeyEventArgs e)
        {
            // Enter does the same as OK, but only while the button is enabled, so the keyboard
            // cannot confirm when the button would not.
            if (e.KeyData == Keys.Return)
            {
                if (!Form.btnOK.Enabled) return;
                Form.btnOK.RaiseClick();
            }
        }

        private void _FormsShown(object sender, System.EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Runs on the Shown event, after the form is displayed; the columns are added before
        /// DataSource is set.
        /// </summary>
        void Init()
        {

            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("SingleSolution", "Numéro", true, "", 150));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("UtilisationMef", "", true, Traduction.TradWord("UtilisationMef")));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("LongueurRestant", Traduction.TradWord("LongueurRestant"),
                Param.Unite, MeasurementType.Length, false));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("TempsChargement", Traduction.TradWord("TempsChargement"),
                Param.Unite, MeasurementType.Length, false));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("TempsChargementMinimum",
                Traduction.TradWord("TempsChargementMinimum"), Param.Unite, MeasurementType.Length, false));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("SurfaceTot", Traduction.TradWord("SurfaceTot"),
                Param.Unite, MeasurementType.Surface, false));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("SurfaceUti", Traduction.TradWord("SurfaceUti"),
                Param.Unite, MeasurementType.Surface, false));
            Form.dgvSolution.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("Couts", Traduction.TradWord("Couts"),
                Param.Unite, MeasurementType.Surface, false));
            Form.dgvSolution.DataSource = _bradavan;
        }

        private void _OnOkClick(object sender, System.EventArgs e)
        {
            // Takes the grid's current row rather than the clicked cell; for example, the third
            // row gives 2, the third solution in the list.
            _noSolution = Form.dgvSolution.CurrentRow.Index;
            Form.DialogResult = DialogResult.OK;
        }

        private void _OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The event arguments are ignored, so the result depends only on the grid's current
            // row.
            _OnOkClick(this, new System.EventArgs());
        }

        private void _BtnDetailClick(object sender, System.EventArgs e)
        {
            // CoutTotal is checked before it is hidden, while RepereItemHidden is indexed directly
            // and must exist in every tree.
            if (Form.tvMefSolution1.Columns.IndexOf("CoutTotal") >= 0)
                Form.tvMefSolution1.Columns["CoutTotal"].Visible = false;
            Form.tvMefSolution1.Columns["RepereItemHidden"].Visible = true;
            if (Form.tvMefSolution2.Columns.IndexOf("CoutTotal") >= 0)
                Form.tvMefSolution2.Columns["CoutTotal"].Visible = false;
            Form.tvMefSolution2.Columns["RepereItemHidden"].Visible = true;
            if (Form.tvMefSolution3.Columns.IndexOf("CoutTotal") >= 0)
                Form.tvMefSolution3.Columns["CoutTotal"].Visible = false;
            Form.tvMefSolution3.Columns["RepereItemHidden"].Visible = true;
            if (Form.tvMefSolution4.Columns.IndexOf("CoutTotal") >= 0)
                Form.tvMefSolution4.Columns["CoutTotal"].Visible = false;
            Form.tvMefSolution4.Columns["RepereItemHidden"].Visible = true;

            // Solutions 0 to 3 map to trees 1 to 4 in order.
            InitNodesView(_profileAutoCollection.GetBarForSolution(0), Form.tvMefSolution1);
            InitNodesView(_profileAutoCollection.GetBarForSolution(1), Form.tvMefSolution2);
            InitNodesView(_profileAutoCollection.GetBarForSolution(2), Form.tvMefSolution3);
            InitNodesView(_profileAutoCollection.GetBarForSolution(3), Form.tvMefSolution4);
            // Height is fixed at 529 and the width is kept. Setting the minimum size to the same
            // value stops the form from shrinking below the detail layout.
            Form.Size = new System.Drawing.Size(Form.Width, 529);
            Form.MinimumSize = new System.Drawing.Size(Form.Width, 529);
            Form.pnlDetail.Visible = true;
            // Disabled after one use because InitNodesView only adds nodes, so a second run would
            // list every bar twice.
            Form.btnDetail.Enabled = false;
        }

        void InitNodesView(LinearNestingBarAutoCollection barAutoCollection, TvMef tv)
        {
            // i is the column's position, passed to both comparers so each column sorts on its own
            // cell; the hidden columns sort with useCmd set to false.
            int i = 0;
            foreach (DevComponents.AdvTree.ColumnHeader c in tv.Columns)
            {
                c.SortingEnabled = true;
                bool useCmd = true;
                if (c.Name == "CoutsItemHidden" || c.Name == "RepereItemHidden" ||
                    c.Name == "CoutsBarreHidden" || c.Name == "CoutBarreHidden")
                    useCmd = false;
                c.SortComparer = new NodeComparerMef(i, false, useCmd);
                c.SortComparerReverse = new NodeComparerMef(i, true, useCmd);
                i++;
            }
            // Numbers the bars from 1 in the order they are added, so the third bar in the
            // collection gets 3.
            int cpt = 0;
            foreach (var profileAuto in barAutoCollection)
            {
                string strMaterialName = string.Empty;
                // A missing material or profile row gives an empty name.
                if (profileAuto.ProfileAuto.MaterialRow != null)
                    strMaterialName = profileAuto.ProfileAuto.MaterialRow.MAT_NAM.ToString();
                string strProfileName = string.Empty;
                if (profileAuto.ProfileAuto.ProfileRow != null)
                    strProfileName = profileAuto.ProfileAuto.ProfileRow.PRF_NAM.ToString();
                string strTreatmentName = string.Empty;
                if (this.TreatmentTable != null && profileAuto.ProfileAuto.TrtID > 0)
                {
                    var trtRow = TreatmentTable.FindPrimaryKey(profileAuto.ProfileAuto.TrtID);
                    if (trtRow != null)
                    {
                        strTreatmentName = trtRow.TRT_NOM.ToString().Trim();
                    }
                }

                if (_stockTypeCollection == null)
                {
                    _stockTypeCollection = ValvoNia.Base.TradCombos.StockTypeCollection.GetAll();
                    _stockTypeCollection.DoTrad();
                }
                // The bar's StockType is cast to int to find its entry in the shared, translated
                // collection.
                var stockType = _stockTypeCollection.GetByItem((int)profileAuto.StockType);

                cpt++;
                // Each bar becomes a top-level node carrying its quantity, length and scrap; its
                // parts are added under it below.
                DevComponents.AdvTree.Node nodeBarre =
                    new NodeBarreTole(-1, cpt, strProfileName, strMaterialName, strTreatmentName,
                        profileAuto.BAR_QTY.ToString(), "RepereItemHidden", NestingType.Bar, stockType, Param.Unite,
                        profileAuto.BarLength, 0, SolrozoConstants.PlateNesting.NestingStage.None, "", profileAuto.Scrap,
                        BarState.Default, 1);

                tv.Nodes.Add(nodeBarre);
                foreach (var item in profileAuto.Items)
                {
                    // The part's PCE_UNI value is converted to Unite, with Unite.Null passed as
                    // the fallback value.
                    Unite unite = (Unite)ValvoNia.Base.Extensions.ObjectExtensions.ToEnumType(item.PartAuto.NestdetRow.PCE_UNI, typeof(Unite), Unite.Null);
                    // FAS_NAM and JOB_NAM use the null-conditional operator, so a null value is
                    // passed on as null.
                    NodeItemBarreTole it = new NodeItemBarreTole
                        (
                            item.PartAuto.COM_NAM.Trim(),
                            item.PartAuto.PCE_NAM,
                            item.PartAuto.NestdetRow.DWG_NAM.ToString().Trim(),
                            item.PartAuto.NestdetRow.ASS_NAM.ToString().Trim(),
                            item.PartAuto.NestdetRow.CLI_NAM.ToString().Trim(),
                            item.Quantity.ToString(),
                            item.Length.ToDouble(),
                            -1,
                            unite,
                            item.PartAuto.NestdetRow.FAS_NAM?.ToString().Trim(),
                            item.PartAuto.NestdetRow.JOB_NAM?.ToString().Trim(),
                            item.PartAuto.NestdetRow.NED_ID.ToInt32()
                        );
                    nodeBarre.Nodes.Add(it);
                }
            }
        }
        #endregion

    }
}
