using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
	/// <summary>
	/// V2020 Specific representation of a Weld object
	/// </summary>
	[Serializable]
	public class TWeld : TBaseWeld, IWeld
	{



		public virtual QuavoRio.Api.Model.TWeld.WeldPositionEnum Position
	{
		get
		{
			if (obj != null)
			{
				// The two enums are matched by member name, not by number, so they must keep
				// identical names; a value with no matching name makes GetName return null and
				// Enum.Parse throw.
				return (QuavoRio.Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(QuavoRio.Api.Model.TWeld.WeldPositionEnum), ((global::Tekla.Structures.Model.Weld)obj).Position));
			}
			// Fallback used when no weld is wrapped.
			return QuavoRio.Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
		}
		set
		{
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.Weld)obj).Position = (global::Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(global::Tekla.Structures.Model.Weld.WeldPositionEnum), value));
        }
		}
	}

		/// <summary>
		/// Gets an instance of a V2020 Specific Weld Object
		/// </summary>
		public TWeld()
		{
			this.obj = new global::Tekla.Structures.Model.Weld();
		}

		/// <summary>
		/// Gets an instance of a V2020 Specific Weld Object from an object
		/// </summary>
		/// <param name="obj"></param>
		public TWeld(object obj)
			: base(obj)
		{
		}


		/// <summary>
		/// Deletes a TWeld
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Delete();
		}

		public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
		{
			// LogicalWeld must already wrap a Tekla LogicalWeld; the ref result updates the local
			// lw, which is then wrapped back into the caller's ref.
			global::Tekla.Structures.Model.LogicalWeld lw = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
			bool result = ((global::Tekla.Structures.Model.Weld)obj).GetLogicalWeld(ref lw);
			LogicalWeld = lw == null ? null : new TLogicalWeld((object)lw);
			return result;
		}

		/// <summary>
		/// Inserts a TWeld
		/// </summary>
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.Weld)obj).Insert();
		}

		/// <summary>
		/// Modifies a TWeld
		/// </summary>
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
