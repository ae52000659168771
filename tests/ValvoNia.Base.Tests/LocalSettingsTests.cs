using System;
using System.IO;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using Xunit;

namespace ValvoNia.Base.Tests
{
    [Collection("Variables")]
    public class LocalSettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "vnb-" + Guid.NewGuid().ToString("N"));

        public LocalSettingsTests()
        {
            System.IO.Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Variables.LocalSettings = null;
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void Saved_settings_are_read_back_and_unknown_elements_kept()
        {
            LocalSettingsHelper.Initialize(folder);
            LocalSettingsHelper.LoadFile();
            Assert.NotNull(Variables.LocalSettings);

            Variables.LocalSettings.GlobalOptions.MaxLogFileSize = 2048;
            Variables.LocalSettings.GlobalOptions.LogLevel = LogLevel.Detailed;
            Variables.LocalSettings.Options.Add("Plugin", "<Plugin><Value>42</Value></Plugin>");
            LocalSettingsHelper.SaveFile();

            Variables.LocalSettings = null;
            LocalSettingsHelper.LoadFile();

            Assert.Equal(2048, Variables.LocalSettings.GlobalOptions.MaxLogFileSize);
            Assert.Equal(LogLevel.Detailed, Variables.LocalSettings.GlobalOptions.LogLevel);
            Assert.Contains("42", Variables.LocalSettings.Options["Plugin"]);
        }

        [Fact]
        public void A_corrupt_file_is_replaced_by_defaults()
        {
            LocalSettingsHelper.Initialize(folder);
            File.WriteAllText(Path.Combine(folder, Variables.AppName + Configuration.Constants.LocalSettingsFilename), "<LocalSettings><GlobalOptions>");

            LocalSettingsHelper.LoadFile();

            Assert.Equal(0, Variables.LocalSettings.GlobalOptions.MaxLogFileSize);
            Assert.Contains("<GlobalOptions", File.ReadAllText(Path.Combine(folder, Variables.AppName + Configuration.Constants.LocalSettingsFilename)));
        }

        [Fact]
        public void Given_settings_are_saved_and_a_missing_custom_file_leaves_the_main_one()
        {
            LocalSettingsHelper.Initialize(folder);
            var given = new LocalSettings();
            given.GlobalOptions.MaxLogFileSize = 4096;
            LocalSettingsHelper.SaveFile(given);

            LocalSettingsHelper.LoadFile();
            Assert.Equal(4096, Variables.LocalSettings.GlobalOptions.MaxLogFileSize);

            LocalSettingsHelper.LoadFile("Other");
            Assert.Equal(0, Variables.LocalSettings.GlobalOptions.MaxLogFileSize);

            LocalSettingsHelper.LoadFile();
            Assert.Equal(4096, Variables.LocalSettings.GlobalOptions.MaxLogFileSize);
        }
    }
}
