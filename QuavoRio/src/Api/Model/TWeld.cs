using System;

namespace QuavoRio.Api.Model
{
	/// <summary>
	/// Defines the weld object.
	/// A Weld cannot be selected, or modified or deleted by the user in Tekla Structures.
	/// It maintains symbolic links between two parts.
	/// pakkaa Tekla.Structures.Model.Weld
	/// </summary>
	/// <remarks>
	/// A weld is created automatically when a user creates a connection.
	/// A weld has a home position, and it is located underneath the main part (main object).
	///
	///
	/// You can change the information of the TSM.Weld object with the following TSM.Weld methods.
	/// SetMainObject(ModelObject)
	/// SetSecondaryObject(ModelObject)
	/// It is important to understand the following cases, when calling the GetMainObject()
	/// and GetSecondaryObject() methods of the TSM.Weld object.
	///
	/// If the connection was created between at least one profile based structural object such as a
	/// Tekla.Structures.Model.ContourPlate, Tekla.Structures.Model.Part, PolyBeam or SpiralBeam, the main part is always decided
	/// </remarks>
	[Serializable]
	public partial class TWeld : TBaseWeld, IWeld, IBaseWeld, IModelObject, IObject, ITekla
	{
		/// <summary>
		/// Specifies on which side of the Part the weld is positioned. Applied in case of Part to Part weld.
		/// </summary>
		public enum WeldPositionEnum
		{
			/// <summary>
			/// Part's local coordinate system's positive X side.
			/// </summary>
			WELD_POSITION_PLUS_X = 1,

			/// <summary>
			/// Part's local coordinate system's negative X side.
			/// </summary>
			WELD_POSITION_MINUS_X  = 2,

			/// <summary>
			/// Part's local coordinate system's positive Y side.
			/// </summary>
			WELD_POSITION_PLUS_Y = 3,

			/// <summary>
			/// Part's local coordinate system's negative Y side.
			/// </summary>
			WELD_POSITION_MINUS_Y = 4,

			/// <summary>
			/// Part's local coordinate system's positive Z side.
			/// </summary>
			WELD_POSITION_PLUS_Z = 5,

			/// <summary>
			/// Part's local coordinate system's negative Z side.
			/// </summary>
			WELD_POSITION_MINUS_Z = 6,
		}

		/// <summary>
		/// The default is 0, which is not one of the named WeldPositionEnum values because they run
		/// from 1 to 6. Check the value before mapping it.
		/// </summary>
		private WeldPositionEnum m_Position;

		/// <summary>
		/// Gets or sets the weld position.
		/// </summary>
		public virtual WeldPositionEnum Position
		{
			// Any integer cast to the enum is accepted, and no range check is made against 1 to 6.
			get { return this.m_Position; }
			set { this.m_Position = value; }
		}

		/// <summary>
		/// Initializes a newly created TWeld object.
		/// </summary>
		public TWeld()
		{
		}

		/// <summary>
		/// The wrapped object is passed on to TBaseWeld. Position is not read from it and stays at
		/// 0.
		/// </summary>
		public TWeld(object obj)
			: base(obj)
		{
		}
	}
}
