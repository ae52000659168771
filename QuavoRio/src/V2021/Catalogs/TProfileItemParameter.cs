/*
 * Gives read-only access to one parameter of a Tekla Structures profile item. The cross-section
 * number, unit type, property, symbol and value are each read from the library object in obj.
 * Every property falls back to 0, 0.0, an empty string or INPUT_NONE when obj is null, and none of
 * them has a setter.
 */
using QuavoRio.Api.Catalogs;
using System;

namespace QuavoRio.V2021.Catalogs
{
    //
    // Summary:
    //     Profile item parameter
    [Serializable]
    public class TProfileItemParameter : Api.Catalogs.TProfileItemParameter
    {
        public override int CrossSectionNumber
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).CrossSectionNumber
                    : 0;
            }
        }

        public override TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType
        {
            get
            {
                if (obj == null)
                    return ParameterUnitTypeEnum.INPUT_NONE;

                // The unit type crosses enums by name: its name in the wrapper enum type is found
                // and parsed, and a value with no name there makes Enum.Parse throw.
                return (ParameterUnitTypeEnum)Enum.Parse(
                    typeof(ParameterUnitTypeEnum)
                    , Enum.GetName(typeof(ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).ParameterUnitType));
            }
        }

        public override string Property
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Property
                    : string.Empty;
            }
        }

        public override string Symbol
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Symbol
                    : string.Empty;
            }
        }

        public override double Value
        {
            get
            {
                return obj != null
                    ? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Value
                    : 0.0;
            }
        }

        #region constructor

        /// <summary>
        /// The default constructor wraps a fresh library parameter instead of leaving obj null.
        /// </summary>
        public TProfileItemParameter() { obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter(); }

        public TProfileItemParameter(object obj) : base(obj) { }

#endregion
    }
}
