/*
 * Collects plate-nesting options in a dialog and returns them in a PlateParameter. Initialize
 * fills the profile grid from unlocked, uncontrolled nesting-detail rows. It then loads the
 * company plate lengths, minus per-workstation exclusions, into the length editor using the
 * thicknesses of those profiles, so the profile table must be built first. Checkbox and timeout
 * values are bound to a ConfigForm section named after the form, set up in the constructor. OK
 * checks that at least one profile stays active, saves the settings, copies controls and
 * exclusions into the PlateParameter and closes with DialogResult.OK.
 */
using ElnoRa;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using DevComponents.DotNetBar.Metro;
using NormeLin.Base.Profile;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WsPlateBizLenExcl;
using NormeLin.Base.PlateBizLen;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ElnoRa.Graphics;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Callers assign NestdetTable and ProfileTable before Initialize runs, then read
    /// PlateParameters after an OK result.
    /// </summary>
    public class FormPlateParameterManager : FormManager<FormPlateParameter>
    {
        #region Private Fields
        /// <summary>
        /// Binds the four option controls to stored settings under a section named after the form;
        /// see InitConfigForm.
        /// </summary>
        private ElnoRa.ConfigForm cfgForm;
        #endregion

        #region Properties
        #region Common
        /// <summary>
        /// Created empty in the constructor and filled only by btnOK_Click; until OK succeeds it
        /// holds the defaults of a new PlateParameter.
        /// </summary>
        private PlateParameter plp;
        public PlateParameter PlateParameters { get { return this.plp; } }

        /// <summary>
        /// Source of the profiles and workstations offered in the dialog; it is enumerated in
        /// Initialize, so it must be set before that runs.
        /// </summary>
        private Nestdet_Table ndtt;
        public Nestdet_Table NestdetTable { get { return this.ndtt; } set { this.ndtt = value; } }

        /// <summary>
        /// Looked up by PRF_ID for name, size and thickness; nesting rows whose profile is not
        /// found here are left out of the grid.
        /// </summary>
        private Profile_Table prft;
        public Profile_Table ProfileTable { get { return this.prft; } set { this.prft = value; } }

        private Neststk_Table nsttt;
        public Neststk_Table NestDorrevikTable { get { return this.nsttt; } set { this.nsttt = value; } }

        /// <summary>
        /// Table listant les profils pour le filtre
        /// </summary>
        private DataTable dtPrf;

        /// <summary>
        /// Table des longueurs de tôles dépendant de l'entreprise
        /// </summary>
        private PlateBizLen_Table plBizLent;

        /// <summary>
        /// Table des exceptions de longueurs de tôles par poste  de travail
        /// </summary>
        private WsPlateBizLenExcl_Table wsPlBizLenExclt;

        /// <summary>
        /// Liste des longueurs de tôle réelles.
        /// </summary>
        private PlateBizLenList pbll;
        #endregion

        #endregion


        /// <summary>
        /// Sets default option states, then runs InitConfigForm last so stored settings can replace
        /// these defaults.
        /// </summary>
        public FormPlateParameterManager()
        {
            this.plp = new PlateParameter();

            this.form.Text = Traduction.TradWord(this.form.Text);
            this.form.tsPrincipal.SelectedTab = this.form.tiGeneral;

            this.form.chbShopDrawing.Checked = false;
            this.form.chbPrintShopDrawing.Checked = false;
            this.form.chbShopDrawing.Enabled = true;
            this.form.chbPrintShopDrawing.Enabled = false;
            this.form.chbPathFinder.Checked = true;
            // The shop-drawing options are hidden, yet OK still reads them and the config form
            // still stores them, so their values travel with the parameters.
            this.form.lblShopDrawing.Visible = this.form.chbShopDrawing.Visible = false;
            this.form.lblPrintShopDrawing.Visible = this.form.chbPrintShopDrawing.Visible = false;

            this.cfgForm = new ElnoRa.ConfigForm();
            this.InitConfigForm();
        }


        #region EVENTS
        /// <summary>
        /// Every subscription here has a matching removal in UnhandleEvents.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.btnAllBizLen.Click += new EventHandler(btnAllBizLen_Click);
            form.btnOK.Click += new EventHandler(this.btnOK_Click);
            form.btnNoneProfile.Click += new EventHandler(btnNoneProfile_Click);
            form.btnInversBizLen.Click += new EventHandler(btnInversBizLen_Click);
            form.btnInversProfile.Click += new EventHandler(btnInversProfile_Click);
            this.form.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.form.chbShopDrawing.CheckedChanged += new EventHandler(this.ShopDrawingChecked_Changed);
            form.btnNoneBizLen.Click += new EventHandler(btnNoneBizLen_Click);
            form.btnCancel.Click += new EventHandler(btnCancel_Click);
            form.btnAllProfile.Click += new EventHandler(btnAllProfile_Click);
            this.form.dgvProfile.CellDoubleClick += new DataGridViewCellEventHandler(dgvProfile_CellDoubleClick);
            this.form.Shown += new EventHandler(this.FormPlate_Shown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a freshly created delegate works because delegates compare equal when
            // target and method match, so this list must mirror HandleEvents exactly.
            form.btnAllBizLen.Click -= new EventHandler(btnAllBizLen_Click);
            form.btnOK.Click -= new EventHandler(this.btnOK_Click);
            form.btnNoneProfile.Click -= new EventHandler(btnNoneProfile_Click);
            form.btnInversBizLen.Click -= new EventHandler(btnInversBizLen_Click);
            form.btnInversProfile.Click -= new EventHandler(btnInversProfile_Click);
            this.form.KeyDown -= new KeyEventHandler(this.OnKeyDown);
            this.form.chbShopDrawing.CheckedChanged -= new EventHandler(this.ShopDrawingChecked_Changed);
            form.btnNoneBizLen.Click -= new EventHandler(btnNoneBizLen_Click);
            form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            form.btnAllProfile.Click -= new EventHandler(btnAllProfile_Click);
            this.form.dgvProfile.CellDoubleClick -= new DataGridViewCellEventHandler(dgvProfile_CellDoubleClick);
            this.form.Shown -= new EventHandler(this.FormPlate_Shown);
        }
        #endregion

        #region Initialize
        /// <summary>
        /// Order matters: columns are defined before the table is bound, and the profile table must
        /// exist before the length editor loads, because the thickness list is read from its rows.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.CreateColumnsForProfilesGrid();
            this.CreateProfileTableAndLoadDataForProfilesGrid();
            this.CreateBizLenTablesAndLoadPlateBizLenEditor();
        }
        #endregion

        #region EVENT HANDLERS

        #region Buttons
        private void ShopDrawingChecked_Changed(object sender, EventArgs e)
        {
            // The print option is usable only while a shop drawing is requested.
            this.form.chbPrintShopDrawing.Enabled = this.form.chbShopDrawing.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.form.errorProvider.ClearError();

            if (!this.form.errorProvider.HasError)
            {
                // Every row whose ACTIF is false goes in the exclusion list; for example, with
                // profiles 5, 7 and 9 and only 7 unchecked, the list is [7].
                List<int> profileIdsToExclude = new List<int>();
                foreach (DataRow drProfile in this.dtPrf.Rows)
                {
                    if (!drProfile["ACTIF"].ToBoolean(false))
                        profileIdsToExclude.Add(drProfile["PRF_ID"].ToInt32(0));
                }

                // When every row is inactive the dialog stays open on the Profiles tab; this also
                // happens when the grid has no rows at all, since 0 equals 0.
                if (profileIdsToExclude.Count == this.dtPrf.Rows.Count)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Selectionnez au moins un profil actif"), this.form.Text, SP_Message_Image.Error);
                    this.form.tsPrincipal.SelectedTab = this.form.tiProfiles;
                    return;
                }

                // With nothing excluded, the property is left as the new PlateParameter set it.
                if (profileIdsToExclude.Count > 0)
                    this.plp.ExcludedProfileIds = new List<int>(profileIdsToExclude);

                // Saved before the parameters are copied, so the stored settings match the
                // controls as accepted.
                this.cfgForm.Save();

                this.plp.AuthorizedTime = this.form.iiSeconds.Value;
                this.plp.ShopDrawing = this.form.chbShopDrawing.Checked;
                this.plp.PrintShopDrawing = this.form.chbPrintShopDrawing.Checked;
                // The excluded lengths come from pbll, the same list given to the length editor in
                // CreateBizLenTablesAndLoadPlateBizLenEditor.
                this.plp.ExcludedPlateBizLengths = PlateNestingHelper.GetExcludedPlateBizLengths(this.pbll);
                this.plp.DoPathFinder = this.form.chbPathFinder.Checked;
                // On a modal form, setting DialogResult closes it and returns this value to the
                // caller.
                this.form.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.form.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void FormPlate_Shown(object sender, EventArgs e)
        {
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only a bare Escape or Return triggers these, and a
            // disabled button is not clicked.
            if (e.KeyData == Keys.Escape)
            {
                if (this.form.btnCancel.Enabled)
                    this.form.btnCancel.RaiseClick();
            }
            else if (e.KeyData == Keys.Return)
            {
                if (this.form.btnOK.Enabled)
                    this.form.btnOK.RaiseClick();
            }
        }

        #region Profiles
        /// <summary> Inverser la selection des profils les profils</summary>
        private void btnInversProfile_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in this.dtPrf.Rows)
            {
                // ACTIF is stored as 1 or 0; any value that does not read as 0 becomes 0.
                if (dr["ACTIF"].ToInt32(0) == 0)
                    dr["ACTIF"] = 1;
                else
                    dr["ACTIF"] = 0;
            }
        }

        /// <summary> Active/Cocher tous les profils </summary>
        private void btnAllProfile_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in this.dtPrf.Rows)
            {
                dr["ACTIF"] = 1;
            }
        }

        /// <summary> Désactive/décocher tous les profils </summary>
        private void btnNoneProfile_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in this.dtPrf.Rows)
            {
                dr["ACTIF"] = 0;
            }
        }
        #endregion

        #region Biz Len

        /// <summary> Inverser la selection des longueurs biz </summary>
        private void btnInversBizLen_Click(object sender, EventArgs e)
        {
            // Length selection lives in the editor control, not in a table held here.
            this.form.plateBizLenEditor1.InvertAll();
        }

        /// <summary> Active/Coche toutes les longueurs biz </summary>
        private void btnAllBizLen_Click(object sender, EventArgs e)
        {
            this.form.plateBizLenEditor1.SelectAll();
        }

        /// <summary> Désactive/décoche toutes les longueurs biz </summary>
        private void btnNoneBizLen_Click(object sender, EventArgs e)
        {
            this.form.plateBizLenEditor1.DeselectAll();
        }
        #endregion

        private void dgvProfile_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRow drSelected;

            // Header cells have index -1, so double-clicks on them are ignored; the toggle acts on
            // the grid's current row.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) //en tête n'est pas pris en compte
            {
                drSelected = (((DataRowView)form.dgvProfile.CurrentRow.DataBoundItem)).Row;

                if (drSelected["ACTIF"].ToInt32(0) == 0)
                    drSelected["ACTIF"] = 1;
                else
                    drSelected["ACTIF"] = 0;
            }
        }
        #endregion

        #region UTILS
        #region Profiles
        private void InitConfigForm()
        {
            // Settings are grouped under the form's name, so other forms using ConfigForm keep
            // separate values.
            this.cfgForm.Section = this.form.Name;

            // PathFinder defaults to true and TimeOut to 30 seconds; the two shop-drawing entries
            // get no default argument.
            this.cfgForm.AddPropertyControl("PathFinder", typeof(bool), this.form.chbPathFinder, "Checked", true);
            this.cfgForm.AddPropertyControl("PrintShopDrawing", typeof(bool), this.form.chbPrintShopDrawing, "Checked");
            this.cfgForm.AddPropertyControl("ShopDrawing", typeof(bool), this.form.chbShopDrawing, "Checked");
            this.cfgForm.AddPropertyControl("TimeOut", typeof(int), this.form.iiSeconds, "Value", 30);

            // The handler is attached before Init is called. It copies stored values back onto the
            // controls and sets the print checkbox dependency directly, so the dependency holds
            // without relying on CheckedChanged.
            this.cfgForm.OnInit += (p1, p2) => 
            {
                this.form.iiSeconds.Value = int.Parse(this.cfgForm["TimeOut"].ToString());
                this.form.chbPathFinder.Checked = bool.Parse(this.cfgForm["PathFinder"].ToString());
                this.form.chbPrintShopDrawing.Checked = bool.Parse(this.cfgForm["PrintShopDrawing"].ToString());
                this.form.chbShopDrawing.Checked = bool.Parse(this.cfgForm["ShopDrawing"].ToString());
                this.form.chbPrintShopDrawing.Enabled = this.form.chbShopDrawing.Checked;
            };

            this.cfgForm.Init();
        }

        private void CreateColumnsForProfilesGrid()
        {
            DataGridViewColumn dc;
            SpCamembertColumn dgvCamembertCol;

            // Columns are defined by hand and auto-generation is turned off below, so binding
            // dtPrf shows only the PRF_A text column and the ACTIF pie column, not PRF_ID, PRF_NAM
            // or PRF_E.
            this.form.dgvProfile.Columns.Clear();

            dc = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PRF_A", "PRF_A");
            dc.ReadOnly = true;
            this.form.dgvProfile.Columns.Add(dc);

            dgvCamembertCol = new SpCamembertColumn();
            dgvCamembertCol.DataPropertyName = "ACTIF";
            this.form.dgvProfile.AutoGenerateColumns = false;
            this.form.dgvProfile.Columns.Add(dgvCamembertCol);
        }

        private void CreateProfileTableAndLoadDataForProfilesGrid()
        {
            this.dtPrf = Profile_Factory.GetTablePrfActifEmpty();
            this.form.dgvProfile.DataSource = this.dtPrf;

            // on vas lister les profiles contenus dans les plans d'imbrications
            List<int> prf_ids = new List<int>();
            // Only rows with NED_LOCK and NED_CTL both 0 contribute, and each PRF_ID only once:
            // rows with PRF_ID 5, 5 and 8 give at most two grid rows. An id is recorded even when
            // ProfileTable lacks it, so a missing profile is skipped and not looked up again.
            foreach (Nestdet_Row ndtr in this.ndtt)
            {
                if (Convert.ToInt32(ndtr.NED_LOCK) == 0)
                {
                    if (Convert.ToInt32(ndtr.NED_CTL) == 0)
                    {
                        if (prf_ids.IndexOf(Convert.ToInt32(ndtr.PRF_ID)) == -1)
                        {
                            prf_ids.Add(Convert.ToInt32(ndtr.PRF_ID));

                            Profile_Row prfr = this.prft.FindPrimaryKey(Convert.ToInt32(ndtr.PRF_ID));
                            if (prfr != null)
                            {
                                DataRow drPrf = this.dtPrf.NewRow();
                                drPrf["PRF_ID"] = ndtr.PRF_ID;
                                drPrf["PRF_NAM"] = prfr.PRF_NAM;
                                drPrf["PRF_A"] = prfr.PRF_A;
                                drPrf["PRF_E"] = prfr.PRF_E;
                                drPrf["ACTIF"] = 1; // par défaut actif
                                this.dtPrf.Rows.Add(drPrf);
                            }
                        }
                    }
                }
            }

            // Sorted ascending on the first column, PRF_A.
            this.form.dgvProfile.Sort(this.form.dgvProfile.Columns[0], ListSortDirection.Ascending);
        }

        #endregion       
        
        #region Biz Len
        /// <summary>
        /// On va créer la liste des longueurs de tôle réelles de l'entreprise
        /// </summary>
        private void CreateBizLenTablesAndLoadPlateBizLenEditor()
        {
            // Company-wide plate lengths for the current company.
            this.plBizLent = PlateBizLen_Factory.GetByCpyId(CurrentCompany.ID);

            // Création de la liste des postes
            int[] wsids = this.ndtt.Select(nr => nr.WS_ID.ToInt32(0)).Distinct().ToArray();
            this.wsPlBizLenExclt = WsPlateBizLenExcl_Factory.GetByWsIds(wsids);

            // The workstation exclusions are applied to the company lengths to build pbll, which
            // the editor shows and OK later reads.
            this.pbll = PlateNestingHelper.CreatePlateBizLenListFrom(
                this.plBizLent,
                this.wsPlBizLenExclt
            );

            var plThicknesses = this.GetAllPlateThicknesses().ToList();
            this.form.plateBizLenEditor1.LoadBizLen(this.pbll, plThicknesses);
        }
        
        /// <summary>
        /// Builds the distinct set of PRF_E values over the profiles in the grid; thicknesses 10,
        /// 10 and 12 give {10, 12}. A HashSet has no defined order, so the editor receives them in
        /// unspecified order.
        /// </summary>
        private HashSet<double> GetAllPlateThicknesses()
        {
            HashSet<double> plThicknesses = new HashSet<double>();

            foreach (DataRow drProfileFound in this.dtPrf.Rows)
                plThicknesses.Add(drProfileFound["PRF_E"].ToDouble(0));

            return plThicknesses;
        }
        #endregion
        #endregion
    }
}
