/*
 * Serializable import options that add a unit, which starts from ValvoNia.Base.Param.Unite read
 * when an instance is created.
 */
using System;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    [Serializable()]
    public class ImportBaseOptions : BaseOptions
    {
        public ValvoNia.Base.Enums.Unite Unit { get => unit; set => unit = value; }
        private ValvoNia.Base.Enums.Unite unit = ValvoNia.Base.Param.Unite;
    }
}
