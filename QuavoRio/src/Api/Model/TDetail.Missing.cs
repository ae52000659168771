using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TDetail
    {
        public virtual IModelObject GetPrimaryObject() => throw new NotSupportedException("TDetail.GetPrimaryObject: the version's wrapper does this");
        public virtual QuavoRio.Api.Geometry3d.IPoint GetReferencePoint() => throw new NotSupportedException("TDetail.GetReferencePoint: the version's wrapper does this");
        public virtual bool SetPrimaryObject(IModelObject M) => throw new NotSupportedException("TDetail.SetPrimaryObject: the version's wrapper does this");
        public virtual bool SetReferencePoint(QuavoRio.Api.Geometry3d.IPoint ReferencePoint) => throw new NotSupportedException("TDetail.SetReferencePoint: the version's wrapper does this");
        public virtual ConnectionStatusEnum Status => throw new NotSupportedException("TDetail.Status: the version's wrapper does this");
    }
}
