/*
 * Extends TPart for a wrapped Tekla.Structures.Model.PolyBeam and adds its contour, its beam type
 * and the adding of contour points. Insert, Modify, Delete and Select cast obj to PolyBeam before
 * calling the ModelObject member, so they throw if obj holds some other object. Both constructors
 * without an obj argument create a new PolyBeam, which gives the inherited TPart members a target.
 */
using System;
using System.Linq;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TPolyBeam : TPart, IPolyBeam, IPart, IModelObject, IObject, ITekla, IIAssemblable
	{
		public virtual IContour Contour {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return null;
				}
				// Each read wraps the PolyBeam's Contour in a new TContour. The setter unwraps
				// value.Obj as a Contour, so it needs a non-null value.
				return new TContour (((global::Tekla.Structures.Model.PolyBeam)this.obj).Contour);
			}
			set {
				int num;
				if (this.obj != null)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				if (num == 0)
				{
					((global::Tekla.Structures.Model.PolyBeam)this.obj).Contour = (global::Tekla.Structures.Model.Contour)value.Obj;
				}
			}
		}

		/// <summary>
		/// Type has only a getter here, so in this class the beam type can only be chosen through
		/// the constructor. It reads as BEAM while obj is null.
		/// </summary>
		public virtual QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum Type {
			get {
				if (((this.obj == null) ? 0 : 1) == 0)
				{
					return QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum.BEAM;
				}
				return (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum)System.Enum.Parse (typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum),System.Enum.GetName (typeof(QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum),((global::Tekla.Structures.Model.PolyBeam)this.obj).Type));
			}
		}

		public
		TPolyBeam ()
		{
			this.obj = new global::Tekla.Structures.Model.PolyBeam ();
		}

		public
		TPolyBeam (QuavoRio.Api.Model.TPolyBeam.PolyBeamTypeEnum BeamType)
		{
			// BeamType is mapped to the Tekla PolyBeamTypeEnum by name before the PolyBeam is
			// built.
			this.obj = new global::Tekla.Structures.Model.PolyBeam ((global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum)System.Enum.Parse (typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum),System.Enum.GetName (typeof(global::Tekla.Structures.Model.PolyBeam.PolyBeamTypeEnum),BeamType)));
		}

		public
		TPolyBeam (System.Object obj)
		: base (obj)
		{
			return;
		}

		public virtual System.Boolean AddContourPoint (IContourPoint ContourPoint)
		{
			// The point is unwrapped through Obj as a ContourPoint and handed to the PolyBeam, and
			// the Boolean result is the PolyBeam's.
			return ((global::Tekla.Structures.Model.PolyBeam)this.obj).AddContourPoint ((global::Tekla.Structures.Model.ContourPoint)ContourPoint.Obj);
		}

		public override System.Boolean Delete ()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolyBeam)this.obj).Delete ();
		}

		public override System.Boolean Insert ()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolyBeam)this.obj).Insert ();
		}

		public override System.Boolean Modify ()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolyBeam)this.obj).Modify ();
		}

		public override System.Boolean Select ()
		{
			return ((global::Tekla.Structures.Model.ModelObject)(global::Tekla.Structures.Model.PolyBeam)this.obj).Select ();
		}
	}
}
