/*
 * Connects the QuavoRio model API to a Tekla Model. The default constructor creates a Tekla Model,
 * and each override calls the matching Tekla method. Identifiers are passed in by unwrapping
 * ID.Obj, and object results come back inside new V2019 wrappers. No state is kept besides the
 * wrapped Model, so every call goes to Tekla.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TModel : Api.Model.TModel
    {
        /// <summary>
        /// Whether the new Tekla Model is connected can be checked through GetConnectionStatus.
        /// </summary>
        public TModel() : base() { obj = new global::Tekla.Structures.Model.Model(); }
        public TModel(object obj) : base(obj) { }

        public override bool CommitChanges()
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges();
        }
        /// <summary>
        /// The overload with Message passes the text on to Tekla's CommitChanges unchanged.
        /// </summary>
        public override bool CommitChanges(string Message)
        {
            return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(Message);
        }
        public override Api.Model.IClashCheckHandler GetClashCheckHandler()
        {
            return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)obj).GetClashCheckHandler());
        }
        public override bool GetConnectionStatus()
        {
            return ((global::Tekla.Structures.Model.Model)obj).GetConnectionStatus();
        }
        public override string GetGUIDByIdentifier(Api.IIdentifier ID)
        {
            // ID.Obj is cast directly, so ID must wrap a Tekla Identifier.
            return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
        }
        public override Api.IIdentifier GetIdentifierByGUID(string GUID)
        {
            // Whatever Tekla returns for the GUID is wrapped in a new TIdentifier; nothing is
            // checked here.
            return new TIdentifier((object)((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID));
        }
        public override Api.Model.IModelInfo GetInfo()
        {
            return new TModelInfo(((global::Tekla.Structures.Model.Model)obj).GetInfo());
        }
        public override Api.Model.IModelObjectSelector GetModelObjectSelector()
        {
            return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)obj).GetModelObjectSelector());
        }
        public override Api.Model.IPhaseCollection GetPhases()
        {
            return new TPhaseCollection(((global::Tekla.Structures.Model.Model)obj).GetPhases());
        }
        public override Api.Model.IProjectInfo GetProjectInfo()
        {
            return new TProjectInfo(((global::Tekla.Structures.Model.Model)obj).GetProjectInfo());
        }
        public override Api.Model.IWorkPlaneHandler GetWorkPlaneHandler()
        {
            return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)obj).GetWorkPlaneHandler());
        }
        public override Api.Model.IModelObject SelectModelObject(Api.IIdentifier ID)
        {
            // The selected object is wrapped as a plain TModelObject, not a type-specific wrapper,
            // so only the TModelObject members are available through it.
            return new TModelObject((object)((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
        }
    }
}
