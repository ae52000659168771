using System;

namespace QuavoRio.V2021.Model
{
	/// <summary>
	/// DeformingData class defines the deforming properties for Part. Deforming
	///             data will work only when the global Deformingparameters.Deform parameter is set
	///             to automatic ("on") and Part.Deforming.Deforming is set to true
	/// </summary>
	[Serializable]
	public class TDeformingData : Api.Model.TDeformingData
	{
		public TDeformingData() { obj = new global::Tekla.Structures.Model.DeformingData(); }
		public TDeformingData(object obj) : base(obj) { }

		/// <summary>
		/// Cambering angle
		/// </summary>
		public override double Angle
		{
			get
			{
				// Every value reads 0.0 and every write is ignored when no DeformingData is
				// wrapped, so a zero may mean "absent" rather than "no deformation".
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.DeformingData)obj).Angle);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle = value;
			}
		}
		/// <summary>
		/// Cambering angle around Z-axis
		/// </summary>
		public override double Angle2
		{
			get
			{
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.DeformingData)obj).Angle2);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value;
			}
		}
		public override double Cambering
		{
			get
			{
				// Cambering and Shortening pass the values through unchanged, with no unit
				// conversion or range check.
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.DeformingData)obj).Cambering);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value;
			}
		}
		public override double Shortening
		{
			get
			{
				return ((obj == null) ? 0.0 : ((global::Tekla.Structures.Model.DeformingData)obj).Shortening);
			}
			set
			{
				if (obj != null) ((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value;
			}
		}
	}
}
