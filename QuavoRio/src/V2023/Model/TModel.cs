/*
 * Adapts a Tekla Model for the API. Every member casts obj to Model, forwards the call and wraps
 * any object result in a new wrapper of the matching API type. Identifiers are unwrapped through
 * their Obj on the way in and wrapped as TIdentifier on the way out.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable()]
	public class TModel : QuavoRio.Api.Model.TModel
	{
		public TModel()
		{
			this.obj = new global::Tekla.Structures.Model.Model();
		}
		public TModel(object obj) : base(obj) { }
		#region ITModel Members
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
			// ID must be non-null and hold a Tekla Identifier.
			return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
		}

		public override IIdentifier GetIdentifierByGUID(string GUID)
		{
			// Whatever Tekla returns for the GUID is wrapped without a check, so this method still
			// returns a wrapper when the lookup fails.
			return new TIdentifier(((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID));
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
			// The result is a base TModelObject, not a type-specific wrapper, so calls on it use
			// the base ModelObject casts.
			return new TModelObject(((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
		}
		#endregion
	}
}
