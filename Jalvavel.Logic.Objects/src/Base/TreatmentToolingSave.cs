/*
 * Pairs one tooling Id with one treatment Id as a link row; both start at zero.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("ToolingId={this.ToolingId}, TreatmentId={this.TreatmentId}")]
    public class TreatmentToolingSave : ITreatmentToolingSave, ILogicObject
    {
        #region Properties
        public int ToolingId { get; set; } = default;
        public int TreatmentId { get; set; } = default;
        #endregion Properties
    }
}
