using System.Collections.Generic;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBoltGroup
    {
        public virtual bool AddOtherPartToBolt(IPart M) => throw new NotSupportedException("TBoltGroup.AddOtherPartToBolt: the version's wrapper does this");
        public virtual ArrayList BoltPositions => throw new NotSupportedException("TBoltGroup.BoltPositions: the version's wrapper does this");
        public virtual ArrayList GetOtherPartsToBolt() => throw new NotSupportedException("TBoltGroup.GetOtherPartsToBolt: the version's wrapper does this");
        public virtual ArrayList OtherPartsToBolt => throw new NotSupportedException("TBoltGroup.OtherPartsToBolt: the version's wrapper does this");
        public virtual bool RemoveOtherPartToBolt(IPart M) => throw new NotSupportedException("TBoltGroup.RemoveOtherPartToBolt: the version's wrapper does this");
    }
}
