/*
 * Result of a license plate lookup: the plate's Guid and text, optional bodywork, color and
 * transaction ids, a deleted flag and an optional nullable validation flag.
 */
using System;

namespace Jalvavel.Logic.Objects.Objects.Fines.FineValidations
{
    public class GetLicensePlateResult
    {
        public Guid LicensePlateId { get; set; }
        public int? BodyworkId { get; set; }
        public int? ColorId { get; set; }
        public bool IsDeleted { get; set; }
        public string LicensePlateNumber { get; set; }
        public bool? ValidateLastSimplifiedRecognize { get; set; }
        public int? TransactionId { get; set; }
    }
}
