using System.Diagnostics;
using System.IO;
using Directory = System.IO.Directory;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Ini;
using Microsoft.Win32;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;
using PalletLangue = Jalvavel.Solrozo.Base.Enums.Palettising.Langue;

namespace Jalvavel.Solrozo.Base.Tests
{
    [Collection("Registry")]
    public class ApplicationsTests
    {
        private class CamApplication : ActcutBaseApplication
        {
            public override string ExeName => "cam.sh";
            public override string Name => "Cam";
            public override ActcutVersion Version => ActcutVersion.Actcut35;
        }

        public ApplicationsTests()
        {
            Param.sBaseFolder = Path.Combine(Path.GetTempPath(), "SolrozoBaseTests") + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void RunLaunchesTheRegisteredVersionsProgramAndWaitsForItsExitCode()
        {
            string appDir = Path.Combine(Path.GetTempPath(), "SolrozoBaseTests", "Cam");
            string binDir = Path.Combine(appDir, SolrozoConstants.Common.Bin);
            Directory.CreateDirectory(binDir);
            string exe = Path.Combine(binDir, "cam.sh");
            File.WriteAllText(exe, "#!/bin/sh\nexit 3\n");
            Process.Start("chmod", "+x " + exe).WaitForExit();
            string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                             + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.Actcut35.GetDescription();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, appDir);
            try
            {
                var app = new CamApplication();
                int startedId = 0;
                app.Started += id => startedId = id;

                app.Run(waitForExitMs: 1);

                Assert.Equal(exe, app.GetFullPath());
                Assert.NotEqual(0, startedId);
                Assert.Equal(3, app.ExitCode);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
            }
        }

        [Fact]
        public void ThePalletizerVersionIsTheFileVersionOfTheRegisteredBinary()
        {
            // The test assembly carries file version 1.1.0 (see the csproj) and stands for the palletizer's binary.
            string binary = typeof(ApplicationsTests).Assembly.Location;
            string keyPath = CommonIniBlock.RegPalettisingBinPathKey.GetValue();
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue("", "\"" + binary + "\" \"%1\"");
            try
            {
                Assert.Equal(SortwareVersion.Sortware110, Palletizing.GetLatestVersion());
                Assert.Equal(Path.Combine(Path.GetDirectoryName(binary), "OrbitLC.exe"), new PalletizingApplication().GetFullPath());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
            }
        }

        [Fact]
        public void PalletFoldersComeFromTheCommonIniAndFallBackToTheirDefaults()
        {
            string iniDir = SolrozoPathHelper.GetMetIniPath();
            Directory.CreateDirectory(iniDir);
            string iniPath = Path.Combine(iniDir, CommonIniBlock.FileName);
            File.WriteAllText(iniPath, "[Palettising]\r\nPalettisingDirInPlmVariable = PalletX\r\n");
            try
            {
                Assert.Equal(Path.Combine(SolrozoPathHelper.GetPlmBaseMetCpyPath(), "PalletX", "12", "Resul"), Palletizing.GetPalletResulPath(12));
                Assert.Equal(Path.Combine(SolrozoPathHelper.GetPlmBaseMetCpyPath(), "PalletX", "Parts"), Palletizing.GetPalletPartPath());
            }
            finally
            {
                File.Delete(iniPath);
            }
        }

        [Fact]
        public void ThePalletizerGetsChineseForJapaneseAndEnglishForUnlistedLanguages()
        {
            Langue current = Variables.Langue;
            try
            {
                Variables.Langue = Langue.JAPONAIS;
                Assert.Equal(PalletLangue.CHINOIS, Palletizing.ConvertPalettisingLanguage());
                Variables.Langue = Langue.ALLEMAND;
                Assert.Equal(PalletLangue.ANGLAIS, Palletizing.ConvertPalettisingLanguage());
            }
            finally
            {
                Variables.Langue = current;
            }
        }
    }
}
