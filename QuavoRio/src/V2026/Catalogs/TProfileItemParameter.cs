/*
 * Exposes a Tekla catalog profile item parameter through the API's catalog type by holding the
 * Tekla object in the inherited obj field. Each read-only property casts obj and forwards to the
 * matching Tekla property. When obj is null, each property returns a fixed default instead.
 */
using QuavoRio.Api;
using System;

namespace QuavoRio.V2026.Catalogs
{
    [Serializable]
    public class TProfileItemParameter : Api.Catalogs.TProfileItemParameter
    {
        public override int CrossSectionNumber
        {
            get
            {
                // A null obj yields 0 here; the other properties fall back to INPUT_NONE or an
                // empty string.
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).CrossSectionNumber;
            }
        }

        public override ParameterUnitTypeEnum ParameterUnitType
        {
            get
            {
                if (obj == null)
                    return ParameterUnitTypeEnum.INPUT_NONE;


                // Converts by looking up the Tekla value's name in ParameterUnitTypeEnum and
                // parsing it back, so both enums must agree on names and values.
                return (ParameterUnitTypeEnum)Enum.Parse(typeof(ParameterUnitTypeEnum), Enum.GetName(typeof(ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).ParameterUnitType));
            }
        }

        public override string Property
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Property;
            }
        }

        public override string Symbol
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Symbol;
            }
        }

        public override double Value
        {
            get
            {
                if (obj == null)
                    return 0;
                return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Value;
            }
        }

        public TProfileItemParameter()
        {
            // A fresh Tekla object means the getters report Tekla's own defaults rather than the
            // null fallbacks.
            obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter();
        }

        /// <summary>
        /// The argument's type is not checked here; any getter's cast throws if obj is not a Tekla
        /// ProfileItemParameter.
        /// </summary>
        public TProfileItemParameter(object obj) : base(obj)
        {

        }
    }
}
