/*
 * Forwards each API model call to a native Tekla Model kept in obj and wraps what comes back in
 * this namespace's wrapper types, such as TModelInfo, TModelObjectSelector and TPhaseCollection.
 * No call checks obj for null, and each wrapping call builds a new wrapper every time.
 */
using System;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TModel : QuavoRio.Api.Model.TModel
    {
        public TModel() { this.obj = new global::Tekla.Structures.Model.Model(); }
        public TModel(object obj) : base(obj){}
        public override bool CommitChanges() { return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(); }
        public override bool CommitChanges(string Message) { return ((global::Tekla.Structures.Model.Model)obj).CommitChanges(Message); }
        public override Api.Model.IClashCheckHandler GetClashCheckHandler() { return new TClashCheckHandler(((global::Tekla.Structures.Model.Model)obj).GetClashCheckHandler()); }
        public override bool GetConnectionStatus() { return ((global::Tekla.Structures.Model.Model)obj).GetConnectionStatus(); }
        /// <summary>
        /// ID must be non-null and its Obj a native Identifier; the GUID string comes back from the
        /// native call without change.
        /// </summary>
        public override string GetGUIDByIdentifier(Api.IIdentifier ID){ return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj); }
        public override Api.IIdentifier GetIdentifierByGUID(string GUID){ return new TIdentifier((object)((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID)); }
        public override Api.Model.IModelInfo GetInfo() { return new TModelInfo(((global::Tekla.Structures.Model.Model)obj).GetInfo()); }
        public override Api.Model.IModelObjectSelector GetModelObjectSelector() { return new TModelObjectSelector(((global::Tekla.Structures.Model.Model)obj).GetModelObjectSelector()); }
        public override Api.Model.IPhaseCollection GetPhases() { return new TPhaseCollection(((global::Tekla.Structures.Model.Model)obj).GetPhases()); }
        public override Api.Model.IProjectInfo GetProjectInfo() { return new TProjectInfo(((global::Tekla.Structures.Model.Model)obj).GetProjectInfo()); }
        public override Api.Model.IWorkPlaneHandler GetWorkPlaneHandler() { return new TWorkPlaneHandler(((global::Tekla.Structures.Model.Model)obj).GetWorkPlaneHandler()); }
        /// <summary>
        /// The result is always a generic TModelObject, so overrides from typed wrappers such as
        /// TLoadGroup or THierarchicObject do not apply to it; the wrapper is built whatever the
        /// native select returns.
        /// </summary>
        public override Api.Model.IModelObject SelectModelObject(Api.IIdentifier ID){ return new TModelObject((object)((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj)); }   
    }
}
