/*
 * Adapts a Tekla DeformingData to the API's TDeformingData base class, keeping it in the inherited
 * obj. Each of the four double properties casts obj to DeformingData and reads or writes the
 * member of the same name; while obj is null a read gives 0 and a write is dropped. The
 * parameterless constructor starts from a new DeformingData, and the other passes an existing
 * object to the base constructor.
 */
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2023.Model
{
	[System.Serializable]
	public class TDeformingData : QuavoRio.Api.Model.TDeformingData
	{
		public override double Angle
		{
			get
			{
				if (obj != null)
				{
					// If obj holds anything other than a DeformingData, this cast throws
					// InvalidCastException.
					return ((global::Tekla.Structures.Model.DeformingData)obj).Angle;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.DeformingData)obj).Angle = value;
				}
			}
		}

		public override double Angle2
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.DeformingData)obj).Angle2;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.DeformingData)obj).Angle2 = value;
				}
			}
		}

		public override double Cambering
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.DeformingData)obj).Cambering;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.DeformingData)obj).Cambering = value;
				}
			}
		}

		public override double Shortening
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.DeformingData)obj).Shortening;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.DeformingData)obj).Shortening = value;
				}
			}
		}

		public TDeformingData()
		{
			obj = new global::Tekla.Structures.Model.DeformingData();
		}

		public TDeformingData(object obj)
			: base(obj)
		{
		}
	}
}
