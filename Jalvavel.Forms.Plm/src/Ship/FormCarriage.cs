/*
 * Declares the controls and data sources of a Windows Forms editing form built on FormStandard,
 * with DotNetBar tab strips and panels grouping text boxes, measure boxes, date inputs, search
 * boxes, grids and a document list. Several BindingSource fields sit beside these controls,
 * including three status sources whose names match three ShippingStatusControl fields for the
 * checked, sent and delivered stages. The constructor runs InitializeComponent, and Dispose
 * releases the components container before handing off to the base form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;           // DBSearchTextBox, SP_Address
using ElnoRa.Data.Documents; // DocumentList
using Jalvavel.Forms.Data;              // FormStandard

namespace Jalvavel.Forms.Plm.Ship
{
    [DesignTimeVisible(false)]
    public partial class FormCarriage : FormStandard
    {
        /// <summary>
        /// Holds components owned by the form. Dispose releases it only when it is non-null, so a
        /// form that never fills it still disposes without error.
        /// </summary>
        private IContainer components;
        internal BindingSource bsCarriage_Row;
        internal GroupPanel gpMain;
        internal TabStrip tsGeneral;
        private TabItem tiStatus;
        internal PanelEx pnlInfo;
        internal GroupPanel groupPanel3;
        internal LabelX labelX13;
        internal LabelX labelX5;
        internal DBSearchTextBox dbstbUsrM;
        internal DBSearchTextBox dbstbUsrC;
        internal LabelX labelX14;
        internal SPTextBox tbDatM;
        internal LabelX labelX12;
        internal SPTextBox tbDatC;
        private PanelEx pnlGeneral;
        internal TabItem tiGeneral;
        private PanelEx pnlStatus;
        private TabItem tiStatusHistory;
        internal SP_DataGridView dgvStatus;
        internal SPTextBox tbCAR_NAM;
        internal LabelX lblCAR_DES;
        internal SPTextBox tbCAR_DES;
        internal LabelX lblCAR_NAM;
        internal SPTextBox tbCAR_DRV;
        internal LabelX lblCAR_DRV;
        private PanelEx pnlVehicles;
        internal DBSearchTextBox dbstbVHC_CLS_ID;
        private LabelX lblVHC_CLS_ID;
        internal DBSearchTextBox dbstbVHC_ID;
        private LabelX lblVHC_ID;
        internal SPTextBox tbCAR_IMM2;
        internal SPTextBox tbCAR_IMM;
        internal LabelX lblCAR_IMM;
        internal LabelX lblCAR_IMM2;
        internal LabelX lblCAR_DST;
        internal LabelX lblCAR_DEP_FCAST;
        internal LabelX lblCAR_DUR_FCAST;
        internal TexteBoxMesure tbmCAR_DST;
        internal ValvoNia.UI.SpDateTimeInput tbCAR_DEP_FCAST;
        /// <summary>
        /// First of three per-stage status sources (Checked, Sent, Delivered). Each matches by name
        /// one of the ShippingStatusControl fields declared below.
        /// </summary>
        internal BindingSource bsCarriageStatusChecked;
        /// <summary>
        /// Named for the whole status table rather than a single stage. It is kept apart from the
        /// three per-stage sources above and below it.
        /// </summary>
        internal BindingSource bsCarriageStatus_Table;
        internal SpIntegerInput iiDurationDays;
        internal LabelX lblDays;
        /// <summary>
        /// The three stage controls are declared in reverse order (delivered, sent, checked).
        /// Declaration order carries no meaning, so it need not match the order on screen.
        /// </summary>
        internal ShippingStatusControl statusControlDelivered;
        internal ShippingStatusControl statusControlSent;
        internal ShippingStatusControl statusControlChecked;
        internal BindingSource bsCarriageStatusSent;
        internal BindingSource bsCarriageStatusDelivered;
        internal LabelX lblCAR_WGT_REAL;
        internal TexteBoxMesure tbmCAR_WGT_REAL;
        internal SP_DataGridView dgvVehicles;
        internal TabItem tiVehicles;
        internal BindingSource bsCarriageVehicleTable;
        /// <summary>
        /// First of two address row sources. The second, bsAddress_Row2, is declared further down
        /// beside the duplicate set of address fields.
        /// </summary>
        internal BindingSource bsAddress_Row;
        internal TabItem tiDocuments;
        internal DocumentList dlAttachments;
        private CommentControl commentControl;
        private GroupPanel gpDimensions;
        private PanelEx pnlDimensions;
        private PanelEx pnlDocuments;
        private LabelX lblCAR_GRS_LEN;
        internal TexteBoxMesure tbmCAR_NET_LEN;
        private LabelX lblCAR_NET_LEN;
        internal TexteBoxMesure tbmCAR_GRS_LEN;
        private LabelX lblCAR_GRS_VOL;
        internal TexteBoxMesure tbmCAR_NET_VOL;
        private LabelX lblCAR_NET_VOL;
        internal TexteBoxMesure tbmCAR_GRS_VOL;
        private LabelX lblCAR_GRS_WGT;
        internal TexteBoxMesure tbmCAR_NET_WGT;
        internal LabelX lblCAR_NET_WGT;
        internal TexteBoxMesure tbmCAR_GRS_WGT;
        internal TabItem tiDimensions;
        internal LabelX lblCAR_NET_WG_COEFF;
        private LabelX labelX1;
        internal TexteBoxMesure tbmCAR_NET_WGT_COEFF;
        internal TexteBoxMesure tbmCAR_GRS_WGT_COEFF;
        internal LabelX labelX3;
        private PanelEx pnlAddressesTab;
        internal PanelEx pnlAddresses;
        private GroupPanel gpBillingAddress;
        /// <summary>
        /// Address editor listed with the billing group's fields, while sP_Address1 is listed with
        /// the shipping group. The numbers in the names do not follow the order of the groups.
        /// </summary>
        internal SP_Address sP_Address2;
        private LabelX lblBillingAddress;
        internal DBSearchTextBox dbstbBillingAddress;
        private GroupPanel gpShippingAddress;
        internal SP_Address sP_Address1;
        private LabelX lblShippingAddress;
        internal DBSearchTextBox dbstbShippingAddress;
        internal TabItem tiAddresses;
        internal BindingSource bsAddress_Row2;
        internal LongTimeSpanEdit tsiDurationTime;
        internal LabelX labelX4;
        internal SPTextBox tbCAR_TRK;
        internal LabelX lblProjectCategory;
        internal DBSearchTextBox dbstbShipmentCategory;
        internal LabelX labelX6;
        internal CheckBoxX chbIncoming;
        private PanelEx pnlNotes;
        private ValvoNia.UI.SpTextBox tbNotes;
        private TabItem tiNotes;
        internal ValvoNia.UI.SpDateTimeInput spDateTimeInput1;
        internal LabelX labelX7;

        // -------------------------------------------------------
        // Constructor
        // -------------------------------------------------------
        public FormCarriage()
        {
            // Must run before anything else here. Until it does, every control field above is
            // null, and touching one would throw a NullReferenceException.
            InitializeComponent();
        }

        /// <summary>
        /// disposing is true for an explicit Dispose call and false on the finalizer path, where
        /// managed objects such as the container must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both conditions are needed. The container is released only on an explicit dispose
            // and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths, whatever the value of disposing, so the base form always gets to
            // release its own resources.
            base.Dispose(disposing);
        }
    }
}
