/*
 * Wraps one contract data row and exposes its columns as untyped properties, along with derived
 * weight figures, late-loaded quantity columns and progress-monitor hooks. Columns that may be
 * absent (REC001, JNCOL1, CON_PRD_SND_QTY) are checked with ContainProperty before use. The
 * late-loaded values sit in plain auto-properties, and UpdateLateLoading raises one change
 * notification per listed column so bound views re-read them. The late-loading and
 * progress-monitor joins both use the same "CNT_ID = id" expression. UpdateRow refreshes the row
 * from Contract_Factory by ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Contract
{
    [DebuggerDisplay("CNT_ID={this.CNT_ID}, CNT_NAM={this.CNT_NAM}")]
    public class Contract_Row : RowWithGenericProperty, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading, IReadOnlyPropertyObject
    {
        #region Public property
        public object CNT_ID
        {
            get { return this["CNT_ID"]; }
            set { this["CNT_ID"] = value; }
        }

        public object CNT_NAM
        {
            get { return this["CNT_NAM"]; }
            set { this["CNT_NAM"] = value; }
        }

        public object CNT_DES
        {
            get { return this["CNT_DES"]; }
            set { this["CNT_DES"] = value; }
        }
        public object CNT_PDS
        {
            get {
                return this["CNT_PDS"]; }
            set { this["CNT_PDS"] = value; }
        }

        public object CLI_ID
        {
            get { return this["CLI_ID"]; }
            set { this["CLI_ID"] = value; }
        }

        public object CNT_CMT1
        {
            get { return this["CNT_CMT1"]; }
            set { this["CNT_CMT1"] = value; }
        }

        public object CNT_CMT2
        {
            get { return this["CNT_CMT2"]; }
            set { this["CNT_CMT2"] = value; }
        }

        public object CNT_CMT3
        {
            get { return this["CNT_CMT3"]; }
            set { this["CNT_CMT3"] = value; }
        }

        #region Get
        /// <summary>
        /// Yields DBNull.Value instead of failing when the REC001 column is not in the row.
        /// </summary>
        public object BOOKED
        {
            get
            {
                if (ContainProperty("REC001") != false)
                    return this["REC001"];
                return DBNull.Value;
            }
        }
        #endregion

        #region WeightProperty
        /// <summary>
        /// Holds the unrounded value; rounding happens only on read.
        /// </summary>
        double _contractWeight;

        public double ContractWeight
        {
            // Rounds half away from zero to two decimals, e.g. 12.3456 becomes 12.35.
            get { return Math.Round(_contractWeight, 2, MidpointRounding.AwayFromZero); }
            set { _contractWeight = value; }
        }

        public double TheoricalWeight
        {
            // Reads CNT_PDS with a fallback of 0 and rounds it to two decimals; a zero reading
            // returns 0 directly.
            get { if (CNT_PDS.ToDouble(0) == 0) return 0; return Math.Round(CNT_PDS.ToDouble(0), 2, MidpointRounding.AwayFromZero); }
        }

        public string WeightRatio
        {
            // Empty when the theoretical weight is 0, which also keeps the division below from
            // running when CNT_PDS is zero. The ratio divides by the unrounded CNT_PDS: a
            // ContractWeight of 12.5 over a CNT_PDS of 50 gives 100 * 12.5 / 50 = 25, shown as "25
            // %".
            get { if (TheoricalWeight == 0 || TheoricalWeight == 0) return string.Empty; return Math.Round((100 * ContractWeight / CNT_PDS.ToDouble(0)), 2, MidpointRounding.AwayFromZero).ToString() + " %"; }
        }

        #endregion

        #region JOINED COLUMN

        #region Get
        /// <summary>
        /// Maps the joined column JNCOL1; when the row lacks it, reads give DBNull.Value and writes
        /// are silently dropped.
        /// </summary>
        public object CLI_NAM
        {
            get
            {
                if (ContainProperty("JNCOL1") != false)
                    return this["JNCOL1"];
                return DBNull.Value;
            }
            set
            {
                if (ContainProperty("JNCOL1") != false)
                    this["JNCOL1"] = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Plain auto-properties that are not backed by the row; their names match the
        /// LateLoadingInfos columns, and UpdateLateLoading announces changes to them.
        /// </summary>
        public object WEIGHT
        {
            get; set;
        }
        public object WEIGHT_PRD
        {
            get; set;
        }
        public object AREA
        {
            get; set;
        }

        public object NUMBEROFDRILLINGS
        {
            get; set;
        }
        public object NUMBEROFMARKINGS
        {
            get; set;
        }
        public object NUMBEROFCUTTINGS
        {
            get; set;
        }
        public object NUMBEROFCOPINGS
        {
            get; set;
        }
        public object NUMBEROFSCRIBINGS
        {
            get; set;
        }
        public object NUMBEROFBENDINGS
        {
            get; set;
        }
        public object NUMBEROFCHAMFERS
        {
            get; set;
        }
        #endregion

        #region Join expression
        public string JoinExpression
        {
            // For a CNT_ID of 42 this gives "CNT_ID = 42"; the value is formatted as it stands,
            // without quoting.
            get { return string.Format("CNT_ID = {0}", this.CNT_ID); }
        }
        #endregion

        #region Constructor
        public Contract_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Contract_Row(DataTable dt) : base(dt)
        {
        }
        #endregion

        #region Methods
        public bool IsUpToDate()
        {
            return IsUpToDate("CONTRACT", "CNT_ID");
        }

        public void UpdateRow()
        {
            // Convert.ToInt32 throws if CNT_ID is DBNull or not numeric, so the row must already
            // have an ID.
            int id = Convert.ToInt32(CNT_ID);

            UpdateWithDataRow(Contract_Factory.GetDataRowById(id), true);
        }

        public override void SetDefaultValue()
        {
            // A new contract starts with a theoretical weight of 0, so WeightRatio stays empty
            // until CNT_PDS is set.
            CNT_PDS = 0;
        }
        #endregion

        #region SOLVEVAN_LateLoading Membres
        /// <summary>
        /// Builds a fresh list of ten column names on each read; these names must stay in step with
        /// the auto-properties above for change notifications to reach them.
        /// </summary>
        public virtual List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>
                {
                    new LateLoadingInfo
                    {
                        ColumnName = "WEIGHT"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "WEIGHT_PRD"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "AREA"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFDRILLINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFMARKINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFCUTTINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFCOPINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFSCRIBINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFBENDINGS"
                    },
                    new LateLoadingInfo
                    {
                         ColumnName = "NUMBEROFCHAMFERS"
                    }
                };
            }
        }

        /// <summary>
        /// Raises one property-changed notification per late-loaded column, in list order.
        /// </summary>
        public virtual void UpdateLateLoading()
        {
            foreach (var info in LateLoadingInfos)
            {
                NotifyPropertyChanged(info.ColumnName);
            }
        }

        public virtual string LateLoadingJoinExpression
        {
            get { return this.JoinExpression; }
        }
        #endregion

        #region SOLVEVAN_ProgressMonitorRow Membres

        int SOLVEVAN_ProgressMonitorRow.MaxQty
        {
            get { return -1; }
        }

        string SOLVEVAN_ProgressMonitorRow.Name
        {
            // Calls ToString on the CNT_NAM column value; a DBNull name gives an empty string.
            get { return this.CNT_NAM.ToString(); }
        }

        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get; set; }

        Dictionary<string, bool> SOLVEVAN_ProgressMonitorRow.Loaded { get; set; }

        void SOLVEVAN_ProgressMonitorRow.UpdateProgressMonitor()
        {
            // Only QTY is announced; no other property is refreshed here.
            NotifyPropertyChanged("QTY");
        }

        string SOLVEVAN_ProgressMonitorRow.JoinExpression
        {
            get { return this.JoinExpression; }
        }

        #endregion

        bool IReadOnlyPropertyObject.IsReadOnlyProperty(string propertyName)
        {
            // No property of a contract is ever read-only.
            return false;
        }

        bool IReadOnlyPropertyObject.CanDeleteObject()
        {
            // Deletion is allowed when CON_PRD_SND_QTY is missing or reads as 1 or less, with 0 as
            // the fallback; a value of 2, for example, blocks it.
            if (ContainProperty("CON_PRD_SND_QTY") != true || this["CON_PRD_SND_QTY"].ToInt32(0) <= 1)
                return true;
            else
                return false;
        }


    }
}
