/*
 * Holds one feedback record for a bar stock item as a settable data object. It carries ids for
 * company, contract, project, nesting, profile, material and treatment, the measured and scrap
 * dimensions, a processing status and message, and storage and location data. Two methods compare
 * the record with its OutputStockLevel: one reports whether that level carries a positive contract
 * or project id, the other whether its contract or project matches the record's own. Both return
 * false while OutputStockLevel is null, so it must be assigned before either gives a meaningful
 * answer.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Feedback;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Feedback
{
    /// <summary>
    /// Class representing feedback on bar stock.
    /// </summary>
    [DebuggerDisplay("FfcId={this.FfcId}, CompanyId={this.CompanyId}, DateTime={this.DateTime}, ContractId={this.ContractId}, ProjectId={this.ProjectId}, NestingId={this.NestingId}, NestingName={this.NestingName}, BarId={this.BarId}, TrackingNumber={this.TrackingNumber}, Length={this.Length}, Width={this.Width}, Status={this.Status}")]
    public class FeedbackBarStock : IFeedbackBarStock
    {
        #region Properties

        public int CompanyId { get; set; }

        public int FfcId { get; set; }

        public int BarId { get; set; }

        public int PiecesQuantityDone { get; set; }

        public string WsName { get; set; }

        public int? ContractId { get; set; }

        public string ContractName { get; set; }

        public int? ProjectId { get; set; }

        public string ProjectName { get; set; }

        public int? NestingId { get; set; }

        public int ProfileId { get; set; }

        public string ProfileName { get; set; }

        public int MaterialId { get; set; }

        public string MaterialName { get; set; }

        public int? TreatmentId { get; set; }

        public string TreatmentName { get; set; }

        public string TrackingNumber { get; set; }

        public string NestingTrackingNumber { get; set; }

        public DateTime DateTime { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public int? PlateOffcutId { get; set; }

        public string PlateOffcutName { get; set; }

        public double? ScrapRealLength { get; set; }

        public double? ScrapComputedLength { get; set; }

        public double? ScrapWidth { get; set; }

        public FeedbackBarStockStatus Status { get; set; }

        public string Message { get; set; }

        public DateTime ProcessDateTime { get; set; }

        public NestingType NestingType { get; set; }

        public string NestingName { get; set; }

        public IStockLevel OutputStockLevel { get; set; }

        public int StorageId { get; set; }

        public string StorageName { get; set; }

        public int LocationId { get; set; }

        public string LocationName { get; set; }

        public int ScrapStorageId { get; set; }

        public int ScrapLocationId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks if there's any contract or project on the output stock level.
        /// </summary>
        /// <returns></returns>
        public bool OutputHasContractOrProject()
        {
            if (OutputStockLevel != null)
            {
                // A null Contract or Project lifts the comparison to a null int?, and null > 0 is
                // false, so a missing contract or project counts as absent, as does an id of 0 or
                // below; one positive id on either side is enough for true.
                return OutputStockLevel.Contract?.Id > 0 || OutputStockLevel.Project?.Id > 0;
            }

            return false;
        }

        /// <summary>
        /// Checks if the output contract/project is the same as the one that the notice seeks.
        /// </summary>
        /// <returns></returns>
        public bool SameOutputContractOrProject()
        {
            if (OutputStockLevel != null)
            {
                // A missing Contract or Project becomes -1, and a null ContractId or ProjectId
                // never equals -1, so nulls on both sides never match. For example, ContractId 5
                // against output contract 7 and ProjectId 3 against output project 3 gives true,
                // because one match suffices. Ids of 0 are compared as they are, so 0 on both
                // sides counts as a match.
                return ContractId == (OutputStockLevel.Contract?.Id ?? -1) || ProjectId == (OutputStockLevel.Project?.Id ?? -1);
            }

            return false;
        }

        #endregion
    }
}
