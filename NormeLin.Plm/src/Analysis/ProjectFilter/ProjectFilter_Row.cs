/*
 * Project row used as an entry in analysis filters: it takes its identity, names and columns from
 * Project_Row, gives FilterId, DisplayName and the Project level for filtering, and signals
 * deferred CST_COUNT and progress-monitor values through property-change notifications.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Plm.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.Analysis.ProjectFilter
{
    [DebuggerDisplay("{this.DisplayName}, CST_COUNT={this.CST_COUNT}")]
    public class ProjectFilter_Row : Project_Row, SOLVEVAN_LateLoading, SOLVEVAN_ProgressMonitorRow, IFilterRow
    {
        #region Properties

        public Int32 CST_COUNT { get; set; }

        public Int32 FilterId
        {
            get { return COM_ID.ToInt32(-1); }
        }

        public String DisplayName
        {
            // GetProjectDisplayName receives CNT_NAM and COM_NAM through ToStringValue, with
            // String.Empty as the fallback argument.
            get { return StringFunctions.GetProjectDisplayName(CNT_NAM.ToStringValue(String.Empty), COM_NAM.ToStringValue(String.Empty)); }
        }

        public ProjectAnalysisFilter Level
        {
            get { return ProjectAnalysisFilter.Project; }
        }

        #endregion Properties

        #region Constructors

        public ProjectFilter_Row(DataRow dtRow)
            : base(dtRow)

        {
        }

        public ProjectFilter_Row(DataTable dt)
            : base(dt)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// A new list is built on each read and holds only the CST_COUNT column, so
        /// UpdateLateLoading raises exactly one notification, for CST_COUNT.
        /// </summary>
        public override List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return new List<LateLoadingInfo>
                {
                    new LateLoadingInfo { ColumnName = "CST_COUNT" }
                };
            }
        }

        public override void UpdateLateLoading()
        {
            foreach (var x in LateLoadingInfos)
            {
                NotifyPropertyChanged(x.ColumnName);
            }
        }

        public override String LateLoadingJoinExpression
        {
            // For COM_ID 42 this gives "_LINE.COM_ID = 42"; JoinExpression below returns the same
            // text.
            get { return String.Format("_LINE.COM_ID = {0}", this.COM_ID); }
        }

        public Int32 MaxQty { get { return -1; } }

        public String JoinExpression { get { return String.Format("_LINE.COM_ID = {0}", this.COM_ID); } }

        public String Name { get { return this.COM_NAM.ToString(); } }

        /// <summary>
        /// Neither dictionary is created by the constructors, so both stay null until assigned
        /// through their properties.
        /// </summary>
        Dictionary<String, ProgressMonitorData> _progressMonitor;
        public Dictionary<String, ProgressMonitorData> ProgressMonitor { get => _progressMonitor; set => _progressMonitor = value; }

        Dictionary<String, Boolean> _loaded;
        public Dictionary<String, Boolean> Loaded { get => _loaded; set => _loaded = value; }

        /// <summary>
        /// Setting ProgressMonitor or editing its entries raises no notification; calling this
        /// method does, under the name "ProgressMonitor".
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged("ProgressMonitor");
        }

        #endregion Methods
    }
}
