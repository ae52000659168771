/*
 * Links one material code id to one material type id. Both are plain ints, so an unset link reads
 * as 0 and 0.
 */
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("MaterialCodeId={this.MaterialCodeId}, MaterialTypeId={this.MaterialTypeId}")]
    public class MaterialCodeMaterialTypeSave : IMaterialCodeMaterialTypeSave, ILogicObject
    {
        #region Public Properties

        public int MaterialCodeId { get; set; }
        public int MaterialTypeId { get; set; }

        #endregion
    }
}
