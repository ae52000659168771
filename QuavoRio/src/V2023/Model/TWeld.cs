using System;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using QuavoRio.Api.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures;

namespace QuavoRio.V2023.Model
{
	/// <summary>
	/// Weld wrapper; Position is the only member it adds on top of TBaseWeld.
	/// </summary>
	[Serializable]
	public class TWeld : TBaseWeld, IWeld
	{
		#region Public Properties
		public virtual Api.Model.TWeld.WeldPositionEnum Position
		{
			get
			{
				// The enums are mapped by member name rather than by number. A Tekla value with no
				// matching name in the API enum makes GetName return null and Enum.Parse throw.
				if(this.obj != null)
					return (Api.Model.TWeld.WeldPositionEnum)Enum.Parse(typeof(Api.Model.TWeld.WeldPositionEnum), Enum.GetName(typeof(Api.Model.TWeld.WeldPositionEnum), ((Weld)obj).Position));
				else
					return Api.Model.TWeld.WeldPositionEnum.WELD_POSITION_PLUS_X;
			}
			set
			{
				if(this.obj != null)
					((Weld)obj).Position = (Weld.WeldPositionEnum) Enum.Parse(typeof(Weld.WeldPositionEnum), Enum.GetName(typeof(Weld.WeldPositionEnum), value));
				else
					return;
			}
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor of Weld to initialize a new instance of the Weld class.
		/// </summary>
		public TWeld () : base()
		{
			obj = (object)new Weld();
		}

		/// <summary>
		/// Initializes a new instance that wraps an existing weld object.
		/// </summary>
		/// <param name="obj"> The wrapped weld object</param>
		public TWeld (object obj) : base(obj)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The Delete method deletes the weld from the model database.
		/// </summary>
		/// <returns></returns>
		public override bool Delete ()
		{
			return ((ModelObject)(Weld)obj).Delete();
		}

		/// <summary>
		/// The GetLogicalWeld method retrieves the logical object identifier of the weld.
		/// </summary>
		public virtual bool GetLogicalWeld (ref ILogicalWeld LogicalWeld)
		{
			// LogicalWeld must already wrap a Tekla LogicalWeld; the logical weld the host leaves in
			// the local is wrapped back into the ref.
			global::Tekla.Structures.Model.LogicalWeld _LogicalWeld = (global::Tekla.Structures.Model.LogicalWeld)LogicalWeld.Obj;
			bool result = ((Weld)obj).GetLogicalWeld(ref _LogicalWeld);
			LogicalWeld = _LogicalWeld == null ? null : new TLogicalWeld((object)_LogicalWeld);
			return result;
		}

		/// <summary>
		/// The insert method populates the database with the instance object. While doing so the object
		/// “create” flag is set to True.
		/// </summary>
		/// <returns></returns>
		public override bool Insert ()
		{
			return ((ModelObject)(Weld)obj).Insert();
		}

		/// <summary>
		/// The Modify method updates the object based on its current properties. Depending on the current definition, it
		/// will overwrite the object members with the member values or issue a warning message, if the object is 'out of
		/// date'. While doing so the objects “modified” flag is set to zero. Similar to the 'Apply' button in each object
		/// property dialog.
		/// </summary>
		/// <returns></returns>
		public override bool Modify ()
		{
			return ((ModelObject)(Weld)obj).Modify();
		}

		/// <summary>
		/// The Select method updates the object and tells the graphics viewer to highlight the object. Used in
		/// conjunction with the Get Object method to select objects on screen.
		/// </summary>
		/// <returns></returns>
		public override bool Select ()
		{
			return ((ModelObject)(Weld)obj).Select();
		}
		#endregion
	}
}
