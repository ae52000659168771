/*
 * Treatment delete command; its only data, the id, goes straight to the base record.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Treatments.Endpoints.Delete;
public record DeleteTreatmentCommandDto(int Id) : BaseIdDeleteCommandDto(Id) {
    /// <summary>
    /// Parameterless form sets Id to 0.
    /// </summary>
    public DeleteTreatmentCommandDto()
        : this(default(int)) { }
}
