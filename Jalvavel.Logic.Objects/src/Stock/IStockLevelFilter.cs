/*
 * Criteria for querying stock levels: company, profile, material, treatment, tracking, storage,
 * location, project and contract, dimensions with tolerance, article ids, detail switches and
 * equivalence switches.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IStockLevelFilter : ILogicObject
    {
        int CompanyId { get; set; }
        /// <summary>
        /// These ids are non-nullable, so an unset id reads as 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        int ProfileId { get; set; }
        int MaterialId { get; set; }
        int TreatmentId { get; set; }
        string TrackingNumber { get; set; }
        int StorageId { get; set; }
        int LocationId { get; set; }
        bool StorageDetail { get; set; }
        bool TrackingDetail { get; set; }
        DateTime? DateTime { get; set; }
        bool Unbooked { get; set; }
        bool ProjectManagerDetail { get; set; }
        bool DestockPurpose { get; set; }
        int ContractId { get; set; }
        int ProjectId { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        int? PlateOffcutId { get; set; }
        double? Tolerance { get; set; }
        /// <summary>
        /// A HashSet drops repeated ids, and the property itself may be null.
        /// </summary>
        HashSet<int> StockArticleIds { get; set; }
        bool ProfileEquivalence { get; set; }
        bool MaterialEquivalence { get; set; }
    }
}
