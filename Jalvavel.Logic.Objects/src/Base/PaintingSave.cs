/*
 * Carries the savable fields of one painting, including thickness, symmetry flags and tooling part
 * type and status; all properties start at their type defaults.
 */
using System.Diagnostics;
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class PaintingSave : IPaintingSave, ILogicObject
    {
        #region Properties

        public int Id { get; set; } = default;
        public string Name { get; set; } = default;
        public double Thickness { get; set; } = default;
        /// <summary>
        /// Each flag is set independently; none is derived from another here.
        /// </summary>
        public bool UnitaryBundle { get; set; } = default;
        public bool SymmetryX { get; set; } = default;
        public bool SymmetryY { get; set; } = default;
        public bool SymmetryXY { get; set; } = default;
        public ToolingPartType ToolingPartType { get; set; } = default;
        public ToolingStatus ToolingStatus { get; set; } = default;

        #endregion Properties
    }
}
