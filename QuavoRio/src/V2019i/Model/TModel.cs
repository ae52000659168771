/*
 * Forwards calls to a native Tekla Model held in obj. Commit calls return the native flag
 * unchanged. Getters for handlers, info, selectors, phases and project data wrap each native
 * result in a new wrapper of the matching type. Identifier and GUID conversions unwrap or wrap
 * through IIdentifier.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Classe encapsulant Tekla.Structures.Model.Model dans la variable membre obj
    /// </summary>
    [Serializable()]
    public class TModel : QuavoRio.Api.Model.TModel
    {
        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public TModel()
        {
            // Each TModel created this way builds its own native Model instance.
            this.obj = new model.Model();
        }

        public TModel(object obj)
            : base(obj)
        {
        }

        public override bool CommitChanges()
        {
            return ((model.Model)this.obj).CommitChanges();
        }

        public override bool CommitChanges(string Message)
        {
            // The message string is passed unchanged to the native CommitChanges overload.
            return ((model.Model)this.obj).CommitChanges(Message);
        }

        public override IClashCheckHandler GetClashCheckHandler()
        {
            return new TClashCheckHandler(((model.Model)this.obj).GetClashCheckHandler());
        }

        public override bool GetConnectionStatus()
        {
            return ((model.Model)this.obj).GetConnectionStatus();
        }

        public override string GetGUIDByIdentifier(IIdentifier ID)
        {
            // ID.Obj must be a core.Identifier, and the native GUID string is returned as is.
            return ((model.Model)this.obj).GetGUIDByIdentifier((core.Identifier)ID.Obj);
        }

        public override IIdentifier GetIdentifierByGUID(string GUID)
        {
            // Wraps whatever identifier the native lookup returns in a new TIdentifier.
            return new TIdentifier(((model.Model)this.obj).GetIdentifierByGUID(GUID));
        }

        public override IModelInfo GetInfo()
        {
            // This getter and the getters below it build a new wrapper on each call around the
            // object the native model returns.
            return new TModelInfo(((model.Model)this.obj).GetInfo());
        }

        public override IModelObjectSelector GetModelObjectSelector()
        {
            return new TModelObjectSelector(((model.Model)this.obj).GetModelObjectSelector());
        }

        public override IPhaseCollection GetPhases()
        {
            return new TPhaseCollection(((model.Model)this.obj).GetPhases());
        }

        public override IProjectInfo GetProjectInfo()
        {
            return new TProjectInfo(((model.Model)this.obj).GetProjectInfo());
        }

        public override IWorkPlaneHandler GetWorkPlaneHandler()
        {
            return new TWorkPlaneHandler(((model.Model)this.obj).GetWorkPlaneHandler());
        }

        public override IModelObject SelectModelObject(IIdentifier ID)
        {
            // The result is always a plain TModelObject, whatever native type was selected, so
            // callers cannot cast it to a more specific wrapper such as TLoadGroup.
            return new TModelObject(((model.Model)this.obj).SelectModelObject((core.Identifier)ID.Obj));
        }
    }
}
