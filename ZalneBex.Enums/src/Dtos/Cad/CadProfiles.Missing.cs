// The back end's profile kinds (ZalneBex.Cad.Cam3D.BaseData.ProfileDto), written from 116's Cam3DDtoMapper, which turns
// each into its ValvoNia.Cad.Cam3D profile: only the dimensions the mapper reads.
namespace ZalneBex.Cad.Cam3D.BaseData.CadProfiles
{
	public class StandardIBeamDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }

		public double FlangeSlopeRatio { get; set; }
	}

	public class IBeamDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }
	}

	public class BentAngleDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double Angle { get; set; }

		public double Radius { get; set; }
	}

	public class AngleDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double Thickness { get; set; }

		public double WebRadius { get; set; }

		public double FlangeRadius { get; set; }
	}

	public class CChannelDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }
	}

	public class StandardChannelDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }

		public double FlangeRadius { get; set; }

		public double FlangeSlopeRatio { get; set; }
	}

	public class TBeamDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }
	}

	public class StandardTBeamDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }

		public double FlangeRadius { get; set; }

		public double FlangeSlopeRatio { get; set; }
	}

	public class ZBeamDto : ProfileDto
	{
		public double FlangeWidth { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double FlangeThickness { get; set; }

		public double WebRadius { get; set; }

		public double FlangeRadius { get; set; }
	}

	public class BentCcDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double Thickness { get; set; }

		public double LipsHeight { get; set; }

		public double Radius { get; set; }
	}

	public class RoundBarDto : ProfileDto
	{
		public double Height { get; set; }
	}

	public class PipeDto : ProfileDto
	{
		public double Diameter { get; set; }

		public double Thickness { get; set; }
	}

	public class FlatDto : ProfileDto
	{
		public double Height { get; set; }

		public double Thickness { get; set; }
	}

	public class RectangularTubeDto : ProfileDto
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public double Thickness { get; set; }

		public double Radius { get; set; }
	}

	public class WeldedIBeamDto : ProfileDto
	{
		public double BottomFlangeWidth { get; set; }

		public double TopFlangeWidth { get; set; }

		public double Height { get; set; }

		public double WebThickness { get; set; }

		public double TopFlangeThickness { get; set; }

		public double BottomFlangeThickness { get; set; }
	}

	public class PlateDto : ProfileDto
	{
		public double Thickness { get; set; }
	}
}
