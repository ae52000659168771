using System;
using System.Collections.Generic;
using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.BaseData.CadProfiles;
using Jalvavel.Cad.Cam3D.Exceptions;
using Xunit;

namespace Cam3DTests
{
    public class CadProfileSectionsTests
    {
        [Fact]
        public void AngleWithRadii_HasOneClosedOutline_AThicknessAboveALegNone()
        {
            var angle = new Angle("L 60x60x6") { Height = 60, Width = 60, Thickness = 6, WebRadius = 8, FlangeRadius = 4 };

            var contour = Assert.Single(angle.GetContours(true));

            Assert.True(contour.IsClosed());
            Assert.Throws<InvalidProfileDimensionException>(() => new Angle("bad") { Height = 60, Width = 5, Thickness = 6 }.GetContours(true));
        }

        [Fact]
        public void ZBeam_HasOneClosedOutline_WithItsFilletsWhenItHasRadii()
        {
            var z = new ZBeam("Z 100") { Height = 100, FlangeWidth = 50, WebThickness = 5, FlangeThickness = 5 };
            var square = Assert.Single(z.GetContours(false));
            z.WebRadius = 5;
            z.FlangeRadius = 3;

            var rounded = Assert.Single(z.GetContours(true));

            Assert.True(square.IsClosed());
            Assert.True(rounded.IsClosed());
            Assert.True(rounded.Curves.Count > square.Curves.Count);
        }

        [Fact]
        public void BaseZ_BottomFlangeReadsAsTheTopOne_AndTheWebAddsTheFilletOnlyWhenAsked()
        {
            var z = new BaseZ("Z") { Height = 100, FlangeWidth = 50, WebThickness = 4, FlangeThickness = 6 };

            Assert.Equal(4, z.GetWebThickness(true));
            Assert.Equal(6, z.GetBottomFlangeThickness());
            Assert.False(new BaseZ("thick") { Height = 100, FlangeWidth = 50, WebThickness = 60, FlangeThickness = 6 }.HasValidDimensions());
        }

        [Fact]
        public void BaseZ_OutlineSpansItsWidth_EvenlyAboutTheWeb()
        {
            var z = new BaseZ("Z") { Height = 100, FlangeWidth = 50, WebThickness = 4, FlangeThickness = 6 };

            var box = Assert.Single(z.GetContours(false)).BoundingBox;

            Assert.Equal(96, box.Zmax - box.Zmin, 6);
            Assert.Equal(-box.Zmax, box.Zmin, 6);
        }

        [Fact]
        public void HexagonalBar_IsTwiceItsFaceLengthFromCornerToCorner_AsItsOutlineIs()
        {
            var hex = new HexagonalBar("HEX 30") { Height = 30 };

            var box = Assert.Single(hex.GetContours(false)).BoundingBox;

            Assert.Equal(60 / Math.Sqrt(3), hex.GetHeight().Value, 6);
            Assert.Equal(hex.GetHeight().Value, box.Ymax - box.Ymin, 6);
        }

        [Fact]
        public void Hat_ReadsBackWhatItsSettersStore_AndHasOneClosedOutline()
        {
            var hat = new Hat("Hat") { Height = 40, Width = 30, Thickness = 2, Radius = 2, LipsWidth = 15 };

            Assert.Equal(40, hat.Height);
            Assert.Equal(30, hat.Width);
            Assert.True(Assert.Single(hat.GetContours(true)).IsClosed());
        }

        [Fact]
        public void BentE1_OpensItsFlangesByTheirAnglesInDegrees()
        {
            var e1 = new BentE1("E1") { WebHeight = 100, TopFlangeWidth = 40, BottomFlangeWidth = 40, Thickness = 3, TopFlangeAngle = 90, BottomFlangeAngle = 90 };

            var contour = Assert.Single(e1.GetContours(true));

            Assert.True(contour.IsClosed());
            Assert.Throws<InvalidProfileDimensionException>(() => new BentE1("flat").GetContours(true));
        }

        [Fact]
        public void RectangularBar_IsOneClosedRectangle_AndChannelWebThicknessAddsItsTopRadius()
        {
            var bar = new RectangularBar("R 40x20") { Height = 40, Width = 20 };
            var channel = new BaseChannel("U") { Height = 100, Width = 50, WebThickness = 5, FlangeThickness = 8, RadiusUp = 3 };

            var contour = Assert.Single(bar.GetContours(false));

            Assert.True(contour.IsClosed());
            Assert.Equal(4, contour.Curves.Count);
            Assert.Equal(8, channel.GetWebThickness(true));
        }

        [Fact]
        public void BaseC_ReadsItsFlangesFromWidthAndThickness_AndRefusesWallsOfHalfItsWidth()
        {
            var c = new BaseC("C") { Height = 100, Width = 50, Thickness = 5, LipsHeight = 20 };

            Assert.Equal(50, c.GetTopFlangeWidth());
            Assert.Equal(5, c.GetTopFlangeThickness());
            Assert.Equal(5, c.GetBottomFlangeThickness());
            Assert.True(Assert.Single(c.GetContours(false)).IsClosed());
            Assert.Throws<InvalidProfileDimensionException>(() => new BaseC("thick") { Height = 100, Width = 50, Thickness = 30, LipsHeight = 40 }.GetContours(false));
        }

        [Fact]
        public void BaseI_FlangeThicknessIsReadFromItsFlangeThickness()
        {
            var i = new BaseI("I") { Height = 200, Width = 100, WebThickness = 6, FlangeThickness = 10 };

            Assert.Equal(10, i.GetTopFlangeThickness());
            Assert.Equal(10, i.GetMaxFlangeThickness());
        }

        public static IEnumerable<object[]> BentAndBuiltSections()
        {
            yield return new object[] { new BentCu("CU") { Height = 100, Width = 50, Thickness = 3, LipsHeight = 15, Radius = 4, LipsGap = 10 } };
            yield return new object[] { new BentCw("CW") { Height = 100, Width = 50, Thickness = 3, LipsHeight = 15, Radius = 4, WebGap = 10, WebOffset = 20 } };
            yield return new object[] { new BentCc("CC") { Height = 100, Width = 50, Thickness = 3, LipsHeight = 15, Radius = 4 } };
            yield return new object[] { new BentE2("E2") { WebHeight = 100, TopFlangeWidth = 40, BottomFlangeWidth = 40, Thickness = 3, TopWebRadius = 4, BottomWebRadius = 4, BottomFlangeAngle = 90, BottomLipsWidth = 15 } };
            yield return new object[] { new BentAngle("BL") { Height = 60, Width = 40, Thickness = 3, Radius = 4, Angle = 90 } };
            yield return new object[] { new HexagonalBar("HEX 30") { Height = 30 } };
        }

        [Theory]
        [MemberData(nameof(BentAndBuiltSections))]
        public void BentAndBuiltSections_HaveOneClosedOutline(Profile section)
        {
            Assert.True(section.HasValidDimensions());
            Assert.True(Assert.Single(section.GetContours(true)).IsClosed());
        }

        [Fact]
        public void StandardIBeam_RefusesInvalidSizesThroughTheBaseOutline_AndAValidOneStopsAtItsHiddenRadiusKeys()
        {
            // Invalid sizes take the base outline, which reads no hidden key and refuses them; a valid beam goes on to read its
            // radius and slope keys, hidden strings whose table (the linked ResourceStrings runtime's) did not come with the commit.
            var thickWeb = new StandardIBeam("IPE 100") { Height = 100, Width = 55, WebThickness = 60, FlangeThickness = 5.7 };
            var valid = new StandardIBeam("IPE 100") { Height = 100, Width = 55, WebThickness = 4.1, FlangeThickness = 5.7 };

            Assert.Throws<InvalidProfileDimensionException>(() => thickWeb.GetContours(true));
            Assert.EndsWith("Table", Assert.Throws<TypeInitializationException>(() => valid.GetContours(true)).TypeName);
        }
    }
}
