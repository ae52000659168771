/*
 * Presents a Tekla ClashCheckData as read-only QuavoRio properties: the two objects, the overlap
 * and the clash type. Object1 and Object2 share WrapModelObject, which turns the Tekla object into
 * a type-specific wrapper, so both sides accept the same set of types. A null obj gives null, 0.0
 * or CLASH_TYPE_INVALID.
 */
using System;
using System.Xml.Serialization;

namespace QuavoRio.V2025.Model
{
	public class TClashCheckData : QuavoRio.Api.Model.TClashCheckData
	{
		[field: XmlIgnore]
		public override global::QuavoRio.Api.Model.IModelObject Object1
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				global::Tekla.Structures.Model.ModelObject modelObject =
					((global::Tekla.Structures.Model.ClashCheckData)obj).Object1;
				return WrapModelObject(modelObject);
			}
		}

		/// <summary>
		/// Picks the wrapper by testing the object's runtime type with as: a Beam becomes a TBeam
		/// and a ContourPlate becomes a TContourPlate. Every other type throws
		/// NotSupportedException naming the type, so supporting another part kind means adding a
		/// branch here.
		/// </summary>
		private global::QuavoRio.Api.Model.IModelObject WrapModelObject(global::Tekla.Structures.Model.ModelObject modelObject)
		{
			global::Tekla.Structures.Model.Beam beam = modelObject as global::Tekla.Structures.Model.Beam;
			if (beam != null)
			{
				return new global::QuavoRio.V2025.Model.TBeam(beam);
			}
			global::Tekla.Structures.Model.ContourPlate contourPlate = modelObject as global::Tekla.Structures.Model.ContourPlate;
			if (contourPlate != null)
			{
				return new global::QuavoRio.V2025.Model.TContourPlate(contourPlate);
			}
			throw new NotSupportedException($"Model object type '{modelObject.GetType()}' not supported");
		}

		[field: XmlIgnore]
		public override global::QuavoRio.Api.Model.IModelObject Object2
		{
			get
			{
				if (obj == null)
				{
					return null;
				}
				global::Tekla.Structures.Model.ModelObject modelObject =
					((global::Tekla.Structures.Model.ClashCheckData)obj).Object2;
				return WrapModelObject(modelObject);
			}
		}

		[field: XmlIgnore]
		public override double Overlap
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Model.ClashCheckData)obj).Overlap;
			}
		}

		[field: XmlIgnore]
		public override global::QuavoRio.Api.Model.TClashCheckData.ClashTypeEnum Type
		{
			get
			{
				if (obj == null)
				{
					return global::QuavoRio.Api.Model.TClashCheckData.ClashTypeEnum.CLASH_TYPE_INVALID;
				}
				// The clash type is mapped by underlying number from the Tekla enum to the
				// QuavoRio one. A number the QuavoRio enum lacks makes Parse throw.
				return (QuavoRio.Api.Model.TClashCheckData.ClashTypeEnum)Enum.Parse(
					typeof(QuavoRio.Api.Model.TClashCheckData.ClashTypeEnum),
					Enum.GetName(typeof(QuavoRio.Api.Model.TClashCheckData.ClashTypeEnum), ((global::Tekla.Structures.Model.ClashCheckData)obj).Type));
			}
		}

		/// <summary>
		/// This constructor stores an empty clash data object.
		/// </summary>
		public TClashCheckData() : base(null) { obj = new global::Tekla.Structures.Model.ClashCheckData(); }
		public TClashCheckData(object obj) : base(obj) { }
	}
}
