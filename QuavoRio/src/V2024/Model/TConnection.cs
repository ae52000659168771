/*
 * Wraps a Tekla Connection, exposing its settings and its primary and secondary objects and
 * forwarding the model operations. Property getters return fixed defaults when nothing is wrapped,
 * and setters then do nothing; the methods cast obj without that check. Enums cross between the
 * API and Tekla by underlying number. Objects are unwrapped through Obj on the way in and wrapped
 * in new TModelObject or TVector instances on the way out.
 */
using System;
using QuavoRio.Api.Model;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TConnection : TBaseComponent, IConnection
	{
		#region Implements IConnection

		public virtual AutoDirectionTypeEnum AutoDirectionType
		{
			set
			{
				// Enum.GetName looks up value's underlying number in the Tekla enum and Enum.Parse
				// reads that name back; an API value whose number Tekla lacks gives a null name,
				// and Enum.Parse throws.
				if (obj != null)
					((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType = (global::Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.AutoDirectionTypeEnum), value));
			}
			get
			{
				AutoDirectionTypeEnum A;
				// An empty wrapper reports AUTODIR_BASIC instead of failing.
				if (obj == null) A = AutoDirectionTypeEnum.AUTODIR_BASIC; else A = ((AutoDirectionTypeEnum)Enum.Parse(typeof(AutoDirectionTypeEnum), Enum.GetName(typeof(AutoDirectionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).AutoDirectionType)));
				return A;
			}
		}

		public virtual int Class
		{
			set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Class = value; }
			get
			{
				int I;
				if (obj == null) I = 0; else I = ((global::Tekla.Structures.Model.Connection)obj).Class;
				return I;
			}
		}

		public virtual string Code
		{
			set { if (obj != null) ((global::Tekla.Structures.Model.Connection)obj).Code = (value); }
			get
			{
				string S;
				// An empty wrapper reads as an empty string rather than null.
				if (obj == null) S = string.Empty; else S = ((global::Tekla.Structures.Model.Connection)obj).Code;
				return S;
			}
		}

		public virtual PositionTypeEnum PositionType
		{
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Connection)obj).PositionType = (global::Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.PositionTypeEnum), value));
			}
			get
			{
				PositionTypeEnum P;
				if (obj == null) P = PositionTypeEnum.MIDDLE_PLANE; else P = ((PositionTypeEnum)Enum.Parse(typeof(PositionTypeEnum), Enum.GetName(typeof(PositionTypeEnum), ((global::Tekla.Structures.Model.Connection)obj).PositionType)));
				return P;
			}
		}

		public virtual ConnectionStatusEnum Status
		{
			get
			{
				ConnectionStatusEnum C;
				// The getter is read-only; an empty wrapper gives STATUS_UNKNOWN, and any other
				// value is mapped from the Tekla status by number.
				if (obj == null) C = ConnectionStatusEnum.STATUS_UNKNOWN; else C = ((ConnectionStatusEnum)Enum.Parse(typeof(ConnectionStatusEnum), Enum.GetName(typeof(ConnectionStatusEnum), ((global::Tekla.Structures.Model.Connection)obj).Status)));
				return C;
			}
		}

		public virtual IVector UpVector
		{
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Connection)obj).UpVector = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
			}
			get
			{
				IVector V;
				// Each read wraps whatever vector Tekla returns in a new TVector.
				if (obj == null) V = null; else V = new QuavoRio.V2024.Geometry3d.TVector(((global::Tekla.Structures.Model.Connection)obj).UpVector);
				return V;
			}
		}

		#endregion

		#region Implements IModelObject

		public override bool Delete()
		{
			return((global::Tekla.Structures.Model.Connection)obj).Delete();
		}

		public override bool Insert()
		{
			return((global::Tekla.Structures.Model.Connection)obj).Insert();
		}

		public override bool Modify()
		{
			return((global::Tekla.Structures.Model.Connection)obj).Modify();
		}

		public override bool Select()
		{
			return((global::Tekla.Structures.Model.Connection)obj).Select();
		}
		#endregion

		public virtual IModelObject GetPrimaryObject(){ return new TModelObject(((global::Tekla.Structures.Model.Connection)obj).GetPrimaryObject()); }

		public virtual bool SetPrimaryObject(IModelObject M){ return ((global::Tekla.Structures.Model.Connection)obj).SetPrimaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj); }

		/// <summary>
		/// Unlike the other accessors, this returns Tekla's ArrayList as is, so its items are Tekla
		/// objects, not the IModelObject wrappers that SetSecondaryObjects takes.
		/// </summary>
		public virtual ArrayList GetSecondaryObjects(){ return ((global::Tekla.Structures.Model.Connection)obj).GetSecondaryObjects(); }

		public virtual bool SetSecondaryObject(IModelObject M){ return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObject((global::Tekla.Structures.Model.ModelObject)M.Obj); }

		public virtual bool SetSecondaryObjects(ArrayList Secondaries)
		{
			ArrayList L = new ArrayList();
			// Every element must be a TModelObject, or the cast throws; the unwrapped objects go
			// into a new list in the same order, and the caller's list is left untouched.
			foreach (TModelObject M in Secondaries) L.Add((global::Tekla.Structures.Model.ModelObject)M.Obj);
			return ((global::Tekla.Structures.Model.Connection)obj).SetSecondaryObjects(L);
		}

		/// <summary>
		/// Starts from a new Tekla Connection whose objects and settings are then set through this
		/// wrapper.
		/// </summary>
		public TConnection() { obj = new global::Tekla.Structures.Model.Connection(); }

		public TConnection(object obj) : base(obj){ }
	}
}
