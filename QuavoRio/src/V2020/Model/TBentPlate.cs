using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2020.Model
{
		/// <summary>
	/// Class representing V2020 TBentPlate
	/// </summary>
	[Serializable]
	public class TBentPlate : TPart,IBentPlate
    {
        /// <summary>
        /// Gets the Thickness of the TBentPlate
        /// </summary>
		public double Thickness
		{
			get
			{
				if(obj!=null)
				{
					return ((global::Tekla.Structures.Model.BentPlate)obj).Thickness;
				}
				// MaxValue, not zero, marks a thickness read when no plate is wrapped.
				return double.MaxValue;
			}
		}




		/// <summary>
		/// Default constructor
		/// </summary>
		public TBentPlate()
		{
		}

		/// <summary>
		/// Gets an Instance of a TBentPlate Object from an object
		/// </summary>
		/// <param name="obj"></param>
		public TBentPlate(object obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Deletes a BentPlate
		/// </summary>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.BentPlate)obj).Delete();
		}

		/// <summary>
		/// Inserts a BentPlate
		/// </summary>
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.BentPlate)obj).Insert();
		}

		/// <summary>
		/// Modifies a BentPlate
		/// </summary>
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.BentPlate)obj).Modify();
		}

		/// <summary>
		/// Sets the PartObject as selected in 3d View
		/// </summary>
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.BentPlate)obj).Select();
		}
	}
}
