using System;

namespace QuavoRio.V2021.Model
{
	/// <summary>
	/// A class representing the properties of a contour point chamfer<br/>
	/// Dz1 and Dz2 are used if chamfer type without params is used (CHAMFER_RETURN, CHAMFER_CUT, CHAMFER_ROUNDING)<br/>
	/// </summary>
	[Serializable]
	public class TChamfer : Api.Model.TChamfer
	{
		public TChamfer() { obj = new global::Tekla.Structures.Model.Chamfer(); }
		/// <summary>
		/// The chamfer type is mapped by member name into the Tekla enum. An API member with no
		/// same-named Tekla member throws from Enum.Parse.
		/// </summary>
		public TChamfer(double X, double Y, Api.Model.TChamfer.ChamferTypeEnum Type) { obj = new global::Tekla.Structures.Model.Chamfer(X, Y, (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type))); }
		public TChamfer(object obj) : base(obj) { }

		/// <summary>
		/// if the Chamfer type is CHAMFER_RETURN, CHAMFER_CUT, CHAMFER_ROUNDING
		/// then cuthorizontal is made according to the value of DZ1, if the type is Chamfer.CHAMFER_ROUNDING
		/// then DZ1 means the radius of middle point of the rounding
		/// DZ2 in this case is ignored
		/// </summary>
		public override double DZ1
		{
			get
			{
				// Reads give 0.0 and writes are silently dropped when there is no underlying
				// chamfer, so a zero here does not prove a zero distance was set.
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.Chamfer)obj).DZ1);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value;
			}
		}
		public override double DZ2
		{
			get
			{
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.Chamfer)obj).DZ2);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value;
			}
		}
		public override Api.Model.TChamfer.ChamferTypeEnum Type
		{
			get
			{
				// With no underlying chamfer this reports CHAMFER_NONE. Otherwise the Tekla type
				// is mapped by name, and a name absent from the API enum throws.
				return ((obj == null) ? Api.Model.TChamfer.ChamferTypeEnum.CHAMFER_NONE : (Api.Model.TChamfer.ChamferTypeEnum)Enum.Parse(typeof(Api.Model.TChamfer.ChamferTypeEnum), Enum.GetName(typeof(Api.Model.TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type)));
			}
			set
			{
				// This is the reverse name mapping, API to Tekla, and it throws on any API member
				// that Tekla lacks.
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value));
			}
		}
		public override double X
		{
			get
			{
				// X and Y fall back to 0.0 with no underlying object, the same as DZ1 and DZ2.
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.Chamfer)obj).X);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).X = value;
			}
		}
		public override double Y
		{
			get
			{
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.Chamfer)obj).Y);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Y = value;
			}
		}
	}
}
