using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModel
    {
        public virtual bool CommitChanges() => throw new NotSupportedException("TModel.CommitChanges: the version's wrapper does this");
        public virtual bool CommitChanges(System.String Message) => throw new NotSupportedException("TModel.CommitChanges: the version's wrapper does this");
        public virtual IClashCheckHandler GetClashCheckHandler() => throw new NotSupportedException("TModel.GetClashCheckHandler: the version's wrapper does this");
        public virtual bool GetConnectionStatus() => throw new NotSupportedException("TModel.GetConnectionStatus: the version's wrapper does this");
        public virtual string GetGUIDByIdentifier(IIdentifier ID) => throw new NotSupportedException("TModel.GetGUIDByIdentifier: the version's wrapper does this");
        public virtual IIdentifier GetIdentifierByGUID(string GUID) => throw new NotSupportedException("TModel.GetIdentifierByGUID: the version's wrapper does this");
        public virtual IModelInfo GetInfo() => throw new NotSupportedException("TModel.GetInfo: the version's wrapper does this");
        public virtual IModelObjectSelector GetModelObjectSelector() => throw new NotSupportedException("TModel.GetModelObjectSelector: the version's wrapper does this");
        public virtual IPhaseCollection GetPhases() => throw new NotSupportedException("TModel.GetPhases: the version's wrapper does this");
        public virtual IProjectInfo GetProjectInfo() => throw new NotSupportedException("TModel.GetProjectInfo: the version's wrapper does this");
        public virtual IWorkPlaneHandler GetWorkPlaneHandler() => throw new NotSupportedException("TModel.GetWorkPlaneHandler: the version's wrapper does this");
        public virtual IModelObject SelectModelObject(IIdentifier ID) => throw new NotSupportedException("TModel.SelectModelObject: the version's wrapper does this");
    }
}
