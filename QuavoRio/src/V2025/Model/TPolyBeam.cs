/*
 * Wraps a native PolyBeam on top of the TPart wrapper, adding its Contour and its beam type. The
 * beam type can only be chosen at construction and is read-only afterwards. The Contour and
 * contour points cross over unwrapped through their Obj property. Insert, Modify, Select and
 * Delete override the base members by casting obj to the native PolyBeam, so obj must hold one.
 */
using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TPolyBeam : TPart, IPolyBeam, IPart, IModelObject, IObject, ITekla, IIAssemblable
	{
		public virtual IContour Contour
		{
			get
			{
				if (obj != null)
				{
					return new TContour(((global::Tekla.Structures.Model.PolyBeam)obj).Contour);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.PolyBeam)obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
				}
			}
		}

		public virtual Api.Model.TPolyBeam.PolyBeamTypeEnum Type
		{
			get
			{
				if (obj != null)
				{
					// The native beam type maps to the wrapper enum member with the same numeric
					// value, found by name; BEAM is returned while obj is null.
					return (Api.Model.TPolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(Api.Model.TPolyBeam.PolyBeamTypeEnum), ((global::Tekla.Structures.Model.PolyBeam)obj).Type));
				}
				return Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM;
			}
		}

		public TPolyBeam()
		{
			obj = new global::Tekla.Structures.Model.PolyBeam();
		}

		public TPolyBeam(Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
		{
			// The wrapper beam type is converted the same way, so a value with no native
			// counterpart makes Enum.Parse throw before any beam is created.
			obj = new global::Tekla.Structures.Model.PolyBeam((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum), BeamType)));
		}

		public TPolyBeam(object obj)
			: base(obj)
		{
		}

		public virtual bool AddContourPoint(IContourPoint ContourPoint)
		{
			// The point's Obj must be a native ContourPoint; the native bool result is returned
			// unchanged.
			return ((global::Tekla.Structures.Model.PolyBeam)obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
		}

		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.PolyBeam)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.PolyBeam)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.PolyBeam)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.PolyBeam)obj).Select();
		}
	}
}
