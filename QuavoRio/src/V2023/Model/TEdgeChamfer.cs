/*
 * Adapts a Tekla EdgeChamfer, kept in the inherited obj, to the API edge-chamfer and boolean
 * interfaces. The chamfer is wrapped in TChamfer and the two end points in the API-namespace
 * TPoint. The two end types are converted between the API and Tekla ChamferEndTypeEnum, while the
 * bevel dimensions and Name pass through. Getters fall back to null, 0, an empty string or
 * STRAIGHT when obj is null, and setters then do nothing. The two-point constructor builds the
 * EdgeChamfer directly from the points' Tekla objects.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2023.Geometry3d;
using global::Tekla.Structures.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable]
	public class TEdgeChamfer : TBoolean, IEdgeChamfer, IBoolean, IModelObject, IObject, QuavoRio.Api.ITekla
	{
		public virtual QuavoRio.Api.Model.IChamfer Chamfer
		{
			get
			{
				if (obj != null)
				{
					return new TChamfer(((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer);
				}
				return null;
			}
			set
			{
				// value.Obj must be a Tekla Chamfer; a null value throws NullReferenceException.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).Chamfer = (global::Tekla.Structures.Model.Chamfer)value.Obj;
				}
			}
		}

		public virtual double FirstBevelDimension
		{
			get
			{
				if (obj!=null)
				{
					return ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension;
				}
				return 0;
			}
			set
			{
				if (obj!=null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstBevelDimension=value;
				}
			}
		}

		public virtual QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
		{
			get
			{
				if (obj != null)
				{
					// GetName is called with the API enum type, so the Tekla value's number
					// selects the API member's name; a number with no API member leaves the name
					// null and Parse throws.
					return (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), 
						Enum.GetName(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType));
				}
				return QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
			}
			set
			{
				// Reverse mapping, also by underlying number, into the Tekla EdgeChamfer enum.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum),
							Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
				}
			}
		}

		public virtual IPoint FirstEnd
		{
			get
			{
				if (obj != null)
				{
					// The point is wrapped in QuavoRio.Api.Geometry3d.TPoint, written in full
					// because both imported geometry namespaces define a TPoint and the short name
					// would be ambiguous.
					return new QuavoRio.Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).FirstEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}

		public virtual string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).Name = value;
				}
			}
		}

		/// <summary>
		/// These are the second-end counterparts of the first-end members above, with the same null
		/// defaults and conversions.
		/// </summary>
		public virtual double SecondBevelDimension
		{
			get
			{
				if (obj!=null)
				{
					return ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension;
				}
				return 0;
			}
			set
			{
				if (obj!=null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondBevelDimension=value;
				}
			}
		}

		public virtual QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
		{
			get
			{
				if (obj != null)
				{
					return (QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), 
						Enum.GetName(typeof(QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType));
				}
				return QuavoRio.Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondChamferEndType = (global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum),
							Enum.GetName(typeof(global::Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), value));
				}
			}
		}

		public virtual IPoint SecondEnd
		{
			get
			{
				if (obj != null)
				{
					return new QuavoRio.Api.Geometry3d.TPoint(((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.EdgeChamfer)obj).SecondEnd = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
				}
			}
		}

		public TEdgeChamfer()
		{
			obj = new global::Tekla.Structures.Model.EdgeChamfer();
		}

		/// <summary>
		/// Both arguments' Obj must be Tekla Points; a null argument throws NullReferenceException
		/// before the EdgeChamfer constructor runs.
		/// </summary>
		public TEdgeChamfer(IPoint FirstEnd, IPoint SecondEnd)
		{
			obj = new global::Tekla.Structures.Model.EdgeChamfer((global::Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (global::Tekla.Structures.Geometry3d.Point)SecondEnd.Obj);
		}

		public TEdgeChamfer(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Each model operation casts obj without a null check and returns the Tekla call's bool
		/// result.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.EdgeChamfer)obj).Select();
		}
	}
}
