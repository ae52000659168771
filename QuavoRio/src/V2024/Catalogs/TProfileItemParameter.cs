/*
 * Read-only wrapper over a catalog ProfileItemParameter. When nothing is wrapped, each getter
 * returns a fixed default: 0, INPUT_NONE, an empty string or 0.0.
 */
using System;
using global::Tekla.Structures.Catalogs;

namespace QuavoRio.V2024.Catalogs
{
    [Serializable]
    public class TProfileItemParameter : Api.Catalogs.TProfileItemParameter
    {
        public override int CrossSectionNumber => obj != null ? ((ProfileItemParameter)this.obj).CrossSectionNumber : 0;

        /// <summary>
        /// Unit type crosses from the catalog enum to the Api enum through Enum.GetName and
        /// Enum.Parse.
        /// </summary>
        public override Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType => this.obj != null ? (Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum)Enum.Parse(typeof (Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum), Enum.GetName(typeof (Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum), (object)((ProfileItemParameter)this.obj).ParameterUnitType)) : Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum.INPUT_NONE;

        public override string Property => this.obj != null ? ((ProfileItemParameter)this.obj).Property : string.Empty;

        public override string Symbol => this.obj != null ? ((ProfileItemParameter)this.obj).Symbol : string.Empty;

        public override double Value => this.obj != null ? ((ProfileItemParameter)this.obj).Value : 0.0;

        /// <summary>
        /// Creates a new catalog parameter, so a wrapper built this way reads that object's values,
        /// not the defaults.
        /// </summary>
        public TProfileItemParameter() => this.obj = (object)new global::Tekla.Structures.Catalogs.ProfileItemParameter();

        public TProfileItemParameter(object obj)
            : base(obj)
        {
        }
    }
}
