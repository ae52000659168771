/*
 * Wraps one data Row as a read-only feedback-error grid row: every named field goes through the
 * string indexer, which strips a "Properties." prefix, looks the name up on the Row and turns any
 * lookup failure into DBNull. The source and type given to the constructor drive the derived
 * values. A Consolidated source pins StateFlag to Integrated, while a Raw source lets SetStatus
 * write the flag into FFE_FLG, which StateFlag then reads back. Subclasses supply Expand and the
 * four computed values BAR_SRC, ITM_SUM, ITM_LEN and ITM_SCR. After Dispose the Row reference is
 * dropped and every indexer read returns DBNull.
 */
using System;
using System.ComponentModel;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.FeedbackError
{
    public abstract class FeedbackErrorHBaseRow : IDisposable, INotifyPropertyChanged, IMandatoryPropertyObject, IReadOnlyPropertyObject, IExpandObject
    {
        #region Property - Local - DisposeDone
        /// <summary>
        /// Set once by Dispose; the indexer checks it first so a disposed row reads DBNull instead
        /// of throwing on its cleared Row.
        /// </summary>
        private Boolean DisposeDone = false;
        #endregion Property - Local - DisposeDone
        #region Property - Local - MasterTable
        /// <summary>
        /// Set only in the constructor; detail rows receive their parent's table, so the master and
        /// detail rows of one tree share it.
        /// </summary>
        private readonly FeedbackErrorHMasterTable masterTable;

        public FeedbackErrorHMasterTable MasterTable
        {
            get { return masterTable; }
        }
		#endregion Property - Local - MasterTable

		#region Property - Local - DataRow
		/// <summary>
		/// Not readonly because Dispose sets it to null; the indexer throws
		/// InvalidOperationException when it is null on a row that was not disposed.
		/// </summary>
		private Row dataRow;

        public Row DataRow
        {
            get { return dataRow; }
        }
		#endregion Property - Local - DataRow

		#region Property - Local - Source

		/// <summary>
		/// Raw lets SetStatus write FFE_FLG; Consolidated makes StateFlag report Integrated
		/// whatever the Row holds.
		/// </summary>
		protected FbkErrorRowSource source;

        public FbkErrorRowSource Source
        {
            get { return source; }
            protected set { source = value; }
        }
		#endregion Property - Local - Source

		#region Property - Local - Type
		protected FbkErrorRowType type;

        public FbkErrorRowType Type
        {
            get { return type; }
            protected set { type = value; }
        }
		#endregion Property - Local - Type

		#region Property - Target - StateFlag

		/// <summary>
		/// Consolidated rows report Integrated without reading the Row; other rows cast the integer
		/// in FFE_FLG, so a stored 2 reads back as Waiting.
		/// </summary>
		public virtual FbkErrorRowTrtFlag StateFlag
        {
            get
            {
                if (source == FbkErrorRowSource.Consolidated)
                {
                    return FbkErrorRowTrtFlag.Integrated;
                }
                else
                {
                    object FFE_FLG_Local = this.FFE_FLG;
                    if (FFE_FLG_Local == null)
                        return FbkErrorRowTrtFlag.None;

                    return (FbkErrorRowTrtFlag)FFE_FLG_Local.ToInt32();
                }
            }
        }
        #endregion Property - Target - StateFlag

        #region Property - Target - NestSource

        /// <summary>
        /// Bar when FFE_NEST holds a value and Part when it is null or DBNull; the Consolidated
        /// branch decides the same way as the other one, so Unknown and Bundle are never returned.
        /// </summary>
        public FbkErrorRowNestSource NestSource
        {
            get
            {
                if (source == FbkErrorRowSource.Consolidated)
                {
                    if (!FFE_NEST.IsNullOrDbNull())
                    {
                        return FbkErrorRowNestSource.Bar;
                    }
                    else
                    {
                        return FbkErrorRowNestSource.Part;
                    }
                }
                else
                {
                    if (!FFE_NEST.IsNullOrDbNull())
                    {
                        return FbkErrorRowNestSource.Bar;
                    }
                    else
                    {
                        return FbkErrorRowNestSource.Part;
                    }
                }
            }
        }
		#endregion Property - Target - NestSource

		#region Property - Local - PropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;
        #endregion Property - Local - PropertyChanged

        #region Constructor - BaseRow
        /// <summary>
        /// No argument is checked here; a null dataRow makes every later indexer read throw
        /// InvalidOperationException.
        /// </summary>
        public FeedbackErrorHBaseRow(Row dataRow, FbkErrorRowSource source, FbkErrorRowType type, FeedbackErrorHMasterTable masterTable)
        {
            this.dataRow = dataRow;
            this.type = type;
            this.source = source;
            this.masterTable = masterTable;

        }
        #endregion Constructor - BaseRow

        #region Method - Public - Dispose
        /// <summary>
        /// Repeated calls do nothing. Only the Row reference is released; the Row itself is not
        /// disposed and the master table reference stays.
        /// </summary>
        public void Dispose()
        {
            if (DisposeDone) return;

            dataRow = null;

            DisposeDone = true;
        }
        #endregion Method - Public - Dispose

        #region Methode - OnPropertyChanged
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a NullReferenceException.
            var handler = PropertyChanged;
            if (handler == null)
                return;
            handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methode - OnPropertyChanged

        /// <summary>
        /// Reports no column as mandatory, every property as read-only and the row as not
        /// deletable; these three are not virtual, so subclasses keep these answers.
        /// </summary>
        public Boolean IsMandatoryField(String columnName)
        {
            return false;
        }

        public Boolean IsReadOnlyProperty(String PropertyName)
        {
            return true;
        }

        public Boolean CanDeleteObject()
        {
            return false;
        }

        /// <summary>
        /// Subclasses use this as the expander marker: detail rows return "P" and master rows "+",
        /// "-" or "" depending on their children and expanded state.
        /// </summary>
        public abstract Object Expand { get; set; }

        public virtual Object this[String propertyName]
        {
            get
            {
                // Checked before DataRow so a disposed row, whose Row is already null, returns
                // DBNull rather than throwing.
                if (DisposeDone) return DBNull.Value;

                if (DataRow == null)
                    throw new InvalidOperationException();

                Object valueRetour;

                try
                {
                    #region PropertiesManager
                    // A plain name is read straight from the Row; with the prefix, Replace removes
                    // each "Properties." occurrence, so "Properties.FFX_TIM" becomes "FFX_TIM",
                    // and that name is read only if ContainProperty finds it.
                    if (!propertyName.StartsWith("Properties."))
                    {
                        valueRetour = DataRow[propertyName];
                    }
                    else
                    {
                        String propertyNameDis = propertyName.Replace("Properties.", "");
                        String propertyNamePower = propertyName.Replace("Properties.", "");
                        if (DataRow.ContainProperty(propertyNameDis))
                        {
                            valueRetour = DataRow[propertyNameDis];
                        }
                        else if (DataRow.ContainProperty(propertyNamePower))
                        {
                            valueRetour = DataRow[propertyNamePower];
                        }
                        else
                            throw new InvalidOperationException();
                    }
                    #endregion PropertiesManager
                }
                catch
                {
                    // Any exception in the lookup ends here, including the missing-property throw
                    // above and one from a null name, so callers cannot tell a missing field from
                    // a DBNull value.
                    valueRetour = DBNull.Value;
                }

                return valueRetour;

            }
            set
            {
                // Throws when disposed or without a Row; otherwise the name, "Properties." prefix
                // included, is passed to the Row as given, and only when IsReadOnlyProperty does
                // not mark it read-only.
                if (DataRow != null && DisposeDone == false)
                {
                    if (IsReadOnlyProperty(propertyName) == false)
                        DataRow[propertyName] = value;
                }
                else
                    throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Writes the flag's integer value into the Row's FFE_FLG only for Raw rows whose Row is a
        /// FeedBackFbkError_Row, so Ignore stores 1; any other source or Row type leaves the row
        /// unchanged.
        /// </summary>
        public virtual void SetStatus(FbkErrorRowTrtFlag flag)
        {
            if (Source == FbkErrorRowSource.Raw)
            {
                if (DataRow is Plm.Feedback.FeedBackFbkError.FeedBackFbkError_Row dataRow)
                {
                    dataRow.FFE_FLG = (Int32)flag;
                }
            }
        }
        #region Feedback Error Properties
        #region Property - Target - FFX_TIM
        /// <summary>
        /// Each field property below reads through the indexer with the "Properties." prefix and
        /// maps a null result to DBNull, so callers see DBNull for missing and empty fields alike;
        /// the setters route back through the indexer setter.
        /// </summary>
        public Object FFX_TIM
        {
            get
            {
                var valueRetour = this["Properties.FFX_TIM"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.FFX_TIM"] = value; }
        }

		#endregion Property - Target - FFX_TIM

		#region Property - Target - FFX_DAT_DEB

		/// <summary>
		/// Virtual, like FFX_DAT_FIN and WS_NAM, so a subclass can supply the value another way.
		/// </summary>
		public virtual Object FFX_DAT_DEB
        {
            get
            {
                var valueRetour = this["Properties.FFX_DAT_DEB"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - FFX_DAT_DEB

		#region Property - Target - FFX_DAT_FIN

		public virtual Object FFX_DAT_FIN
        {
            get
            {
                var valueRetour = this["Properties.FFX_DAT_FIN"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - FFX_DAT_FIN

		#region Property - Target - WS_NAM

		public virtual Object WS_NAM
        {
            get
            {
                var valueRetour = this["Properties.WS_NAM"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - WS_NAM

		#region Property - Target - PRF_DIS

		public Object PRF_DIS
        {
            get
            {
                var valueRetour = this["Properties.PRF_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - PRF_DIS

		#region Property - Target - MAT_DIS

		public Object MAT_DIS
        {
            get
            {
                var valueRetour = this["Properties.MAT_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - MAT_DIS

		#region Property - Target - TRT_DIS

		public Object TRT_DIS
        {
            get
            {
                var valueRetour = this["Properties.TRT_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - TRT_DIS

		#region Property - Target - FFX_OPE
		public Object FFX_OPE
        {
            get
            {
                var valueRetour = this["Properties.FFX_OPE"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.FFX_OPE"] = value; }
        }
		#endregion Property - Target - FFX_OPE

		#region Property - Target - COM_DIS

		public Object COM_DIS
        {
            get
            {
                var valueRetour = this["Properties.COM_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.COM_DIS"] = value; }
        }
		#endregion Property - Target - COM_DIS

		#region Property - Target - DWG_DIS

		public Object DWG_DIS
        {
            get
            {
                var valueRetour = this["Properties.DWG_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.DWG_DIS"] = value; }
        }
		#endregion Property - Target - DWG_DIS

		#region Property - Target - ASS_DIS

		public Object ASS_DIS
        {
            get
            {
                var valueRetour = this["Properties.ASS_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.ASS_DIS"] = value; }
        }
		#endregion Property - Target - ASS_DIS

		#region Property - Target - PCE_DIS

		public Object PCE_DIS
        {
            get
            {
                var valueRetour = this["Properties.PCE_DIS"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.PCE_DIS"] = value; }
        }
		#endregion Property - Target - PCE_DIS

		#region Property - Target - FFE_QTY

		public Object FFE_QTY
        {
            get
            {
                var valueRetour = this["Properties.FFE_QTY"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
        }
		#endregion Property - Target - FFE_QTY

		#region Property - Target - FFE_FLG

		/// <summary>
		/// StateFlag reads this value back as an integer; SetStatus writes the Row's FFE_FLG
		/// directly rather than through this setter.
		/// </summary>
		public Object FFE_FLG
        {
            get
            {
                var valueRetour = this["Properties.FFE_FLG"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.FFE_FLG"] = value; }
        }
		#endregion Property - Target - FFE_FLG

		#region Property - Target - FFE_NEST

		/// <summary>
		/// NestSource only tests whether this holds a value.
		/// </summary>
		public Object FFE_NEST
        {
            get
            {
                var valueRetour = this["Properties.FFE_NEST"];
                if (valueRetour == null)
                    valueRetour = DBNull.Value;
                return valueRetour;
            }
            set { this["Properties.FFE_NEST"] = value; }
        }
        #endregion Property - Target - FFE_NEST
        #endregion Feedback Error Properties

        #region Dérivée

        /// <summary>
        /// Stored as Int32 in FFE_FLG by SetStatus and cast back by StateFlag, so the numeric
        /// values must not change.
        /// </summary>
        public enum FbkErrorRowTrtFlag
        {
            None = 0,
            Ignore = 1,
            Waiting = 2,
            Integrated = 3
        }

        /// <summary>
        /// Master and detail rows built from a FeedBackFbkError_Row are always created as Raw.
        /// </summary>
        public enum FbkErrorRowSource
        {
            Unknown = 0,
            Raw = 1,
            Consolidated = 2,
            // Other-version source that 053's mismatch screen compares with (a controller's row); chosen, nothing here sets it.
            Control = 3
        }

        /// <summary>
        /// Master rows pick BAR_SRC and ITM_SUM by Bar, Bundle or Part; detail rows are always
        /// Part.
        /// </summary>
        public enum FbkErrorRowType
        {
            Unknown = 0,
            Bar = 1,
            Part = 2,
            Bundle = 3,
            // Other-version types that 053's mismatch screen picks its banner icon by; chosen, nothing here sets them.
            DataWarning = 4,
            OperationError = 5
        }

        /// <summary>
        /// NestSource returns only Bar or Part from this set.
        /// </summary>
        public enum FbkErrorRowNestSource
        {
            Unknown = 0,
            Bar = 1,
            Part = 2,
            Bundle = 3
        }

        #region Methode - Public abstract
        /// <summary>
        /// Computed by each subclass, and the two differ: detail rows return DBNull for BAR_SRC and
        /// ITM_SCR, while master rows derive them from the type and QTT_MIN.
        /// </summary>
        public abstract Object BAR_SRC { get; }
        public abstract Object ITM_SUM { get; }
        public abstract Object ITM_LEN { get; }

        public abstract Object ITM_SCR { get; }

        #endregion Methode - Public abstract
        #endregion Dérivée

    }
}
