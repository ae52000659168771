/*
 * Adapts a Tekla Grid, kept in the inherited obj, to the API grid interfaces. The coordinate and
 * label strings, the six extension distances, IsMagnetic and Name are read from and written to the
 * Grid. While obj is null these return an empty string, 0 or false, and writes are dropped.
 * IsMagnetic and Name go through the Grid's GridBase type. The parameterless constructor starts
 * from a new Grid, the object constructor hands an existing object to TModelObject, and Insert,
 * Modify, Select and Delete forward to the Grid and return its result.
 */
using System;
using QuavoRio.Api.Model;
using global::Tekla.Structures.Model;

namespace QuavoRio.V2023.Model
{
	[Serializable]
	public class TGrid : TModelObject, QuavoRio.Api.Model.IGrid, QuavoRio.Api.Model.IModelObject, QuavoRio.Api.Model.IObject, QuavoRio.Api.ITekla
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

		public virtual string CoordinateX
		{
			get
			{
				if (obj != null)
				{
					// The coordinate string is returned as stored, with no parsing or checking on
					// this side, and the setter passes its string to the Grid unchanged.
					return ((global::Tekla.Structures.Model.Grid)obj).CoordinateX;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).CoordinateX = value;
				}
			}
		}

		public virtual string CoordinateY
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).CoordinateY;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).CoordinateY = value;
				}
			}
		}

		public virtual string CoordinateZ
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).CoordinateZ;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).CoordinateZ = value;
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

		public virtual double ExtensionLeftX
		{
			get
			{
				if (obj != null)
				{
					// Left and right extensions are kept per axis, six doubles in all, and each is
					// passed through unchanged.
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX = value;
				}
			}
		}

		public virtual double ExtensionLeftY
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY = value;
				}
			}
		}

		public virtual double ExtensionLeftZ
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ = value;
				}
			}
		}

		public virtual double ExtensionRightX
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX = value;
				}
			}
		}

		public virtual double ExtensionRightY
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY = value;
				}
			}
		}

		public virtual double ExtensionRightZ
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ = value;
				}
			}
		}

		public virtual bool IsMagnetic
		{
			get
			{
				if (obj != null)
				{
					// The double cast views the Grid as GridBase and uses IsMagnetic as declared
					// there.
					return ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)obj)).IsMagnetic;
				}
				return false;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)obj)).IsMagnetic = value;
				}
			}
		}

		public virtual string LabelX
		{
			get
			{
				if (obj != null)
				{
					// Labels, like coordinates, are plain strings passed through without checks.
					return ((global::Tekla.Structures.Model.Grid)obj).LabelX;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).LabelX = value;
				}
			}
		}

		public virtual string LabelY
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).LabelY;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).LabelY = value;
				}
			}
		}

		public virtual string LabelZ
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.Grid)obj).LabelZ;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Grid)obj).LabelZ = value;
				}
			}
		}

		public virtual string Name
		{
			get
			{
				if (obj != null)
				{
					// Name is also read and written through the GridBase view of the Grid.
					return ((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)obj)).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.GridBase)((global::Tekla.Structures.Model.Grid)obj)).Name = value;
				}
			}
		}

		public TGrid()
		{
			// The property setters and the model operations work on this fresh Grid.
			obj = new global::Tekla.Structures.Model.Grid();
		}

		public TGrid(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Delete, Insert, Modify and Select cast obj without a null check, so they need a wrapped
		/// Grid, and they return the Tekla call's bool.
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Grid)obj).Delete();
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Grid)obj).Insert();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Grid)obj).Modify();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Grid)obj).Select();
		}
	}
}
