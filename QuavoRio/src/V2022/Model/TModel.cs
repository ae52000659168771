/*
 * Wraps a Tekla Model and forwards each call to it; results that are Tekla objects come back
 * inside new QuavoRio wrappers, and identifier arguments are unwrapped through Obj. None of the
 * methods check obj, so a wrapper with no Tekla model throws NullReferenceException.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TModel : QuavoRio.Api.Model.TModel
    {
        public TModel()
        {
            // The parameterless constructor creates its own Tekla Model instance to talk to.
            obj = new global::Tekla.Structures.Model.Model();
        }

        public TModel(object obj) : base(obj)
        {
        }

        public override bool CommitChanges()
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges();
        }

        public override bool CommitChanges(string Message)
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(Message);
        }

        public override IClashCheckHandler GetClashCheckHandler()
        {
            return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)obj).GetClashCheckHandler());
        }

        public override bool GetConnectionStatus()
        {
            return ((global::Tekla.Structures.Model.Model)obj).GetConnectionStatus();
        }

        public override string GetGUIDByIdentifier(IIdentifier ID)
        {
            // ID must be non-null; its Obj is cast to a Tekla Identifier, as in SelectModelObject.
            return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
        }

        public override IIdentifier GetIdentifierByGUID(string GUID)
        {
            // A new TIdentifier is returned on every call, whatever Tekla gives back.
            return new TIdentifier((object)((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID));
        }

        public override IModelInfo GetInfo()
        {
            return new TModelInfo(((global::Tekla.Structures.Model.Model)obj).GetInfo());
        }

        public override IModelObjectSelector GetModelObjectSelector()
        {
            return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)obj).GetModelObjectSelector());
        }

        public override IPhaseCollection GetPhases()
        {
            return new TPhaseCollection(((global::Tekla.Structures.Model.Model)obj).GetPhases());
        }

        public override IProjectInfo GetProjectInfo()
        {
            return new TProjectInfo(((global::Tekla.Structures.Model.Model)obj).GetProjectInfo());
        }

        public override IWorkPlaneHandler GetWorkPlaneHandler()
        {
            return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)obj).GetWorkPlaneHandler());
        }

        public override IModelObject SelectModelObject(IIdentifier ID)
        {
            // The result is wrapped as a plain TModelObject whatever its Tekla type, so casting it
            // to a more specific wrapper fails; wrap its Obj in the matching wrapper instead.
            return new TModelObject((object)((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
        }
    }
}
