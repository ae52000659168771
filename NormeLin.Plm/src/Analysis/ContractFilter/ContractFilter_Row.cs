using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Enums;

namespace NormeLin.Plm.Analysis.ContractFilter
{
    /// <summary>
    /// Filter row at contract level; CST_COUNT is filled later through late loading.
    /// </summary>
    [DebuggerDisplay("{this.DisplayName}, CST_COUNT={this.CST_COUNT}")]
    public class ContractFilter_Row:Contract_Row,SOLVEVAN_LateLoading,IFilterRow
    {
        #region Column
        /// <summary>
        /// Get Casting Count analysis column, form data by LateLoading
        /// </summary>
        public int CST_COUNT { get; set; }
        #endregion 


        #region IFilter implementation
        /// <summary>
        /// FilterId,representing the Id of the Filter e,g :Model.Id , Contract.Id , Project.Id
        /// </summary>
        public int FilterId => CNT_ID.ToInt32(-1);
        /// <summary>
        /// DisplayName of the filter , representing the Name of Model,Contract,Project...
        /// </summary>
        public string DisplayName => CNT_NAM.ToStringValue(string.Empty);
        /// <summary>
        /// Level of the filter
        /// </summary>
        public ProjectAnalysisFilter Level => ProjectAnalysisFilter.Contract;
        #endregion

        public ContractFilter_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ContractFilter_Row(DataTable dt) : base(dt)
        {
        }

        #region SOLVEVAN_LateLoading Implementation

        /// <summary>
        /// A new list is built on each read, naming only CST_COUNT as late-loaded.
        /// </summary>
        public override List<LateLoadingInfo> LateLoadingInfos => new List<LateLoadingInfo> { new LateLoadingInfo { ColumnName = "CST_COUNT" } };

        /// <summary>
        /// Only raises change notifications for the late-loaded columns so bindings re-read them;
        /// it loads nothing itself.
        /// </summary>
        public override void UpdateLateLoading()
        {
            foreach (var item in LateLoadingInfos)
            {
                NotifyPropertyChanged(item.ColumnName);
            }
        }

        /// <summary>
        /// CNT_ID is quoted into the clause used to join late-loaded values to this contract.
        /// </summary>
        public override string LateLoadingJoinExpression => string.Format(@" WHERE CNT_ID='{0}'", CNT_ID);
        #endregion
    }
}
