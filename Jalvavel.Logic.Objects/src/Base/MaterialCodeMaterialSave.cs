/*
 * Pairs a material code id with a material id as one record to save, and the debugger view shows
 * both ids.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("MaterialCodeId={this.MaterialCodeId}, MaterialId={this.MaterialId}")]
    public class MaterialCodeMaterialSave : IMaterialCodeMaterialSave, ILogicObject
    {
        #region Public Properties

        public int MaterialCodeId { get; set; }

        public int MaterialId { get; set; }

        #endregion Public Properties
    }
}
