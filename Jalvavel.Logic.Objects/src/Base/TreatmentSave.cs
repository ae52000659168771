/*
 * Carries the savable fields of one treatment; all properties start at their type defaults, with
 * or without an explicit initialiser.
 */
using ZalneBex.Enums.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class TreatmentSave : ITreatmentSave, ILogicObject
    {
        #region Properties
        public int Id { get; set; } = default;
        public string Name { get; set; } = default;
        public string Description { get; set; } = default;
        public TreatmentScope Scope { get; set; } = default;
        /// <summary>
        /// No initialiser here, yet the enum still starts at its zero value.
        /// </summary>
        public ToolingPartType ToolingPartType { get; set; }
        public ToolingStatus ToolingStatus { get; set; }
        #endregion Properties
    }
}
