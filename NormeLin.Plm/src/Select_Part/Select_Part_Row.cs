/*
 * Represents one selected part row whose identity and quantity values are read and written by
 * column name through the base Row indexer, while names, dimensions, flags and product data are
 * held in plain fields on the object. Quantity changes, key-quantity changes, the linked
 * Fab_Error_Row and the MefQty and MaxQty values all go through SetCanNotInsertInMef, which sets a
 * flag when the selected quantity plus MefQty would exceed MaxQty. That flag is reported through
 * IDataErrorInfo and property-change notifications. The check stays off until MefQty and MaxQty
 * have been given values other than -1 and FER_ID holds a value. The row also builds a
 * progress-monitor join key, keeps a remembered filtered quantity, numbers new rows from its table
 * and computes a product majoration from a percentage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using NormeLin;
using NormeLin.Base;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Fab_Error;
using NormeLin.Base.Enums;
using Core = ValvoNia;

namespace NormeLin.Plm.Select_Part
{
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public partial class Select_Part_Row : Row, System.ComponentModel.IDataErrorInfo, SOLVEVAN_ProgressMonitorRow, IReadOnlyPropertyObject 
	{
        /// <summary>
        /// KEYR_QTY is compared against this in the Mixed majoration rule: below 100 the flat
        /// PRD_MAJO value is used instead of a rounded percentage.
        /// </summary>
        private const int MajorationQuantityThreshold = 100;

        /// <summary>
        /// Backing fields for the plain properties below. Except for KEYR_QTY and MEF_NAM, their
        /// setters only store the value, with no change notification and no recheck of the quantity
        /// limit.
        /// </summary>
        private int COM_STD_Field;
        private string COM_NAM_Field;
        private string JOB_NAM_Field;
        private int JOB_STATUS_Field;
        private string DWG_NAM_Field;
        private string ASS_NAM_Field;
        private int KEYD_QTY_Field;
        private string PCE_NAM_Field;
        private string PRF_NAM_Field;
        private int KEYR_QTY_Field;
        private double PCE_LEN_Field;
        private double PCE_WDT_Field;
        private string TRT_NOM_Field;
        private string MAT_NAM_Field;
        private string PNT_NOM_Field;
        private string GRP_NAM_Field;
        private string PCE_DES_Field;
        private double Poids_Field;
        private double Surface_Field;
        private string PCE_CMT1_Field;
        private string PCE_CMT2_Field;
        private string PCE_CMT3_Field;
        private string PCE_APP_Field;
        private object PCE_CAM_Field;
        private string PRE_NAM_Field;
        private string KEYDG_GUID_INT_Field;
        private string KEYRG_GUID_INT_Field;
        private int PCE_BOO_GUID_Field;
        private object PRD_ID_Field;
        private object PRD_MAJO_Field;
        private Unite Unite_Field;
        private int DWG_CAT_Field;
        private bool PartNonExportable_Field;
        private bool PartNestingImpossible_Field;
        private bool PartNoCut_Field;
        private object MEF_NAM_Field = string.Empty;

		/// <summary>
		/// These properties hold no state of their own: every get and set goes to the underlying
		/// data row column of the same name through the base indexer.
		/// </summary>
		public object SLC_ID { get => this["SLC_ID"]; set => this["SLC_ID"] = value; }
		public object SPA_ORD { get => this["SPA_ORD"]; set => this["SPA_ORD"] = value; }
		public object DWG_ID { get => this["DWG_ID"]; set => this["DWG_ID"] = value; }
		public object ASS_ID { get => this["ASS_ID"]; set => this["ASS_ID"] = value; }
		public object PCE_ID { get => this["PCE_ID"]; set => this["PCE_ID"] = value; }
		public object LAN_ID { get => this["LAN_ID"]; set => this["LAN_ID"] = value; }
		public object PRE_ID { get => this["PRE_ID"]; set => this["PRE_ID"] = value; }
		public object BOO_ACT { get => this["BOO_ACT"]; set => this["BOO_ACT"] = value; }
		public object FER_ID
        {
            get => this["FER_ID"];
            set
            {
                // The incoming value is converted with a default of -1 and the stored value with a
                // default of 0, so replacing null with null still counts as a change and triggers
                // a recheck.
                var oldFER_ID = ObjectExtensions.ToInt32(value, -1);
                var newFER_ID = ObjectExtensions.ToInt32(this["FER_ID"], 0);
                this["FER_ID"] = value;
                if (oldFER_ID != newFER_ID)
                    SetCanNotInsertInMef();
            }
        }

        /// <summary>
        /// The selected quantity. When the column is null or DBNull it falls back to the full
        /// quantity KEYD_QTY * KEYR_QTY.
        /// </summary>
        public object SLC_QTY 
        {
            get
            {
                if (this["SLC_QTY"].IsNullOrDbNull())
                    return KEYD_QTY * KEYR_QTY;

                return this["SLC_QTY"];
            }
            set
            {
                var maxQty = KEYD_QTY * KEYR_QTY;
                var val = ObjectExtensions.ToInt32(value, 0);
                // An out-of-range value is dropped without an error. With KEYD_QTY 2 and KEYR_QTY
                // 3 the limit is 6, so 4 is stored while 0 or 7 are ignored. When KEYD_QTY is 0,
                // any value is accepted.
                if (this.KEYD_QTY != 0 && ( val <= 0 || val > maxQty))
                    return;

                this["SLC_QTY"] = value;
                // The limit check only runs once a positive MaxQty is known.
                if (this.MaxQty > 0)
                {
                    SetCanNotInsertInMef();
                }
            }
        }
        public object SLC_QTY_MAJO { get => this["SLC_QTY_MAJO"]; set => this["SLC_QTY_MAJO"] = value; }

        public object SLC_WGT { get => this["SLC_WGT"]; set => this["SLC_WGT"] = value; }

        public object KEYDI_ID { get => this["KEYDI_ID"]; set => this["KEYDI_ID"] = value; }

        public object PREASSI_ID { get => this["PREASSI_ID"]; set => this["PREASSI_ID"] = value; }

        public object KEYRI_ID { get => this["KEYRI_ID"]; set => this["KEYRI_ID"] = value; }

        string DebuggerDisplay
		{
			get
			{
				var r = string.Format("{{ID={0}; DWG_ID={1}; ASS_ID={2};PCE_ID={3},{4}, Qty={5},OrderBY={6},}}",
				this.SLC_ID, this.DWG_ID, this.ASS_ID, this.PCE_ID, this.PCE_NAM, this.SLC_QTY, this.SPA_ORD);
				if (!this.KEYDI_ID.IsNullOrDbNull())
					r += string.Format(" KEYDI_ID={0}", this.KEYDI_ID);
				if (!this.KEYRI_ID.IsNullOrDbNull())
					r += string.Format(" KEYRI_ID={0}", this.KEYRI_ID);
				// The GUID values are appended only when GUID handling is switched on in the
				// global parameters.
				if (Core.Base.Param.GestionGuid)
				{
                    r = r + " KEYDG_GUID_INT=" + this.KEYDG_GUID_INT;
					r = r + " KEYRG_GUID_INT=" + this.KEYRG_GUID_INT;
				}
                return r;
			}
		}
        private Fab_Error_Row fabErrorRow;
        /// <summary>
        /// Setting a new linked error row moves the PropertyChanged subscription from the old row
        /// to the new one and copies its FER_ID. Clearing the link resets FER_ID to DBNull only
        /// when FER_ID is not already positive.
        /// </summary>
        public Fab_Error_Row FabErrorRow 
        { 
            get { return this.fabErrorRow; }
            set
            {
                if (this.fabErrorRow != value)
                {
                    if (this.fabErrorRow != null)
                        this.fabErrorRow.PropertyChanged -= FabErrorRow_PropertyChanged;
                    this.fabErrorRow = value;
                    if (this.fabErrorRow != null)
                    {
                        this.fabErrorRow.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FabErrorRow_PropertyChanged);
                        this.FER_ID = this.fabErrorRow.FER_ID;
                    }
                    else if (this.FER_ID.ToInt32(-1) <= 0)
                        this.FER_ID = DBNull.Value;
                    // This runs even though the FER_ID assignment above may already have
                    // rechecked, because clearing the link can leave FER_ID unchanged.
                    SetCanNotInsertInMef();
                }
            }
        }

        /// <summary>
        /// When the linked row gets its FER_ID, that id is copied here and the link is dropped.
        /// Because the copied id is positive, the FabErrorRow setter keeps it instead of resetting
        /// it to DBNull.
        /// </summary>
        private void FabErrorRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FER_ID")
            {
                this.FER_ID = this.FabErrorRow.FER_ID;
                this.FabErrorRow = null;
            }
        }

        /// <summary>
        /// Recomputed only by SetCanNotInsertInMef. It is read by the IDataErrorInfo members to
        /// report the over-quantity error.
        /// </summary>
        bool canNotInsertInMEF = false;
        public bool CanNotInsertInMef { get { return canNotInsertInMEF; } }

        /// <summary>
        /// Defaults to Mixed, so ComputeProductMajoration uses the threshold rule unless another
        /// type is set.
        /// </summary>
        private ProjectProductsMajorationType _ProjectProductsMajorationType = ProjectProductsMajorationType.Mixed;
        /// <summary>
        /// -1 means "not known yet" and turns the quantity limit check off in SetCanNotInsertInMef.
        /// The same holds for maxQty.
        /// </summary>
        private int mefQty = -1;
        public int MefQty
        {
            get { return mefQty; }
            set
            {
                if (mefQty != value)
                {
                    mefQty = value;
                    SetCanNotInsertInMef();
                }
            }
        }
        private int maxQty = -1;
        public int MaxQty 
        {
            get 
            {
                return maxQty;
            }
            set
            {
                if (maxQty != value)
                {
                    maxQty = value;
                    SetCanNotInsertInMef();
                }
            }
        }
        /// <summary>
        /// Unlike the other plain properties, MEF_NAM raises PropertyChanged when it is set.
        /// </summary>
        public object MEF_NAM { get { return this.MEF_NAM_Field; } set { this.MEF_NAM_Field = value; NotifyPropertyChanged("MEF_NAM"); } }
		public string COM_NAM { get { return this.COM_NAM_Field; } set { this.COM_NAM_Field = value; } }
		public ProjectProductsMajorationType ProjectProductsMajorationType { get { return this._ProjectProductsMajorationType; } set { this._ProjectProductsMajorationType = value; } }
		public int  COM_STD { get { return this.COM_STD_Field; } set { this.COM_STD_Field = value; } }
		public string JOB_NAM { get { return this.JOB_NAM_Field; } set { this.JOB_NAM_Field = value; } }
		public int  JOB_STATUS { get { return this.JOB_STATUS_Field; } set { this.JOB_STATUS_Field = value; } }
		public string DWG_NAM { get { return this.DWG_NAM_Field; } set { this.DWG_NAM_Field = value; } }
		public string ASS_NAM { get { return this.ASS_NAM_Field; } set { this.ASS_NAM_Field = value; } }
		public int  KEYD_QTY { get { return this.KEYD_QTY_Field; } set { this.KEYD_QTY_Field = value; } }
		public string PCE_NAM { get { return this.PCE_NAM_Field; } set { this.PCE_NAM_Field = value; } }
		/// <summary>
		/// Returns the GUID in upper case, or an empty string when none is stored. The
		/// KEYRG_GUID_INT getter does the same.
		/// </summary>
		public string KEYDG_GUID_INT { get { return this.KEYDG_GUID_INT_Field.ToStringValue(string.Empty).ToUpper(); } set { this.KEYDG_GUID_INT_Field = value; } }
        /// <summary>
        /// For display: null when no GUID is stored, otherwise the raw value formatted by
        /// ProjectGuid.FormatGUID.
        /// </summary>
        public string KEYDG_GUID_INT_AFF { get { return string.IsNullOrEmpty(this.KEYDG_GUID_INT_Field) ? null : ProjectGuid.FormatGUID(this.KEYDG_GUID_INT_Field); } }
        
		public string KEYRG_GUID_INT { get { return this.KEYRG_GUID_INT_Field.ToStringValue(string.Empty).ToUpper(); } set { this.KEYRG_GUID_INT_Field = value; } }
		public string PRF_NAM { get { return this.PRF_NAM_Field; } set { this.PRF_NAM_Field = value; } }
		/// <summary>
		/// The fallback value of SLC_QTY depends on KEYR_QTY, so a change here rechecks the
		/// quantity limit. Setting the same value does nothing.
		/// </summary>
		public int KEYR_QTY { get { return this.KEYR_QTY_Field; } set { if (this.KEYR_QTY_Field != value) { this.KEYR_QTY_Field = value; this.SetCanNotInsertInMef(); } } }
		public double PCE_LEN { get { return this.PCE_LEN_Field; } set { this.PCE_LEN_Field = value; } }
		public double PCE_WDT { get { return this.PCE_WDT_Field; } set { this.PCE_WDT_Field = value; } }
		public string TRT_NOM { get { return this.TRT_NOM_Field; } set { this.TRT_NOM_Field = value; } }
		public string MAT_NAM { get { return this.MAT_NAM_Field; } set { this.MAT_NAM_Field = value; } }
		public string PNT_NOM { get { return this.PNT_NOM_Field; } set { this.PNT_NOM_Field = value; } }
		public string GRP_NAM { get { return this.GRP_NAM_Field; } set { this.GRP_NAM_Field = value; } }
		public string PCE_DES { get { return this.PCE_DES_Field; } set { this.PCE_DES_Field = value; } }
		public double Poids { get { return this.Poids_Field; } set { this.Poids_Field = value; } }
		public double Surface { get { return this.Surface_Field; } set { this.Surface_Field = value; } }
		public string PCE_CMT1 { get { return this.PCE_CMT1_Field; } set { this.PCE_CMT1_Field = value; } }
		public string PCE_CMT2 { get { return this.PCE_CMT2_Field; } set { this.PCE_CMT2_Field = value; } }
		public string PCE_CMT3 { get { return this.PCE_CMT3_Field; } set { this.PCE_CMT3_Field = value; } }
		public string PCE_APP { get { return this.PCE_APP_Field; } set { this.PCE_APP_Field = value; } }
		public int PCE_BOO_GUID { get { return this.PCE_BOO_GUID_Field; } set { this.PCE_BOO_GUID_Field = value; } }
		public Unite Unite { get { return this.Unite_Field; } set { this.Unite_Field = value; } }
		public object PCE_CAM { get { return this.PCE_CAM_Field; } set { this.PCE_CAM_Field = value; } }
		public string PRE_NAM { get { return this.PRE_NAM_Field; } set { this.PRE_NAM_Field = value; } }
		public int DWG_CAT { get { return this.DWG_CAT_Field; } set { this.DWG_CAT_Field = value; } }
		public bool PartNonExportable { get { return this.PartNonExportable_Field; } set { this.PartNonExportable_Field = value; } }
		public bool PartNestingImpossible { get { return this.PartNestingImpossible_Field; } set { this.PartNestingImpossible_Field = value; } }
		public bool PartNoCut { get { return this.PartNoCut_Field; } set { this.PartNoCut_Field = value; } }
		public object PRD_ID { get { return this.PRD_ID_Field; } set { this.PRD_ID_Field = value; } }
        public bool IsProduct { get { return !PRD_ID.IsNullOrDbNull() ; } }
		public bool AssemblyHasInternalGuid 
		{
			get 
			{
				// True only when the assembly row id is present and the assembly GUID is not
				// empty.
				if (!KEYDI_ID.IsNullOrDbNull() && !string.IsNullOrEmpty(KEYDG_GUID_INT))
					return true;
				return false;
			}
		}

        /// <summary>
        /// True when the part should have an internal GUID but has no positive KEYRI_ID yet.
        /// </summary>
        public bool IsInternalGuidMissing 
        { 
            get
            {
                return 
                    PartHasInternalGuid && ObjectExtensions.ToInt32(KEYRI_ID, 0) <= 0;
            } 
        }
        public bool PartHasInternalGuid
        {
            get
            {
                // The part counts as having an internal GUID only when it has a positive id and
                // PCE_BOO_GUID equals 2.
                if (this.PCE_ID.ToInt32(0) > 0 && this.PCE_BOO_GUID.ToInt32(0) == 2)
                    return true;
                return false;   
            }
        }
        public object PRD_MAJO
        {
            get
            {
                return PRD_MAJO_Field;
            }

            set
            {
                PRD_MAJO_Field = value;
            }
        }

        /// <summary>
        /// The flag is recomputed from the selected quantity, MefQty, MaxQty and FER_ID. Listeners
        /// are notified only when its value actually changes, so repeated calls are cheap.
        /// </summary>
        private void SetCanNotInsertInMef()
        {
            var beforeValue = canNotInsertInMEF;

            // The limit only applies when both quantities are known and an FER_ID is present.
            // Otherwise the flag is cleared.
            if (this.mefQty == -1 || this.maxQty == -1 || this.FER_ID.IsNullOrDbNull())
                canNotInsertInMEF = false;
            else
                canNotInsertInMEF = ObjectExtensions.ToInt32(this.SLC_QTY, 0) + this.mefQty > this.maxQty;

            if (beforeValue != canNotInsertInMEF)
            {
                this.NotifyPropertyChanged("CanNotInsertInMef");
                // Error is notified as well so that bound views can refresh the row-level message
                // from IDataErrorInfo.
                this.NotifyPropertyChanged("Error");
            }
        }

        /// <summary>
        /// Returns the translated over-quantity message while the flag is set, and null otherwise.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                if (this.canNotInsertInMEF)
                    return ValvoNia.Base.Traduction.TradWord("La quantité de pièces en cours est supérieure à la quantité maximum");
                return null;
            }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Only these two columns are marked for the over-quantity error. Every other
                // column reports no error.
                if (columnName == "SLC_QTY" ||
                    columnName == "FER_ID")
                {
                    if (this.canNotInsertInMEF)
                        return ValvoNia.Base.Traduction.TradWord("La quantité de pièces en cours est supérieure à la quantité maximum");
                }
                return null;
            }
        }

        /// <summary>
        /// The progress monitor always sees -1 here, whatever the public MaxQty holds.
        /// </summary>
        int SOLVEVAN_ProgressMonitorRow.MaxQty
        {
            get { return -1; }
        }

        /// <summary>
        /// The key is built from DWG_ID, ASS_ID and PCE_ID with fixed -1 and 0 values between them.
        /// For example, 10, 20 and 30 give "10,-1,20,0,30,0".
        /// </summary>
        string SOLVEVAN_ProgressMonitorRow.JoinExpression { get { return string.Format("{0},-1,{1},0,{2},0",DWG_ID, ASS_ID, PCE_ID); } }

        string SOLVEVAN_ProgressMonitorRow.Name => string.Empty; 

        Dictionary<string, Core.Base.ProgressMonitor.ProgressMonitorData> SOLVEVAN_ProgressMonitorRow.ProgressMonitor { get; set; }

        public Dictionary<string, bool> Loaded { get; set; }

        void SOLVEVAN_ProgressMonitorRow.UpdateProgressMonitor()
        {
            // Raises a change for "ProgressMonitor" so that bound views re-read the monitor data.
            this.NotifyPropertyChanged("ProgressMonitor");
        }

        /// <summary>
        /// Every property except one named "EditableProperty" is reported as read-only.
        /// </summary>
        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            return propertyName != "EditableProperty";
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            return true;
        }

        /// <summary>
        /// Both constructors pass the data row or table to the base Row, which provides the column
        /// storage.
        /// </summary>
        public Select_Part_Row(System.Data.DataRow dtRow) : base(dtRow) { }

		public Select_Part_Row(System.Data.DataTable dt) : base(dt) { }


        /// <summary>
        /// Resets the selection to the full quantity. This still goes through the SLC_QTY setter,
        /// so a zero product is ignored when KEYD_QTY is not 0.
        /// </summary>
        public void SetUnfiltedQuantity()
        {
            this.SLC_QTY = KEYD_QTY * KEYR_QTY;
        }

        /// <summary>
        /// Remembers the last quantity given to SetFiltredQuantity so that a later call without an
        /// argument can apply it again.
        /// </summary>
        private int? filterdQuantity = null;
        /// <summary>
        /// With an argument, the quantity is stored and applied. Without one, the remembered
        /// quantity is applied again, or nothing happens if none was ever given. The SLC_QTY setter
        /// can still reject the value.
        /// </summary>
        public void SetFiltredQuantity(int? quantity = null)
        {
            if (quantity != null)
                filterdQuantity = quantity.Value;

            if (filterdQuantity != null)
                this.SLC_QTY = filterdQuantity.Value;
        }
        
        /// <summary>
        /// Each new row in a Select_Part_Table takes the table's next order number, so SPA_ORD
        /// follows creation order. Rows in any other table are left unchanged.
        /// </summary>
        public override void SetDefaultValue()
        {
            var dt = Table as Select_Part_Table;
            if (dt != null)
            {
                dt.Ord++;
                this.SPA_ORD = dt.Ord;
            }
        }

        /// <summary>
        /// Treats PRD_MAJO as a percentage of qty. For example, qty 50 with PRD_MAJO 5 gives 2.5,
        /// which becomes 3 under Excess and 2 under Default, because Math.Round rounds halves to
        /// even.
        /// </summary>
        public double ComputeProductMajoration(int qty)
        {
            double value = -1;
            var valueT = 0d;
            switch (_ProjectProductsMajorationType)
            {
                case ProjectProductsMajorationType.Excess:
                    value = (qty / 100d) * PRD_MAJO.ToDouble(0);
                    valueT = Math.Ceiling(value);
                    break;
                case ProjectProductsMajorationType.Default:
                    value = (qty / 100d) * PRD_MAJO.ToDouble(0);
                    valueT = Math.Round(value);
                    break;
                case ProjectProductsMajorationType.Mixed:
                    value = (qty / 100d) * PRD_MAJO.ToDouble(0);
                    // Mixed checks KEYR_QTY, not qty. For example, with PRD_MAJO 3, a KEYR_QTY of
                    // 50 gives the flat 3, while a KEYR_QTY of 150 with qty 250 gives
                    // Math.Round(7.5) = 8.
                    valueT = KEYR_QTY.ToInt32(0) < MajorationQuantityThreshold ? PRD_MAJO.ToInt32(0) : Math.Round(value);
                    break;
                default:
                    // Any majoration type other than the three handled above raises an exception
                    // with a translated message instead of returning a value.
                    throw new InvalidEnumArgumentException(Traduction.TradWord("Les type de majoration n'est pas connu"));
            }

            return valueT;
        }
    }

}
