/*
 * Wraps a host Model, from which handlers, selectors, info objects and identifiers are obtained.
 * Each Get method calls the host and wraps its result in the matching wrapper type, so every call
 * returns a new wrapper. CommitChanges and GetConnectionStatus pass the host's bool through
 * unchanged.
 */
namespace QuavoRio.V2021.Model;

using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

[Serializable]
public class TModel : Api.Model.TModel
{
    public TModel()
    {
        this.obj = new global::Tekla.Structures.Model.Model();
    }

    public TModel(object obj)
        : base(obj)
    {
    }

    public override bool CommitChanges()
    {
        return ((global::Tekla.Structures.Model.Model)this.obj).CommitChanges();
    }

    public override bool CommitChanges(string Message)
    {
        return ((global::Tekla.Structures.Model.Model)this.obj).CommitChanges(Message);
    }

    public override Api.Model.IClashCheckHandler GetClashCheckHandler()
    {
        return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)this.obj).GetClashCheckHandler());
    }

    public override bool GetConnectionStatus()
    {
        return ((global::Tekla.Structures.Model.Model)this.obj).GetConnectionStatus();
    }

    public override string GetGUIDByIdentifier(Api.IIdentifier ID)
    {
        // The identifier wrapper's Obj must be a host Identifier, and the GUID string comes
        // straight from the host.
        return ((global::Tekla.Structures.Model.Model)this.obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
    }

    public override Api.IIdentifier GetIdentifierByGUID(string GUID)
    {
        return new TIdentifier(((global::Tekla.Structures.Model.Model)this.obj).GetIdentifierByGUID(GUID));
    }

    public override Api.Model.IModelInfo GetInfo()
    {
        return new TModelInfo(((global::Tekla.Structures.Model.Model)this.obj).GetInfo());
    }

    public override Api.Model.IModelObjectSelector GetModelObjectSelector()
    {
        return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)this.obj).GetModelObjectSelector());
    }

    public override Api.Model.IPhaseCollection GetPhases()
    {
        return new TPhaseCollection(((global::Tekla.Structures.Model.Model)this.obj).GetPhases());
    }

    public override Api.Model.IProjectInfo GetProjectInfo()
    {
        return new TProjectInfo(((global::Tekla.Structures.Model.Model)this.obj).GetProjectInfo());
    }

    public override Api.Model.IWorkPlaneHandler GetWorkPlaneHandler()
    {
        return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)this.obj).GetWorkPlaneHandler());
    }

    public override Api.Model.IModelObject SelectModelObject(Api.IIdentifier ID)
    {
        // The selected object is wrapped as a plain TModelObject whatever its host type, so
        // casting the result to a derived wrapper such as TLoadGroup fails. A typed wrapper has to
        // be built from its Obj.
        return new TModelObject(((global::Tekla.Structures.Model.Model)this.obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
    }
}
