/*
 * Pairs one tooling Id with one painting Id as a link row; both start at zero.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("ToolingId={this.ToolingId}, PaintingId={this.PaintingId}")]
    public class PaintingToolingSave : IPaintingToolingSave, ILogicObject
    {
        #region Properties
        public int ToolingId { get; set; } = default;
        public int PaintingId { get; set; } = default;
        #endregion Properties
    }
}
