/*
 * Holds one material type's id, name, description and MaterialCodeType; MaterialTypeSaveKeyList
 * uses Id as the key for these objects.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class MaterialTypeSave : IMaterialTypeSave, ILogicObject
    {
        #region Public Properties

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public MaterialCodeType MaterialCodeType { get; set; }

        #endregion
    }
}
