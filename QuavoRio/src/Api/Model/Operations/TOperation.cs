using System;

namespace QuavoRio.Api.Model.Operations
{
	/// <summary>
	///	Defines a helper class for performing special operations on a model.
	/// This class does not inherit any other model-operation class.
	/// pakkaa Tekla.Structures.Model.Operations.Operation
	/// </summary>
	[Serializable]
	public partial class TOperation : IOperation
	{
		/// <summary>
		/// Default implementation of IOperation
		/// </summary>
		public TOperation()
		{
			// This sets the field to null explicitly, which repeats its default value; Obj is null
			// until the object constructor is used.
			this.obj = null;
		}

		public TOperation(object obj)
		{
			this.obj = obj;
		}

		/// <summary>
		/// Because operations go through the wrapped object, this type holds nothing apart from the
		/// reference.
		/// </summary>
		protected object obj;

		/// <summary>
		/// Gets the wrapped object
		/// </summary>
		public object Obj
		{
			get { return this.obj; }
		}
	}
}
