/*
 * Describes one tooling: identity, company, text fields, machining kind, standard flag and
 * optional treatment and painting Ids; every property starts at its type default.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Tooling : ITooling, ILogicObject
    {
        #region Properties
        public int Id { get; set; } = default;
        public int CompanyId { get; set; } = default;
        public string Name { get; set; } = default;
        public string Description { get; set; } = default;
        public Usinage Machining { get; set; } = default;
        public bool IsStandard { get; set; } = default;
        public string ShortCode { get; set; } = default;
        /// <summary>
        /// These start null, unlike the other Ids, which start at zero.
        /// </summary>
        public int? TreatmentId { get; set; } = default;
        public int? PaintingId { get; set; } = default;
        #endregion Properties
    }
}
