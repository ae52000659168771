using Jalvavel.Cad.Cam3D.Exceptions;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Lib.Helpers;

namespace Jalvavel.Cad.Cam3D.BaseData.CadProfiles
{
    public partial class BaseTube
    {
        public BaseTube(string name) : base(name)
        {
        }

        /// <summary>
        /// A tube is valid when height, width and wall thickness are set and the wall leaves a
        /// hollow inside.
        /// </summary>
        public override bool HasValidDimensions()
        {
            return Height > 0 && Width > 0 && Thickness > 0
                && Thickness < Width / 2.0 && Thickness < Height / 2.0;
        }

        public override double? GetTopFlangeThickness(bool includeRadius = false)
        {
            double? topFlangeThickness = TryGetDim(Defines.CAD_TOP_FLANGE_THICKNESS_STR);
            if (!includeRadius) return topFlangeThickness;
            if (!topFlangeThickness.HasValue) return topFlangeThickness;
            double? topFlangeRad = TryGetDim(Defines.CAD_TOP_FLANGE_RADIUS_STR);
            if (topFlangeRad == null) return topFlangeThickness;
            return topFlangeThickness.GetValueOrDefault() + topFlangeRad.GetValueOrDefault();
        }

        /// <summary>
        /// The square-cornered outline: the outer rectangle and, inset by the wall thickness, the
        /// inner one, both in the ZY plane (X is 0), centred on the origin, Y along the height and
        /// Z along the width.
        /// </summary>
        public override List<Path> GetContours(bool useRealProfile, double precision = 1e-6)
        {
            if (!HasValidDimensions())
                throw new InvalidProfileDimensionException();

            double yd = MathHelper.Round(Height / 2.0, precision);
            double zd = MathHelper.Round(Width / 2.0, precision);
            double ts = MathHelper.Round(Thickness, precision);

            return new List<Path> { Rectangle(yd, zd), Rectangle(yd - ts, zd - ts) };

            static Path Rectangle(double y, double z) => new Path(new List<ITrimmedCurve>
            {
                new Segment(0, -y, -z, 0, y, -z),
                new Segment(0, y, -z, 0, y, z),
                new Segment(0, y, z, 0, -y, z),
                new Segment(0, -y, z, 0, -y, -z)
            });
        }
    }
}
