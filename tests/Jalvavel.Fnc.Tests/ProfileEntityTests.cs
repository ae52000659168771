using Jalvavel.Fnc.Entity;
using Xunit;

namespace Jalvavel.Fnc.Tests
{
    public class ProfileEntityTests
    {
        [Fact]
        public void A_profile_line_is_read_by_its_tags_a_flat_of_class_s_swaps_its_sides_and_the_face_thickness_follows_the_face()
        {
            var flat = new PrfEntity();
            flat.Read("IN CPRs PNfl100x10 SB10 SA100 TA0");

            Assert.Equal(1, flat.Unite);
            Assert.Equal("S", flat.CP);
            Assert.Equal("FL100X10", flat.P);
            Assert.Equal(10d, flat.SA);
            Assert.Equal(100d, flat.SB);

            var beam = new PrfEntity();
            beam.Read("MM CPRI PNHEA200 SA190 TA6.5 SB200 TB10");
            Assert.Equal(6.5, FncConverter.GetFncFaceThickness(FncFace.DC, beam));
            Assert.Equal(10d, FncConverter.GetFncFaceThickness(FncFace.DA, beam));
            Assert.Equal(0d, FncConverter.GetFncFaceThickness(FncFace.Unknow, beam));
        }

        [Fact]
        public void A_material_line_is_read_back_in_the_form_that_write_gives_it()
        {
            var material = new MatEntity();
            material.Read("$MAT Ms355j2 WS7.85 CM3");

            Assert.Equal("S355J2", material.M);
            Assert.Equal(7.85, material.WS);
        }
    }
}
