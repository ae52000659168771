using System;

namespace QuavoRio.V2022.Model
{
	using Api.Model;
	using Tekla = global::Tekla;

	/// <summary>
	/// Welding
	/// </summary>
	[Serializable]
	public class TWeld : TBaseWeld, IWeld
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of Weld
		/// </summary>
		public TWeld()
			: base()
		{
			this.obj = new Tekla.Structures.Model.Weld();
		}
		/// <summary>
		/// Creates a new instance of Weld
		/// </summary>
		/// <param name="obj">Weld</param>
		public TWeld(object obj)
			: base(obj)
		{
		}
		#endregion Constructors
		/// <summary>
		/// Position type of the weld
		/// </summary>
		public virtual Api.Model.TWeld.WeldPositionEnum Position
        {
            get
            {
                // Enum values are mapped by name; WELD_POSITION_PLUS_X is returned when no weld is
                // wrapped.
                return (obj != null) ? (Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(Api.Model.TWeld.WeldPositionEnum), ((Tekla.Structures.Model.Weld)obj).Position)) : Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.Weld)obj).Position = (Tekla.Structures.Model.Weld.WeldPositionEnum)Enum.Parse(typeof(Tekla.Structures.Model.Weld.WeldPositionEnum), Enum.GetName(typeof(Tekla.Structures.Model.Weld.WeldPositionEnum), value));
            }
        }

        public override bool Delete()
		{
			return ((Tekla.Structures.Model.Weld)this.obj).Delete();
		}

		/// <summary>
		/// LogicalWeld must already wrap a model logical weld; the model fills the unwrapped local.
		/// </summary>
		public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
		{
			Tekla.Structures.Model.LogicalWeld x = (Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
			// x is passed by reference; the object the model leaves there is wrapped back into
			// the caller's ref.
			bool result = ((Tekla.Structures.Model.Weld)this.obj).GetLogicalWeld(ref x);
			LogicalWeld = x == null ? null : new TLogicalWeld((object)x);
			return result;
		}

		public override bool Insert()
		{
			Tekla.Structures.Model.Weld x = (Tekla.Structures.Model.Weld)this.obj;
			return x.Insert();
		}

		public override bool Modify()
		{
			Tekla.Structures.Model.Weld x = (Tekla.Structures.Model.Weld)this.obj;
			return x.Modify();
		}

		public override bool Select()
		{
			Tekla.Structures.Model.Weld x = (Tekla.Structures.Model.Weld)this.obj;
			return x.Select();
		}

	}
}
