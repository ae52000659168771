using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Feedback;
using System;

namespace Jalvavel.Logic.Objects.Feedback
{
    /// <summary>
    /// Feedback record for a bar stock executed on a machine, carrying its stock dimensions and
    /// characteristics.
    /// </summary>
    public interface IFeedbackBarStock : IProjectManager, IStockDimension, ITrackingCharacteristics, ICharacteristics, ILogicObject
    {
        int CompanyId { get; set; }

        /// <summary>
        /// Ids of the feedback source and of the bar it concerns.
        /// </summary>
        int FfcId { get; set; }

        int BarId { get; set; }

        int PiecesQuantityDone { get; set; }

        string WsName { get; set; }

        string ContractName { get; set; }

        string ProjectName { get; set; }

        int? NestingId { get; set; }

        string ProfileName { get; set; }

        string MaterialName { get; set; }

        string TreatmentName { get; set; }

        DateTime DateTime { get; set; }

        /// <summary>
        /// Scrap length actually measured next to the computed one, so the two can be compared.
        /// </summary>
        double? ScrapRealLength { get; set; }

        double? ScrapComputedLength { get; set; }

        double? ScrapWidth { get; set; }

        /// <summary>
        /// The status of the feedback. Indicates the result of the feedback parsing.
        /// </summary>
        FeedbackBarStockStatus Status { get; set; }

        /// <summary>
        /// The message associated with the status of the feedback. Can indicate what is wrong with this feedback.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// When the feedback was processed, distinct from DateTime, the time the feedback itself
        /// carries.
        /// </summary>
        DateTime ProcessDateTime { get; set; }

        /// <summary>
        /// Indicated the type of nesting executed for this bar stock.
        /// </summary>
        NestingType NestingType { get; set; }

        /// <summary>
        /// The name of the nesting executed for this bar stock.
        /// </summary>
        string NestingName { get; set; }

        /// <summary>
        /// The output results of this bar execution.
        /// </summary>
        IStockLevel OutputStockLevel { get; set; }

        /// <summary>
        /// Tracking number of the nesting stock this bar came from.
        /// </summary>
        string NestingTrackingNumber { get; set; }

        int StorageId { get; set; }

        string StorageName { get; set; }

        string LocationName { get; set; }

        /// <summary>
        /// Storage and location where scrap from this bar goes.
        /// </summary>
        int ScrapStorageId { get; set; }

        int ScrapLocationId { get; set; }

        /// <summary>
        /// Checks on the contract or project of the output stock level.
        /// </summary>
        bool OutputHasContractOrProject();

        bool SameOutputContractOrProject();
    }
}
