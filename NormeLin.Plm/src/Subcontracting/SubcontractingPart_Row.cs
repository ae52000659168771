/*
 * Wraps one DataRow of a subcontracting table as a row object whose column properties all read
 * through a protected int indexer that turns a PropertyID value into a column name. Most
 * properties are virtual so derived rows can blank columns. DisplayName, IsReadOnlyProperty and
 * JoinExpression call those virtual getters, so they follow any override. Dispose enters its body
 * at most one time: it raises the Disposing event through OnDisposing and only then drops the
 * table reference. The late-loading members list six extra column names, send a change
 * notification for each and supply a join on the PCS_ID value.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Threading;


namespace NormeLin.Plm.Subcontracting
{
	/// <summary>
	/// The debugger text calls the virtual properties, so for a derived row it shows what that
	/// row's overrides return, DBNull included.
	/// </summary>
	[DebuggerDisplay("MEF_NAM={this.MEF_NAM}, SUP_ID={this.SUP_ID}, SUP_NAM={this.SUP_NAM}, MAT_NAM={this.MAT_NAM}, PRF_NAM={this.PRF_NAM}, PCE_NAM={this.PCE_NAM}, TOL_ID={this.TOL_ID}, TOL_NAM={this.TOL_NAM}, SHP_NAM={this.SHP_NAM}")]
    public class SubcontractingPart_Row : Row, IExpandObject, IDisposable, IReadOnlyPropertyObject, ISortGroup, SOLVEVAN_LateLoading
    {
        #region Fields
        /// <summary>
        /// isDisposed marks a finished Dispose and isDisposing marks one in progress; together they
        /// keep Dispose from running its body twice.
        /// </summary>
        protected bool isDisposed;
        protected bool isDisposing;
        /// <summary>
        /// The constructor requires this to be non-null, and Dispose sets it to null at the end, so
        /// code running after disposal sees null.
        /// </summary>
        protected SubcontractingPart_Table subcontractingPartTable;
		protected object carNam;
		protected object carSta;
		protected object carStaDate;
		protected object shpNam;
		protected object shpSta;
		protected object shpStaDate;
		#endregion Fields

        /// <summary>
        /// Plain storage behind the base Expand property; in this class it has no effect on any
        /// other row.
        /// </summary>
        private object expand;

        public SubcontractingPart_Table SubcontractingPartTable
        {
            get { return this.subcontractingPartTable; }
        }

        public virtual object Expand
        {
            get { return this.expand; }
            set { this.expand = value; }
        }

        #region Events
        private EventHandler disposing;
        /// <summary>
        /// Tritt auf, wenn diese Instanz von <see cref="Dispose()"/> verworfen wird.
        /// </summary>
        public event EventHandler Disposing
        {
            // Handlers are added and removed without a lock. Each pass reads the current delegate,
            // builds the new one and stores it only if the field still holds what was read,
            // retrying when another thread changed it in between.
            add
            {
                EventHandler initialHandler, computedHandler;
                do
                {
                    initialHandler = this.disposing;
                    computedHandler = (EventHandler)Delegate.Combine(initialHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.disposing, computedHandler, initialHandler) !=
                    initialHandler);
            }
            remove
            {
                EventHandler initialHandler, computedHandler;
                do
                {
                    initialHandler = this.disposing;
                    computedHandler = (EventHandler)Delegate.Remove(initialHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.disposing, computedHandler, initialHandler) !=
                    initialHandler);
            }
        }
        #endregion Events

        /// <summary>
        /// The columns that the properties below read; each member is named as its column, and the
        /// int indexer reads the column of that name.
        /// </summary>
        public enum PropertyID
        {
            ASS_NAM,
            BAR_NAM,
            CAR_NAM,
            CAR_STA,
            CAR_STA_DATE,
            COM_NAM,
            DWG_NAM,
            FAS_DES,
            FAS_NAM,
            JOB_DES,
            JOB_NAM,
            MAT_ID,
            MAT_NAM,
            MEF_ID,
            MEF_NAM,
            NED_QTY,
            PCE_ID,
            PCE_LEN,
            PCE_NAM,
            PCE_UNI,
            PCE_WDT,
            PCS_EXP_DATE,
            PCS_ID,
            PCS_ID_WS,
            PCS_QTY_WS,
            PDE_ID,
            PM_FIN,
            PM_QTY,
            PRF_ID,
            PRF_NAM,
            SHP_NAM,
            SHP_STA,
            SHP_STA_DATE,
            SUP_ID,
            SUP_NAM,
            TOL_ID,
            TOL_NAM,
            WS_ID,
            WS_NAM
        }

        /// <summary>
        /// Passes the enum member's name to the string indexer. Example: (int)PropertyID.SUP_ID
        /// becomes "SUP_ID". An int with no matching member turns into its digits, so 99 gives
        /// "99", which is then used as the column name.
        /// </summary>
        protected object this[int propertyId]
        {
            get { return this[((PropertyID)propertyId).ToString()]; }
            set { this[((PropertyID)propertyId).ToString()] = value; }
        }

        #region Properties

        public object MEF_ID
		{
			get { return this[(int)PropertyID.MEF_ID]; }
		}
 
		public virtual object MEF_NAM
		{
			get { return this[(int)PropertyID.MEF_NAM]; }
		}
		
		public virtual object SUP_ID
		{
			get { return this[(int)PropertyID.SUP_ID]; }
            set { this[(int)PropertyID.SUP_ID] = value; }
		}
		
		public virtual object SUP_NAM
		{
			get { return this[(int)PropertyID.SUP_NAM]; }
            set { this[(int)PropertyID.SUP_NAM] = value; }
        }
 
		public object WS_ID
		{
			get { return this[(int)PropertyID.WS_ID]; }
		}
 
		public virtual object WS_NAM
		{
			get { return this[(int)PropertyID.WS_NAM]; }
		}
 
		public virtual object COM_NAM
		{
			get { return this[(int)PropertyID.COM_NAM]; }
		}
 
		public virtual object DWG_NAM
		{
			get { return this[(int)PropertyID.DWG_NAM]; }
		}
 
		public virtual object ASS_NAM
		{
			get { return this[(int)PropertyID.ASS_NAM]; }
		}
 
		public virtual object PCE_NAM
		{
			get { return this[(int)PropertyID.PCE_NAM]; }
		}
 
		public virtual object PCE_LEN
		{
			get { return this[(int)PropertyID.PCE_LEN]; }
		}
		
		public virtual object PCE_WDT
		{
			get { return this[(int)PropertyID.PCE_WDT]; }
        }
 
		public virtual object PCE_ID
		{
			get { return this[(int)PropertyID.PCE_ID]; }
		}
		
		public virtual object PCS_ID
		{
			// The getter and the setter both use the PCS_ID_WS column.
			get { return this[(int)PropertyID.PCS_ID_WS]; }
            set { this[(int)PropertyID.PCS_ID_WS] = value; }
		}
		
		public virtual object PDE_ID
		{
			get { return this[(int)PropertyID.PDE_ID]; }
		}
		
		public virtual object TOL_ID
		{
			get { return this[(int)PropertyID.TOL_ID]; }
		}
		
		public virtual object TOL_NAM
		{
			get { return this[(int)PropertyID.TOL_NAM]; }
		}
		
		public virtual object PRF_ID
		{
			get { return this[(int)PropertyID.PRF_ID]; }
		}
		
		public virtual object PRF_NAM
		{
			get { return this[(int)PropertyID.PRF_NAM]; }
		}
		
		public virtual object MAT_ID
		{
			get { return this[(int)PropertyID.MAT_ID]; }
		}
		
		public virtual object MAT_NAM
		{
			get { return this[(int)PropertyID.MAT_NAM]; }
		}
		
		/// <summary>
		/// PCS_QTY reads the PCS_QTY_WS column, in the same way that PCS_ID reads PCS_ID_WS.
		/// </summary>
		public virtual object PCS_QTY
		{
			get { return this[(int)PropertyID.PCS_QTY_WS]; }
		}
		
		public virtual object NED_QTY
		{
			get { return this[(int)PropertyID.NED_QTY]; }
		}
		public string DisplayName
        {
			get { return this.DisplayNameProperty(); }
		}

        public object PCS_EXP_DATE
        {
            get { return this[(int)PropertyID.PCS_EXP_DATE]; }
        }

        public object PCE_UNI
        {
            get { return this[(int)PropertyID.PCE_UNI]; }
        }
        

        public virtual object BAR_NAM
        {
            get { return this[(int)PropertyID.BAR_NAM]; }
        }

        public virtual object FAS_NAM
        {
            get { return this[(int)PropertyID.FAS_NAM]; }
        }

        public virtual object FAS_DES
        {
            get { return this[(int)PropertyID.FAS_DES]; }
        }
        public virtual object JOB_NAM
        {
            get { return this[(int)PropertyID.JOB_NAM]; }
        }
        public virtual object JOB_DES { get { return this[(int)PropertyID.JOB_DES]; } }
        /// <summary>
        /// Reduces PM_FIN to a flag: an integer value above 0 gives 1, and anything else gives 0,
        /// with 0 as the conversion fallback. Example: 3 gives 1 and -2 gives 0.
        /// </summary>
        public virtual object PM_FIN_ICON { get { return this[(int)PropertyID.PM_FIN].ToInt32(0) > 0 ? 1 : 0; } }
        public virtual object PM_QTY { get { return this[(int)PropertyID.PM_QTY]; } }
        public virtual object CAR_NAM { get => this[(int)PropertyID.CAR_NAM] ; set => this[(int)PropertyID.CAR_NAM] = value ; }
		public virtual object CAR_STA { get => this[(int)PropertyID.CAR_STA] ; set => this[(int)PropertyID.CAR_STA] = value ; }
		public virtual object CAR_STA_DATE { get => this[(int)PropertyID.CAR_STA_DATE] ; set => this[(int)PropertyID.CAR_STA_DATE] = value ; }
		public virtual object SHP_NAM { get => this[(int)PropertyID.SHP_NAM] ; set => this[(int)PropertyID.SHP_NAM] = value ; }
		public virtual object SHP_STA { get => this[(int)PropertyID.SHP_STA] ; set => this[(int)PropertyID.SHP_STA] = value ; }
		public virtual object SHP_STA_DATE { get => this[(int)PropertyID.SHP_STA_DATE] ; set => this[(int)PropertyID.SHP_STA_DATE] = value ; }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// base(dtRow) runs before the check, so a null table is rejected only after the base
        /// constructor has taken the DataRow. The exception carries no parameter name.
        /// </summary>
        public SubcontractingPart_Row(DataRow dtRow, SubcontractingPart_Table castingItemsTable) : base(dtRow)
        {
            if (castingItemsTable == null)
                throw new ArgumentNullException();
            this.subcontractingPartTable = castingItemsTable;
        }
        #endregion Constructors

        private string DisplayNameProperty()
        {
            // A row with a PCE_NAM value is named from its COM_NAM, DWG_NAM, ASS_NAM and PCE_NAM
            // texts through StringFunctions.GetPartDisplayName.
            if (this.IsPce())
            {
                return StringFunctions.GetPartDisplayName(
                    this.COM_NAM.ToStringValue(),
                    this.DWG_NAM.ToStringValue(),
                    this.ASS_NAM.ToStringValue(),
                    this.PCE_NAM.ToStringValue());
            }
            else
            {
                // Otherwise the name is MEF_NAM alone. A blank MEF_NAM leaves the list empty and
                // the join returns an empty string; with at most one entry, the "_" separator
                // never appears.
                List<string> rtn = new List<string>();
                if (!string.IsNullOrWhiteSpace(this.MEF_NAM.ToStringValue(string.Empty)))
                    rtn.Add(this.MEF_NAM.ToString());
                return string.Join("_", rtn.ToArray());
            }
        }

        /// <summary>
        /// Tests the virtual PCE_NAM, so a derived row that returns DBNull for it takes the MEF_NAM
        /// branch.
        /// </summary>
        private bool IsPce()
        {
            return !this.PCE_NAM.IsNullOrDbNull();
        }

        #region Methods
        protected virtual void OnDisposing()
        {
            // Nothing is raised when no handler is attached.
            if (this.disposing != null)
                this.disposing(this, new EventArgs());
        }

		public void Dispose()
		{
			// A second call, or one made from a Disposing handler while the first is still
			// running, returns without effect.
			if (!this.isDisposed)
			{
				if (!this.isDisposing)
				{
					this.isDisposing = true;
					// OnDisposing runs before the table reference is cleared, so overrides and
					// Disposing handlers can still reach SubcontractingPartTable.
					this.OnDisposing();
					this.subcontractingPartTable = null;
					this.isDisposing = false;
					// If OnDisposing throws, these lines are skipped and isDisposing stays true,
					// so later calls also return without effect.
					this.isDisposed = true;
				}
			}
		}
        #endregion Methods

        #region IReadOnlyPropertyObject Members

        /// <summary>
        /// SUP_ID and SUP_NAM are editable only when TOL_ID converts to a value above 0, with 0 as
        /// the fallback; every other property name is read-only. Example: a TOL_ID of 7 gives false
        /// (editable), while 0 or -1 gives true.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "SUP_ID" || propertyName == "SUP_NAM")
                return this.TOL_ID.ToInt32(0) <= 0;
            return true;
        }

        #endregion

        /// <summary>
        /// Always false, so no row of this type reports itself deletable.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }

        #region ISortGroup Members
        /// <summary>
        /// Starts at -1 until a caller assigns a group.
        /// </summary>
        private int sortGroup = -1;
        public int SortGroup
        {
            get { return this.sortGroup; }
            set { this.sortGroup = value; }
        }

        #endregion


        #region SOLVEVAN_LateLoading Members

        /// <summary>
        /// A new list is built on each read, so changes made to a returned list do not carry over
        /// to the next read.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>()
                {
                    new LateLoadingInfo(){ColumnName = "WORK_QTY"},
                    new LateLoadingInfo(){ColumnName = "FINISHED_QTY"},
                    new LateLoadingInfo(){ColumnName = "REMAINING_QTY"},
                    new LateLoadingInfo(){ColumnName = "PCS_STATE"},
                    new LateLoadingInfo(){ColumnName = "PCS_STATE_NUM"},
                    new LateLoadingInfo(){ColumnName = "STATE_DISPLAY_NAME"}
                };
            }
        }
        /// <summary>
        /// Calls NotifyPropertyChanged once for each listed column name, in list order.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach (LateLoadingInfo info in this.LateLoadingInfos)
            {
                this.NotifyPropertyChanged(info.ColumnName);
            }
        }
        public string LateLoadingJoinExpression
        {
            get { return this.JoinExpression; }
        }
        #endregion

        /// <summary>
        /// Uses PCS_ID, which reads the PCS_ID_WS column; LateLoadingJoinExpression returns this
        /// same text. Example: a PCS_ID_WS of 42 gives "SUBCONTRACTING.PCS_ID=42". A DBNull value
        /// formats as empty text and leaves nothing after the equals sign.
        /// </summary>
        public string JoinExpression { get { return string.Format("SUBCONTRACTING.PCS_ID={0}", this.PCS_ID); } }

    }
}
