/*
 * Plain data object for a material type: its id, name, description and the material code type it
 * uses. The debugger view shows the id and the name.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class MaterialType : IMaterialType, ILogicObject
    {
        #region Public Properties

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
        public MaterialCodeType MaterialCodeType { get; set; }

        #endregion Public Properties
    }
}
