using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class ConversionFunctionsTests
    {
        [Fact]
        public void Feet_and_inch_texts_are_written_to_the_rounding_and_read_back()
        {
            // 469.9 mm is 18.5 inches; rounding 2 is the sixteenth of an inch.
            Assert.Equal("1'-6 1/2\"", ConversionFunctions.SetPiedPouce(469.9, 2, 2));
            Assert.Equal("1/2\"", ConversionFunctions.SetPiedPouce(12.7, 2, 2));
            Assert.Equal("1'-6.52\"", ConversionFunctions.SetPiedPouce(469.9 + 0.508, 2, 0));

            Assert.Equal(469.9, ConversionFunctions.GetPiedPouce("1'-6 1/2\""), 9);
            Assert.Equal(469.9, ConversionFunctions.GetPiedPouce("1 6 1/2"), 9);
            Assert.Equal(165.1, ConversionFunctions.GetPiedPouce("6 1/2"), 9);
            Assert.False(ConversionFunctions.CanBePiedPouce("12 m"));
            Assert.Equal(0, ConversionFunctions.GetPiedPouce("12 m"));
        }

        [Fact]
        public void An_imperial_converter_shows_and_reads_the_stored_metric_values()
        {
            int round = Param.UnitRnd;
            try
            {
                Param.UnitRnd = (int)ImperialRound.Sixteenth;
                var distance = new UnitConverter(2, DecimalSeparator.Comma, Unite.Imperial, MeasurementType.Distance);
                Assert.Equal("1'-6 1/2\"", distance.SetVal(469.9));
                Assert.Equal(469.9, distance.GetVal("1'-6 1/2\""), 9);

                var linearWeight = new UnitConverter(2, DecimalSeparator.Comma, Unite.Imperial, MeasurementType.PoidLineaire);
                // 1 lb/ft is 1.48816 kg/m.
                Assert.Equal("1,00", linearWeight.SetVal(1.4881639));
                Assert.Equal(1.4881639, linearWeight.GetVal("1,00"), 6);

                var metric = new UnitConverter(1, DecimalSeparator.Comma, Unite.Metrique, MeasurementType.Distance);
                Assert.Equal("1,3", metric.SetVal(1.25));
                Assert.Equal(1.5, metric.GetVal("1.5"), 9);
            }
            finally
            {
                Param.UnitRnd = round;
            }
        }

        [Fact]
        public void Base36_codes_read_back_and_refuse_other_characters()
        {
            Assert.Equal("ZZ", ConversionFunctions.ToBase36(1295));
            Assert.Equal(1295, ConversionFunctions.FromBase36("zz"));
            Assert.Throws<FormatException>(() => ConversionFunctions.FromBase36("A!"));
        }

        [Fact]
        public void Unzipping_bytes_that_were_not_zipped_gives_null()
        {
            byte[] text = ConversionFunctions.StringToByte("G01 X10 Y20");

            Assert.Equal("G01 X10 Y20", ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip(ConversionFunctions.ByteZip(text))));
            Assert.Null(ConversionFunctions.ByteUnzip(System.Text.Encoding.ASCII.GetBytes("G01 X10 Y20")));
        }
    }
}
