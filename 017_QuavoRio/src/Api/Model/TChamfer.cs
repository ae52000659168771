using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace  QuavoRio.Api.Model
{
	/// <summary>
	/// Abstract chamfer wrapper. Each platform-version assembly supplies the body that reads and
	/// writes the underlying chamfer.
	/// </summary>
	[System.SerializableAttribute]
	public abstract class TChamfer : TBaseClass, IChamfer
	{
		public TChamfer() 
		{
		}

		public TChamfer( object obj ):base(obj)
		{
		}
		/// <summary>
		/// Several members share a number: CHAMFER_D_135, CHAMFER_RP and CHAMFER_RR are all 18, so
		/// they compare equal and cannot be told apart by value.
		/// </summary>
		public	enum ChamferTypeEnum 
		{
			CHAMFER_NONE = 0,  
			CHAMFER_D = 15, 
			CHAMFER_DD = 16, 
			CHAMFER_D_45 = 17, 
			CHAMFER_D_135 = 18, 
			CHAMFER_ARR = 13,
			CHAMFER_RP = 18, 
			CHAMFER_ARC_ROUNDING = 27,
			CHAMFER_CIRCULAR = 31,
			CHAMFER_RAD = 32,
			CHAMFER_RDD = 33,
			CHAMFER_RDR = 34,
			CHAMFER_RR = 18,
			CHAMFER_RRN = 35
		}

		public abstract double DZ1
		{
			get;
			set;
		}

		public abstract double DZ2
		{
			get;
			set;
		}


		/// <summary>Value of the property is ChamferTypeEnum.</summary>
		public abstract ChamferTypeEnum Type {get; set;}

		public abstract double X
		{
			get;
			set;
		}

		public abstract double Y
		{
			get;
			set;
		}

	}
}
