using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions;
using ValvoNia.Services.Cad.Plate;
using Xunit;

namespace ValvoNia.Services.Cad.Tests
{
    public class BenchWithMagnetsTests
    {
        [Fact]
        public void TranslationMovesThePlateLowerLeftCornerOntoTheOffset()
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            var outline = new Path3D(new ICurve3D[]
            {
                new Segment3D(new Point3D(20, 10, 0), new Point3D(120, 10, 0)),
                new Segment3D(new Point3D(120, 10, 0), new Point3D(120, 60, 0)),
                new Segment3D(new Point3D(120, 60, 0), new Point3D(20, 60, 0)),
                new Segment3D(new Point3D(20, 60, 0), new Point3D(20, 10, 0)),
            });
            part.AddTooling(new PartContour(PartContourType.Outline, PartPlane.FrontWeb, outline), -1);

            Vector3D translation = part.GetTranslationVector(new Point3D(100, 50, 0));

            Assert.Equal(80, translation.X, 6);
            Assert.Equal(40, translation.Y, 6);
        }

        private static Path3D Polygon(params double[] xy)
        {
            var curves = new List<ICurve3D>();
            for (int i = 0; i < xy.Length; i += 2)
            {
                int j = (i + 2) % xy.Length;
                curves.Add(new Segment3D(new Point3D(xy[i], xy[i + 1], 0), new Point3D(xy[j], xy[j + 1], 0)));
            }
            return new Path3D(curves.ToArray());
        }

        private static Part LinearPlate(Path3D outline)
        {
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var profile = new Plate_Profile(10);
            var item = new PartProfileItem { Length = 300, ProfileType = ValvoNia.Cad.Cam3D.ProfileType.Linear };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            part.AddTooling(new PartContour(PartContourType.Outline, PartPlane.FrontWeb, outline), -1);
            return part;
        }

        private static BenchWithMagnetsConfiguration Bench()
        {
            // The rails start at X 975, right of the plates below.
            return new BenchWithMagnetsConfiguration
            {
                FirstRail = 1000, NumberOfSection = 2, RailWidth = 50, RailHeight = 1000, RailsDistance = 200,
                SectionDistance = 500, MagnetOffset = 10, MagnetHeight = 80, MagnetWidth = 40,
            };
        }

        [Fact]
        public void MagnetsAreComputedForAnLShapedPlateMovedOntoAnOffset()
        {
            // Six corners, so no four-corner origin exists for the plate.
            var part = LinearPlate(Polygon(0, 0, 300, 0, 300, 100, 150, 100, 150, 200, 0, 200));

            Assert.NotNull(part.ComputeMagnetsPositions(Bench(), new Point3D(100, 50, 0)));
        }

        [Fact]
        public void AnLShapedPlateGetsNoOriginFromStopPositions()
        {
            var part = LinearPlate(Polygon(0, 0, 300, 0, 300, 100, 150, 100, 150, 200, 0, 200));

            Assert.Null(part.ComputeOriginFromStopPositions(Bench(), BenchWorkArea.Middle, new List<double> { 0, 500 }));
        }

        [Fact]
        public void PlateFittedToItsProbedOutlineTurnsNoFurtherThanTheMaximumRotation()
        {
            // A 100 square fits inside a 105.1 square turned by 6 degrees only when turned by a few
            // degrees either side of 6; that free range is cut at the 5 degree maximum.
            var part = LinearPlate(Polygon(-50, -50, 50, -50, 50, 50, -50, 50));
            var probed = Polygon(-52.55, -52.55, 52.55, -52.55, 52.55, 52.55, -52.55, 52.55);
            probed.Rotate(new Rotation3D(Vector3D.AxisZ, 6 * Math.PI / 180, new Point3D(0, 0, 0)));

            var (success, _) = part.DoPlateContourNesting(probed, 5, 0);

            Assert.True(success);
            var edge = part.GetToolings().Contours[0].Path3D.Curves[0];
            double degrees = Math.Atan2(edge.EndPoint.Y - edge.StartPoint.Y, edge.EndPoint.X - edge.StartPoint.X) * 180 / Math.PI;
            Assert.InRange(degrees, 3, 5);
        }
    }
}
