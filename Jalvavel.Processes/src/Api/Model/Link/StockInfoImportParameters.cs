using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Api.Model.ViewModels;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// Defines parameters for the stock geometry validation.
    /// </summary>
    public class StockInfoImportParameters : ILinkImportParameters
    {
        private IEnumerable<INestingFeedbackInfo> viewFbkRowList;
        /// <summary>
        /// Null until set, meaning no track id has been supplied.
        /// </summary>
        private string trackId = null;
        private PcsStockInfoList pcsStockInfoList;
        private object metroContext;
        private bool forceTrackIdInput;
        private int cpyId;
        private IConnection connection;
        private ValidationError checkResult;

        /// <summary>
        /// Gets or sets the associated company id.
        /// </summary>
        public int CpyId { get => this.cpyId; set => this.cpyId = value; }
        public IConnection Connection { get => this.connection; set => this.connection = value; }

        /// <summary>
        /// Gets feedback rows fro validation.
        /// </summary>
        public IEnumerable<INestingFeedbackInfo> ViewFbkRowList
        {
            get => this.viewFbkRowList;
            private set => this.viewFbkRowList = value;
        }

        /// <summary>
        /// Gets or sets track ie from nesting.
        /// </summary>
        public string TrackId
        {
            get => this.trackId;
            set => this.trackId = value;
        }

        /// <summary>
        /// Gets the user context
        /// </summary>
        public object MetroContext
        {
            get => this.metroContext;
            set => this.metroContext = value;
        }

        /// <summary>
        /// Gets indication to force track id
        /// </summary>
        public bool ForceTrackIdInput
        {
            get => this.forceTrackIdInput;
            set => this.forceTrackIdInput = value;
        }

        /// <summary>
        /// Indicates if source file can be used as feedback file.
        /// </summary>
        public bool UseFileSelection { get => true; }

        /// <summary>
        /// Gets or sets the result of the second validation stage
        /// </summary>
        public ValidationError CheckResult { get => this.checkResult; set => this.checkResult = value; }

        public PcsStockInfoList PcsStockInfoList { get => this.pcsStockInfoList; set => this.pcsStockInfoList = value; }

        /// <inheritdoc></inheritdoc>
        public StockInfoImportParameters(IEnumerable<INestingFeedbackInfo> viewFeedbackManRowList = null)
            => this.viewFbkRowList = viewFeedbackManRowList;
    }
}
