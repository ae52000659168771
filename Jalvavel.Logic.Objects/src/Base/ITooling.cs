/*
 * Describes a tooling per company: name, description, machining type, standard flag, short code,
 * and optional treatment and painting identifiers that may be null.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Base
{
    public interface ITooling : ILogicObject
    {
        int Id { get; set; }
        int CompanyId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        Usinage Machining { get; set; }
        bool IsStandard { get; set; }
        string ShortCode { get; set; }
        int? TreatmentId { get; set; }
        int? PaintingId { get; set; }
    }
}
