/*
 * Wraps a native Tekla Model and is the entry point from which clash check and work plane
 * handlers, the object selector, phases, and model and project info are reached. Every getter
 * calls the native Model once and wraps its result in a new wrapper of the matching type, so
 * repeated calls give separate wrapper instances. Identifier arguments are unwrapped through Obj
 * and cast to the native Identifier, so they must be non-null.
 */
using System;
using Tekla.Structures;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	[Serializable]
	public class TModel : QuavoRio.Api.Model.TModel
	{
		public TModel( )
		{
			// Creates a new native Model each time, so two TModel instances built this way hold
			// two separate native objects.
			obj = new global::Tekla.Structures.Model.Model();
		}

		public TModel( object obj ) : base(obj)
		{
		}

		public override bool CommitChanges()
		{
			return ((global::Tekla.Structures.Model.Model)obj).CommitChanges();
		}

		public override bool CommitChanges( string Message )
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

		public override string GetGUIDByIdentifier( IIdentifier ID )
		{
			return ((global::Tekla.Structures.Model.Model)obj).GetGUIDByIdentifier((global::Tekla.Structures.Identifier)ID.Obj);
		}

		public override IIdentifier GetIdentifierByGUID( string GUID )
		{
			// The native identifier returned for the GUID is wrapped in a new TIdentifier.
			return new TIdentifier (((global::Tekla.Structures.Model.Model)obj).GetIdentifierByGUID(GUID));
		}

		public override IModelInfo GetInfo()
		{
			return new TModelInfo (((global::Tekla.Structures.Model.Model)obj).GetInfo());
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

		public override IModelObject SelectModelObject( IIdentifier ID )
		{
			// The result is wrapped in the base TModelObject whatever native type is returned, so
			// only the members of TModelObject are available on it.
			return new TModelObject (((global::Tekla.Structures.Model.Model)obj).SelectModelObject((global::Tekla.Structures.Identifier)ID.Obj));
		}
	}
}
