/*
 * Drives an edit form for a part row tied to a product, keeping the form's display fields and the
 * part row in step with the chosen product. HandleEvents hooks the form's events and
 * UnhandleEvents removes the same four handlers. When the product id changes, the list-changed
 * handler copies product, treatment and family data into the row and records whether a template
 * part was altered. New seeds the majoration from assembly info, AfterOpenAndNew syncs from the
 * stored product id, and Cancel clears the template-change flag.
 */
namespace Jalvavel.Forms.Plm {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Xml.Serialization;
    using DevComponents.DotNetBar;
    using ElnoRa.Data;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base;
    using ValvoNia.Base.Module;
    using ValvoNia;
    using NormeLin.Base.Enums;
    using NormeLin.Base.Product;
    using NormeLin.Plm.Assembly;
    using NormeLin.Plm.PartView;
    using NormeLin.Plm;
    using NormeLin;
    using Jalvavel.Forms;
    using Jalvavel.Logic;
    using ZalneBex.Enums;

    public sealed class FormPartProductManager : FormPartViewBaseManager<FormPartProduct> {
        /// <summary>
        /// Set when a template part's product id differs from its original value or a templated
        /// property is edited; Cancel resets it to false.
        /// </summary>
        private bool m_TemplatePartChanged;
        /// <summary>
        /// Holds the font currently assigned to diMajo so it can be disposed once a replacement is
        /// in place.
        /// </summary>
        private Font m_MajoFont;
        public bool TemplatedPartChanged {
            get {
                return m_TemplatePartChanged;
            }
        }
        /// <summary>
        /// Defaults to CatalogMajoration and is copied onto the row each time
        /// SynchronizeProductFromId finds a product, so a new value only affects later syncs.
        /// </summary>
        private NormeLin.Base.Enums.ProjectProductsMajorationType m_ProjectProductsMajorationType = NormeLin.Base.Enums.ProjectProductsMajorationType.CatalogMajoration;
        public NormeLin.Base.Enums.ProjectProductsMajorationType ProjectProductsMajorationType {
            get {
                return m_ProjectProductsMajorationType;
            }
            set {
                m_ProjectProductsMajorationType = value;
            }
        }

        public FormPartProductManager()
            : base() {
            productMode = true;
            form.ecCle1.AutoCreation = true;
            ChampObligatoire(form.dbstbProduct);
        }

        protected override void Cancel() {
            base.Cancel();
            m_TemplatePartChanged = false;
        }

        protected override void New(string key1, string nom) {
            base.New(key1, nom);

            // Get Product major adjustment type from selected items
            DataTable dataTable = NormeLin.Plm.Assembly.Assembly_Factory.GetAssembliesProductManagementInfo(selectedAssembly, selectedDrawing, selectedProject, null);
            // Only the first row is read; an empty table or a DBNull ASY_MAJP leaves the PCE_MAJO
            // set by base.New untouched.
            if (dataTable.Rows.Count > 0 && dataTable.Rows[0] != null) {
                if (dataTable.Rows[0][AssemblyCol.ASY_MAJP] != DBNull.Value) {
                    partviewRow.PCE_MAJO = dataTable.Rows[0][AssemblyCol.ASY_MAJP];
                }
            }
        }

        protected override void AfterOpenAndNew() {
            base.AfterOpenAndNew();
            // Quantity stays editable only while the row does not report PCE_QTE as read-only.
            form.iiQuantity.Enabled = !partviewRow.IsReadOnlyProperty(PartViewCol.PCE_QTE);
            form.tbDescription.MaxLength = partviewTable.GetPartTable().PCE_DES_LENGTH;

            // Runs for opened rows as well as new ones, so the class, norm, code, treatment and
            // family boxes reflect the stored product; if no product is found nothing is changed.
            SynchronizeProductFromId(partviewRow.PRD_ID.ToInt32());

            // With the supplies module present and no stock link configured (StockLinkId of 0 or
            // less), the product picker switches to query mode and lists production products only.
            if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && Param.StockLinkId <= 0) {
                form.dbstbProduct.ModeRequete = true;
                form.dbstbProduct.Requete = Product_Factory.GetProductionProductsQuery();
            }
        }

        protected override void FormVisible() {
            // Returns to the first tab on every show; attachments are loaded only when their tab
            // is selected.
            this.form.tsGeneral.SelectedTabIndex = 0;
            base.FormVisible();
            // The attachments tab is shown only when electronic document management is enabled.
            form.tiAttachments.Visible = Param.ElectronicDocumentManagement;
        }

        protected override void HandleEvents() {
            base.HandleEvents();
            form.bsPartView.ListChanged += BsPartView_ListChanged;
            form.tsGeneral.SelectedTabChanged += TsGeneral_SelectedTabChanged;
            form.dbstbProduct.FrmProductSelectBeforeOpen += DbstbProduct_FrmProductSelectBeforeOpen;
            form.diMajo.ButtonCustomClick += DiMajo_ButtonCustomClick;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            form.diMajo.ButtonCustomClick -= DiMajo_ButtonCustomClick;
            form.bsPartView.ListChanged -= BsPartView_ListChanged;
            form.dbstbProduct.FrmProductSelectBeforeOpen -= DbstbProduct_FrmProductSelectBeforeOpen;
            form.tsGeneral.SelectedTabChanged -= TsGeneral_SelectedTabChanged;
        }

        protected override void LoadAttachments() {
            base.LoadAttachments();
            form.dlAttachments.DocLinkTable = docLinkTable;
        }

        void TsGeneral_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e) {
            // Attachments load lazily, only when their tab becomes the selected one.
            if (e.NewTab == form.tiAttachments) {
                LoadAttachments();
            }
        }

        void BsPartView_ListChanged(object sender, ListChangedEventArgs e) {
            // A null descriptor marks a list-level change, so template tracking is skipped but the
            // majoration font is still refreshed below.
            if (e.PropertyDescriptor != null) {
                if (e.PropertyDescriptor.Name == PartViewCol.PRD_ID) {
                    // An id of 0 means the product was cleared, so its name and PCE_PARAM are
                    // emptied instead of syncing.
                    if (partviewRow.PRD_ID.ToInt32() == 0) {
                        partviewRow.GetPartRow()[PartCol.PCE_PRD_NOM] = null;
                        partviewRow.GetPartRow()[PartCol.PCE_PARAM] = null;
                    } else {
                        SynchronizeProductFromId(partviewRow.PRD_ID.ToInt32());
                    }

                    // Rows without an original version have no stored id to compare with and keep
                    // the current flag. Example: original id 12 edited to 15 on a template part
                    // gives true; edited back to 12 gives false.
                    if (partviewRow.GetPartRow().DataRow.HasVersion(DataRowVersion.Original)) {
                        var oldValue = partviewRow.GetPartRow().DataRow[PartViewCol.PRD_ID, DataRowVersion.Original].ToInt32();
                        m_TemplatePartChanged = partviewRow.IsTemplatePart() &&
                            !(oldValue == partviewRow.PRD_ID.ToInt32());
                    }
                }
                else if (PartView_Row.TemplatedPartProperties.Contains(e.PropertyDescriptor.Name)) {
                    // Any templated property edit flags the change whenever the row is a template
                    // part.
                    m_TemplatePartChanged = partviewRow.IsTemplatePart();
                }
            }
            // A new bold font marks an assigned majoration and italic marks none; the previous
            // font is disposed only after the control holds the new one.
            Font oldMajoFont = m_MajoFont;
            m_MajoFont = partviewRow.IsAssignedMajoration ? new Font(this.form.diMajo.Font, FontStyle.Bold) : new Font(this.form.diMajo.Font, FontStyle.Italic);
            this.form.diMajo.Font = m_MajoFont;
            if (oldMajoFont != null) {
                oldMajoFont.Dispose();
            }
        }

        private void SynchronizeProductFromId(int productId) {
            var ppp = Product_Factory.GetById(productId).GetFirst();
            if (ppp != null) {

                form.tbClasse.Text = ppp.PRD_CLA.ToString();
                form.tbNorme.Text = ppp.PRD_NRM.ToString();
                form.tbCode.Text = ppp.PRD_CODE.ToString();
                // A TRT_ID of 0 clears the treatment name; otherwise the name is looked up and
                // stored on the part row.
                if (ppp.TRT_ID.ToInt32() != 0) {
                    var treatment = NormeLin.Base.Treatment.Treatment_Factory.GetById(ppp.TRT_ID.ToInt32()).GetFirst();
                    partviewRow.GetPartRow()[PartCol.TRT_NOM] = treatment.TRT_NOM;
                }
                else {
                    partviewRow.GetPartRow()[PartCol.TRT_NOM] = null;
                }
                // The text box is read back from the row so it shows what was just stored there.
                form.tbTraitement.Text = partviewRow.TRT_NOM.ToString();
                partviewRow.GetPartRow()[PartCol.FFAM_ID] = ppp.FFAM_ID;
                partviewRow.GetPartRow()[PartCol.PCE_PRD_NOM] = ppp.PRD_NAME;
                partviewRow.ProjectProductsMajorationType = this.m_ProjectProductsMajorationType;
                partviewRow.GetPartRow()[PartCol.PCE_UNI_WEIGHT] = ppp.PRD_UNI_WEIGHT;
                partviewRow.GetPartRow()[PartCol.PCE_CLA] = ppp.PRD_CLA;
                partviewRow.GetPartRow()[PartCol.PCE_CODE] = ppp.PRD_CODE;
                partviewRow.GetPartRow()[PartCol.PCE_NRM] = ppp.PRD_NRM;
                NormeLin.Base.Funct_Fam.Funct_Fam_Row family;
                // A family id of 0 leaves the family box empty instead of looking up a family.
                if (ppp.FFAM_ID.ToInt32() != 0) {
                    family = NormeLin.Base.Funct_Fam.Funct_Fam_Factory.GetById(ppp.FFAM_ID.ToInt32()).GetFirst();
                    form.tbFamille.Text = family.FAM_NAME.ToString();
                    int famDimCount = family.FAM_DIM_COUNT.ToInt32();
                }
                else {
                    form.tbFamille.Text = "";
                }
                // The majoration editor is disabled for grouped products.
                form.diMajo.Enabled = !partviewRow.IsGroupedProduct;
            }
        }

        void DbstbProduct_FrmProductSelectBeforeOpen(object sender, FrmProductSelectBeforeOpenEventArgs e) {
            if (e.FrmProductSelect != null) {
                // Makes the product selection dialog run its PLM stock test.
                e.FrmProductSelect.TestStockPlm = true;
            }
        }

        void DiMajo_ButtonCustomClick(object sender, EventArgs e) {
            // The custom button clears the majoration by storing DBNull on the row.
            partviewRow.PCE_MAJO = DBNull.Value;
        }
    }
}
