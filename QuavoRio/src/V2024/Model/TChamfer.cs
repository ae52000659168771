/*
 * Backs the API TChamfer with a Tekla Chamfer, mapping its X and Y distances, its DZ1 and DZ2
 * values and its type onto the wrapped object. Every getter falls back to zero, or CHAMFER_NONE
 * for the type, when nothing is wrapped, and every setter is ignored in that case, so an empty
 * wrapper can be read without an exception.
 */
using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Geometry3d;

namespace QuavoRio.V2024.Model
{
	[Serializable]
	public class TChamfer : QuavoRio.Api.Model.TChamfer
	{
		
		
		public override double DZ1
		{
			get
			{
				double Z;
				if (obj == null) Z = 0; else Z = ((global::Tekla.Structures.Model.Chamfer)obj).DZ1;
				return Z;
			}
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).DZ1 = value;
			}
		}

		public override double DZ2
		{
			get
			{
				double Z;
				if (obj == null) Z = 0; else Z = ((global::Tekla.Structures.Model.Chamfer)obj).DZ2;
				return Z;
			}
			set
			{
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).DZ2 = value;
			}
		}

		
		public override TChamfer.ChamferTypeEnum Type
		{
			get
			{
				TChamfer.ChamferTypeEnum C;
				// The Tekla type's underlying number is looked up as an API member name and then
				// parsed, so the two enums are matched by number, not by name.
				if (obj == null) C = TChamfer.ChamferTypeEnum.CHAMFER_NONE; else C = ((TChamfer.ChamferTypeEnum)Enum.Parse(typeof(TChamfer.ChamferTypeEnum), Enum.GetName(typeof(TChamfer.ChamferTypeEnum), ((global::Tekla.Structures.Model.Chamfer)obj).Type)));
				return C;
			}
			set
			{
				// The mapping runs by number into the Tekla enum; a number Tekla lacks gives a
				// null name, and Enum.Parse throws before anything is assigned.
				if (obj != null)
					((global::Tekla.Structures.Model.Chamfer)obj).Type = (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), value));
			}
		}

		
		public override double X
		{
			get
			{
				double X;
				if (obj == null) X = 0; else X = ((global::Tekla.Structures.Model.Chamfer)obj).X;
				return X;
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
				double Y;
				if (obj == null) Y = 0; else Y = ((global::Tekla.Structures.Model.Chamfer)obj).Y;
				return Y;
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.Chamfer)obj).Y = value;
			}
		}





		public TChamfer()
		{
			obj = new global::Tekla.Structures.Model.Chamfer();
		}

		public TChamfer(double X, double Y, QuavoRio.Api.Model.TChamfer.ChamferTypeEnum Type)
		{
			// The type is mapped into the Tekla enum before the Tekla constructor runs, so an API
			// value with no Tekla counterpart throws and no chamfer is created.
			obj = new global::Tekla.Structures.Model.Chamfer(X, Y, (global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Chamfer.ChamferTypeEnum), Type)));
		}

		/// <summary>
		/// Wraps an existing Tekla Chamfer, such as the one TContourPoint hands over when its
		/// Chamfer is read.
		/// </summary>
		public TChamfer(object obj) : base(obj) { }
	}
}
