/*
 * Carries the editable fields of one material for saving; every property starts at its type
 * default, so strings and TypeId are null and numbers zero.
 */
using ZalneBex.Enums.Base;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class MaterialSave : IMaterialSave, ILogicObject
    {
        #region Properties
        public int Id { get; set; } = default;
        public string Name { get; set; } = default;
        public string Description { get; set; } = default;
        public double Density { get; set; } = default;
        public int? TypeId { get; set; } = default;
        /// <summary>
        /// The enum default is its zero value.
        /// </summary>
        public MaterialScope MaterialScope { get; set; } = default;
        public string ShortCode { get; set; } = default;
        #endregion Properties
    }
}
