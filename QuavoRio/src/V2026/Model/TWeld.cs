using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
	/// <summary>
	/// Class representing a weld between two parts, contour plate or assembly. 
	/// </summary>
	[Serializable]
	public class TWeld : TBaseWeld, QuavoRio.Api.Model.IWeld
	{
		/// <summary>
		/// Weld position.
		/// </summary>
		public virtual QuavoRio.Api.Model.TWeld.WeldPositionEnum Position
		{
			get
			{
				if (obj != null)
				{
					// The enum is converted by name, not by number, so both enums must keep
					// matching member names; a name that is missing from either one makes
					// Enum.Parse throw.
					return (QuavoRio.Api.Model.TWeld.WeldPositionEnum)Enum.Parse(
						typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum),
						Enum.GetName(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum),
						((global::Tekla.Structures.Model.Weld)obj).Position));
				}
				// WELD_POSITION_PLUS_X is only a fallback for when no weld is wrapped; it does not
				// read an actual weld position.
				return QuavoRio.Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.Weld)obj).Position =
						(global::Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(
						typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum),
						Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum),
						value));
				}
			}
		}
		/// <summary>
		/// Constructs a new and empty weld.
		/// </summary>
		public TWeld()
		{
			obj = new global::Tekla.Structures.Model.Weld();
		}
		public TWeld(object obj)
			: base(obj)
		{
		}
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Delete();
		}
		/// <summary>
		/// LogicalWeld must wrap a Tekla LogicalWeld; the API may replace lw, and that result is
		/// wrapped back into the caller's ILogicalWeld.
		/// </summary>
		public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
		{
			global::Tekla.Structures.Model.LogicalWeld lw =
				(global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
			bool result = ((global::Tekla.Structures.Model.Weld)obj).GetLogicalWeld(ref lw);
			LogicalWeld = lw == null ? null : new TLogicalWeld((object)lw);
			return result;
		}
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Insert();
		}
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Modify();
		}
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Select();
		}
	}
}
