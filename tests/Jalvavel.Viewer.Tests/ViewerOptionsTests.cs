using System;
using System.IO;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Viewer.Tests
{
    // The viewer keeps its options (unit, display, DSTV reading, dimensioning) in the user
    // configuration and reads them back at the next start.
    [Collection("Configuration")]
    public class ViewerOptionsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "jvv-" + Guid.NewGuid().ToString("N"));

        public ViewerOptionsTests()
        {
            Directory.CreateDirectory(folder);
            LocalSettingsHelper.Initialize(folder);
            // The program finds the CAD settings service in its folder (ValvoNia.Cad.dll); the test host's folder differs.
            LocalSettingsHelper.Register(new ValvoNia.Cad.LocalSettingsService());
            LocalSettingsHelper.LoadFile();
        }

        public void Dispose()
        {
            ValvoNia.Base.Variables.LocalSettings = null;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Saved_options_are_read_back()
        {
            var options = new ViewerOptions();
            options.Unit = Unite.Imperial;
            options.Tolerance = 0.25;
            options.Antialiasing = false;
            options.KeyServer = "127.0.0.1";
            options.DstvOptions.ScribingKo = true;
            options.DstvOptions.TopFlangeClockwiseRadius = true;
            options.DimensioningOptions.DecimalLinear = 4;
            options.DimensioningOptions.ColorAngular = System.Drawing.Color.Red.ToArgb();
            options.SaveToConfigFile();

            var read = new ViewerOptions();
            read.LoadFromConfigFile();

            Assert.Equal(Unite.Imperial, read.Unit);
            Assert.Equal(0.25, read.Tolerance);
            Assert.False(read.Antialiasing);
            Assert.Equal("127.0.0.1", read.KeyServer);
            Assert.True(read.DstvOptions.ScribingKo);
            Assert.True(read.DstvOptions.TopFlangeClockwiseRadius);
            Assert.Equal(4, read.DimensioningOptions.DecimalLinear);
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), read.DimensioningOptions.ColorAngular);
        }

        // The options dialog edits a copy, saves it and hands it back to the shared options.
        [Fact]
        public void A_copy_keeps_the_dimensioning_options()
        {
            var options = new ViewerOptions();
            options.DimensioningOptions.DecimalLinear = 4;

            var copy = options.Copy();
            copy.SaveToConfigFile();
            var read = new ViewerOptions();
            read.LoadFromConfigFile();

            Assert.Equal(4, copy.DimensioningOptions.DecimalLinear);
            Assert.Equal(4, read.DimensioningOptions.DecimalLinear);
        }

        // An unreadable value falls back to its own default, not to the type's.
        [Fact]
        public void An_unreadable_value_falls_back_to_its_default()
        {
            SpConfiguration.SetAttribute("Tolerance", "not a number", true);
            SpConfiguration.SetAttribute("Dimensioning_decimalAngular", "x", true);
            SpConfiguration.SetAttribute("Dimensioning_colorLinearDark", "", true);

            var read = new ViewerOptions();
            read.LoadFromConfigFile();

            Assert.Equal(0.5, read.Tolerance);
            Assert.Equal(1, read.DimensioningOptions.DecimalAngular);
            Assert.Equal(System.Drawing.Color.LightSkyBlue.ToArgb(), read.DimensioningOptions.ColorLinearDark);
        }
    }
}
