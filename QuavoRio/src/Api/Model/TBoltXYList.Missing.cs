using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBoltXYList
    {
        public virtual bool AddBoltDistX(double DistX) => throw new NotSupportedException("TBoltXYList.AddBoltDistX: the version's wrapper does this");
        public virtual bool AddBoltDistY(double DistY) => throw new NotSupportedException("TBoltXYList.AddBoltDistY: the version's wrapper does this");
        public virtual double GetBoltDistX(int Index) => throw new NotSupportedException("TBoltXYList.GetBoltDistX: the version's wrapper does this");
        public virtual int GetBoltDistXCount() => throw new NotSupportedException("TBoltXYList.GetBoltDistXCount: the version's wrapper does this");
        public virtual double GetBoltDistY(int Index) => throw new NotSupportedException("TBoltXYList.GetBoltDistY: the version's wrapper does this");
        public virtual int GetBoltDistYCount() => throw new NotSupportedException("TBoltXYList.GetBoltDistYCount: the version's wrapper does this");
    }
}
