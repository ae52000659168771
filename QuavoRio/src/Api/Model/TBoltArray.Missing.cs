using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TBoltArray
    {
        public virtual bool AddBoltDistX(double DistX) => throw new NotSupportedException("TBoltArray.AddBoltDistX: the version's wrapper does this");
        public virtual bool AddBoltDistY(double DistY) => throw new NotSupportedException("TBoltArray.AddBoltDistY: the version's wrapper does this");
        public virtual double GetBoltDistX(int Index) => throw new NotSupportedException("TBoltArray.GetBoltDistX: the version's wrapper does this");
        public virtual int GetBoltDistXCount() => throw new NotSupportedException("TBoltArray.GetBoltDistXCount: the version's wrapper does this");
        public virtual double GetBoltDistY(int Index) => throw new NotSupportedException("TBoltArray.GetBoltDistY: the version's wrapper does this");
        public virtual int GetBoltDistYCount() => throw new NotSupportedException("TBoltArray.GetBoltDistYCount: the version's wrapper does this");
        public virtual bool RemoveBoltDistX(int Index) => throw new NotSupportedException("TBoltArray.RemoveBoltDistX: the version's wrapper does this");
        public virtual bool RemoveBoltDistY(int Index) => throw new NotSupportedException("TBoltArray.RemoveBoltDistY: the version's wrapper does this");
        public virtual bool SetBoltDistX(int Index, double DistX) => throw new NotSupportedException("TBoltArray.SetBoltDistX: the version's wrapper does this");
        public virtual bool SetBoltDistY(int Index, double DistY) => throw new NotSupportedException("TBoltArray.SetBoltDistY: the version's wrapper does this");
    }
}
