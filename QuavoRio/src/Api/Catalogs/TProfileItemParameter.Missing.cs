using System.Collections;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TProfileItemParameter
    {
        public virtual int CrossSectionNumber => throw new NotSupportedException("TProfileItemParameter.CrossSectionNumber: the version's wrapper does this");
        public virtual TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType => throw new NotSupportedException("TProfileItemParameter.ParameterUnitType: the version's wrapper does this");
        public virtual string Property => throw new NotSupportedException("TProfileItemParameter.Property: the version's wrapper does this");
        public virtual string Symbol => throw new NotSupportedException("TProfileItemParameter.Symbol: the version's wrapper does this");
        public virtual double Value => throw new NotSupportedException("TProfileItemParameter.Value: the version's wrapper does this");
    }
}
