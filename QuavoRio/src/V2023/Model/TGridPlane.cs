/*
 * Adapts a Tekla GridPlane, kept in the inherited obj, to the API grid-plane interfaces.
 * Visibility, the four extensions, IsMagnetic and Label pass straight through. Plane is wrapped in
 * TPlane, and Father reads and writes the plane's Parent through GridSurface, wrapping it in
 * TGrid. Getters return false, 0, an empty string or null while obj is null, and setters then do
 * nothing; Insert, Modify, Select and Delete forward to the GridPlane.
 */
using System;
using QuavoRio.Api.Model;
using global::Tekla.Structures.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable]
	public class TGridPlane : TModelObject, QuavoRio.Api.Model.IGridPlane, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
	{
		public virtual int Color
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public virtual bool DrawingVisibility
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).DrawingVisibility;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).DrawingVisibility = value;
				}
			}
		}

		public virtual double ExtensionAbove
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove = value;
				}
			}
		}

		public virtual double ExtensionBelow
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow = value;
				}
			}
		}

		public virtual double ExtensionForMagneticArea
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// ExtensionLeft and ExtensionRight, like Above and Below, are plain doubles passed through
		/// unchanged.
		/// </summary>
		public virtual double ExtensionLeft
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft = value;
				}
			}
		}

		public virtual double ExtensionRight
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight = value;
				}
			}
		}

		public virtual QuavoRio.Api.Model.IGrid Father
		{
			get
			{
				if (obj!=null)
				{
					// Each read wraps the Parent in a new TGrid, reaching Parent through the
					// GridSurface view of the GridPlane.
					return new TGrid(((global::Tekla.Structures.Model.GridSurface)((global::Tekla.Structures.Model.GridPlane)obj)).Parent);
				}
				return null;
			}
			set
			{
				// value.Obj is cast to Grid and then to GridBase, so any other object throws
				// InvalidCastException, and a null value throws NullReferenceException.
				if (obj!=null)
				{
					((global::Tekla.Structures.Model.GridSurface)((global::Tekla.Structures.Model.GridPlane)obj)).Parent=(global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)value.Obj);
				}
			}
		}

		public virtual bool IsMagnetic
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).IsMagnetic;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).IsMagnetic = value;
				}
			}
		}

		public virtual string Label
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.GridPlane)obj).Label;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).Label = value;
				}
			}
		}

		public virtual IPlane Plane
		{
			get
			{
				if (obj != null)
				{
					return new TPlane(((global::Tekla.Structures.Model.GridPlane)obj).Plane);
				}
				return null;
			}
			set
			{
				// value.Obj must be a Tekla Plane, or the cast throws InvalidCastException.
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
				}
			}
		}

		public TGridPlane()
		{
			obj = new global::Tekla.Structures.Model.GridPlane();
		}

		/// <summary>
		/// Plane.Obj must be a Tekla Plane; the Label string is passed to the GridPlane constructor
		/// as given.
		/// </summary>
		public TGridPlane(IPlane Plane, string Label)
		{
			obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
		}

		public TGridPlane(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// These operations cast obj without a null check and return the bool from the GridPlane
		/// call.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.GridPlane)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.GridPlane)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.GridPlane)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.GridPlane)obj).Select();
		}
	}
}
