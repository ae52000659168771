using System;

namespace QuavoRio.Api.Forming
{
	/// <summary>
	/// State of Forming
	/// pakkaa Tekla.Structures.Model.Operations.FormingStates
	/// </summary>
	[Serializable]
	public class TFormingStates : IFormingStates
	{
		/// <summary>
		/// NOT_SPECIFIED is 0, so a fresh instance reports NOT_SPECIFIED for all three states.
		/// </summary>
		public enum DeformingType
		{
			/// <summary>
			///  This type is invalid for this parameter.
			/// </summary>
			NOT_SPECIFIED = 0,

			/// <summary>
			/// The definition is same as above.
			/// </summary>
			DEFORMED = 1,

			/// <summary>
			/// The definition is same as above.
			/// </summary>
			UNDEFORMED = 2
		}

		/// <summary>
		/// The values run in parallel with DeformingType and WrappingType, with 0 unset, 1 applied
		/// and 2 reversed. They are separate types, though, so converting between them needs an
		/// explicit cast.
		/// </summary>
		public enum FoldingType
		{
			/// <summary>
			/// The definition is same as above.
			/// </summary>
			NOT_SPECIFIED = 0,

			/// <summary>
			/// The definition is same as above.
			/// </summary>
			FOLDED = 1,

			/// <summary>
			/// The value is 2, matching UNDEFORMED and UNWRAPPED in the sibling enums.
			/// </summary>
			UNFOLDED = 2
		}

		/// <summary>
		///The definition is same as above.
		/// </summary>
		public enum WrappingType
		{
			/// <summary>
			/// The definition is same as above.
			/// </summary>
			NOT_SPECIFIED = 0,

			/// <summary>
			/// The definition is same as above.
			/// </summary>
			WRAPPED = 1,

			/// <summary>
			/// The definition is same as above.
			/// </summary>
			UNWRAPPED = 2
		}

		protected object obj;
		/// <summary>
		/// The three states are independent, and no combination of them is rejected.
		/// </summary>
		private DeformingType m_Deforming;
		private FoldingType m_Folding;
		private WrappingType m_Wrapping;

		/// <summary>
		/// Defailt implementation of IFormingStates
		/// </summary>
		public TFormingStates()
		{
			this.obj = null;
		}

		public TFormingStates(object obj)
		{
			// States are not read from the wrapped object and stay NOT_SPECIFIED.
			this.obj = obj;
		}

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}

		/// <summary>
		/// Gets and sets the deforming state
		///
		/// Specified deforming state.
		/// </summary>
		public virtual DeformingType Deforming
		{
			get { return this.m_Deforming; }
			// Out-of-range integers cast to the enum are stored without a check.
			set { this.m_Deforming = value; }
		}

		/// <summary>
		/// Gets and sets the folding state
		///
		/// Specified folding state.
		/// </summary>
		public virtual FoldingType Folding
		{
			get { return this.m_Folding; }
			set { this.m_Folding = value; }
		}

		/// <summary>
		/// Gets and sets the wrapping state
		/// </summary>
		public virtual WrappingType Wrapping
		{
			get { return this.m_Wrapping; }
			set { this.m_Wrapping = value; }
		}
	}
}
