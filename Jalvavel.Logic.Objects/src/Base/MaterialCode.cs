/*
 * Plain data object for one company's material code: a name, a description and a code type, with
 * optional links to a material and to a material type.
 */
using ValvoNia.Base.Enums;
using System;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class MaterialCode : IMaterialCode, ILogicObject
    {
        #region Public Properties

        public int Id { get; set; }

        public int CompanyId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public MaterialCodeType Type { get; set; }

        public int? MaterialId { get; set; }

        public int? MaterialTypeId { get; set; }

        #endregion Public Properties
    }
}
