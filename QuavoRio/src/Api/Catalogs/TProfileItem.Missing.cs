using QuavoRio.Api.Geometry3d;
using System.Collections;
using System.Linq;
using System;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TProfileItem
    {
        public virtual bool IsProfileUserDefined() => throw new NotSupportedException("TProfileItem.IsProfileUserDefined: the version's wrapper does this");
        public virtual bool IsProfileUserParametric() => throw new NotSupportedException("TProfileItem.IsProfileUserParametric: the version's wrapper does this");
        public virtual string ParameterString => throw new NotSupportedException("TProfileItem.ParameterString: the version's wrapper does this");
        public virtual TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType => throw new NotSupportedException("TProfileItem.ProfileItemSubType: the version's wrapper does this");
        public virtual TProfileItem.ProfileItemTypeEnum ProfileItemType => throw new NotSupportedException("TProfileItem.ProfileItemType: the version's wrapper does this");
        public virtual bool Select() => throw new NotSupportedException("TProfileItem.Select: the version's wrapper does this");
        public virtual ArrayList aProfileItemParameters => throw new NotSupportedException("TProfileItem.aProfileItemParameters: the version's wrapper does this");
    }
}
