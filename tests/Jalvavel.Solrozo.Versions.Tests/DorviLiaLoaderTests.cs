using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Jalvavel.DorviLia.Wrapper.Implementation;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.DorviLia;
using Jalvavel.Solrozo.SolrozoCam;
using Microsoft.Win32;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    // 186's applications start 026's loader on DorviLia.Remoting.exe in the program folder and drive the CAM program
    // through it. Here the program folder is the one the stand-in of that wrapper was loaded from, and the CAM program
    // is registered as installed under a temporary folder, as its setup does.
    public class DorviLiaLoaderTests : System.IDisposable
    {
        private readonly string keyPath = SolrozoConstants.Registry.Uninstall + SolrozoConstants.Common.Software
                                          + SolrozoConstants.Registry.ActcutVersion + ActcutVersion.ActcutUnknown.GetDescription();

        public DorviLiaLoaderTests()
        {
            Variables.SetEntryAssembly(typeof(DorviLiaContext).Assembly);
            string appDir = Path.Combine(Path.GetTempPath(), "DorviLiaLoaderTests");
            System.IO.Directory.CreateDirectory(Path.Combine(appDir, SolrozoConstants.Common.Bin));
            using (var key = Registry.LocalMachine.CreateSubKey(keyPath))
                key.SetValue(SolrozoConstants.Registry.InstallLocation, appDir);
            if (DorviLiaModel.Get(string.Empty).CuttingMachines.Count == 0)
            {
                DorviLiaModel.Get(string.Empty).CuttingMachines.Add(new DorviLiaCuttingMachine(7, "LASER1"));
            }
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(keyPath, false);
            Variables.SetEntryAssembly(null);
        }

        [Fact]
        public void AgiSendsPartsAndSheetsThroughTheLoaderToTheCamProgram()
        {
            var md = new MaterialData(null) { WsName = "LASER1" };
            md.NestParts = new List<NestPart> { new NestPart { Guid = "P-1", PartName = "PL10", Quantity = 2 } };
            md.StockPlates = new List<StockPlate> { new StockPlate { Id = 3, Length = 2000, Width = 1000, Quantity = 1 } };

            new Agi().CreateAgiFiles(new List<MaterialData> { md }, Path.GetTempPath(), 0, 0, "user", Color.Empty);

            DorviLiaModel model = DorviLiaModel.Get(string.Empty);
            Assert.Equal("PL10", model.Parts.Single(p => p.Guid == "P-1").PartName);
            Assert.Equal(2000, model.StockPlates[md.GetFileBaseName()].Single().Length);
        }

        [Fact]
        public void TheLoaderPicksTheCamMachineByNameWhateverItsCase()
        {
            var remoting = DorviLiaBase.DorviLiaRemoting;

            Assert.True(remoting.SetCurrentMachine("laser1"));
            Assert.Equal(7, remoting.CurrentMachine.Id);
            Assert.False(remoting.SetCurrentMachine("PUNCH2"));
            Assert.Equal("LASER1", remoting.CurrentMachine.Name);
        }
    }
}
