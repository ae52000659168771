using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Jalvavel.Processes.Base.Link;
using Variables = ValvoNia.Base.Variables;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Interfaces.Plugins.Tests
{
    public class TransmissionExportTests : IDisposable
    {
        private const string Plugin = "Jalvavel.Interfaces.WA.Tranmission.Export";
        private readonly string dir;
        private readonly ExecutionMode mode;

        public TransmissionExportTests()
        {
            this.dir = Path.Combine(Path.GetTempPath(), "tranmission-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.dir);
            // Debug mode: the combined program is written to a control copy and the converter is not started.
            this.mode = Variables.ExecutionMode;
            Variables.ExecutionMode = ExecutionMode.Debug;
        }

        public void Dispose()
        {
            Variables.ExecutionMode = this.mode;
            Directory.Delete(this.dir, true);
        }

        private ILinkTransmission LoadExport()
        {
            var export = (ILinkTransmission)PluginLoader.Load(Plugin, LinkType.Transmission);
            export.DeserializeOptions("<ExportOptions><Directory>" + this.dir + "</Directory><Name>Elaborazioni.ldl</Name><Program>CDMExtended.exe</Program></ExportOptions>");
            return export;
        }

        private string Piece(string name, string lot, string body)
        {
            string path = Path.Combine(this.dir, name);
            File.WriteAllText(path, "(Informazioni relative UDC)\n(::" + lot + ")\n" + body + "\n");
            return path;
        }

        [Fact]
        public void A_one_piece_batch_writes_the_program_under_its_md5_header_the_piece_list_and_the_post_settings()
        {
            var export = this.LoadExport();
            string piece = this.Piece("p1.btl", "2A17", "G1 X10");

            export.Run(piece, 12, 34, 1, 1, CodePage.Undefined);

            string combined = Path.Combine(this.dir, "Elaborazioni_ctrl.ldl");
            string[] lines = File.ReadAllLines(combined);
            byte[] written = Encoding.Default.GetPreamble().Concat(Encoding.Default.GetBytes(File.ReadAllText(piece))).Concat(Encoding.ASCII.GetBytes("BTL5")).ToArray();
            string md5 = string.Concat(MD5.Create().ComputeHash(written).Select(b => b.ToString("x2")));
            Assert.Equal(new[] { md5, "(Informazioni relative UDC)", "(::2A17)", "G1 X10" }, lines);

            Assert.Equal(new[] { "Pcs-Id 12 BarCode-Id 34 LottoBTL 2A17" }, File.ReadAllLines(Path.Combine(this.dir, "Elaborazioni_ctrl.pid")));

            var ini = new ValvoNia.Base.Ini.IniFile();
            Assert.True(ini.Open(Path.Combine(this.dir, "btlposts.ini")));
            Assert.Equal("true", ini.GetString("Main", "Track dumping via TCP", null));
            Assert.Equal("/WinDir/Bde/Transmit", ini.GetString("Main", "ftpPath", null));

            Assert.True(export.Post);
            Assert.Equal(combined, export.PostName);
            Assert.Equal("CDMExtended.exe", export.PostExe);
        }

        [Fact]
        public void A_piece_whose_block_has_no_lot_marker_gets_an_empty_lot_on_its_one_line()
        {
            var export = this.LoadExport();
            string piece = Path.Combine(this.dir, "p1.btl");
            File.WriteAllText(piece, "BTL5 PEZZO 4\r\n(Informazioni relative UDC)\r\n(LOTTO)\r\nG1 X10\r\n");

            export.Run(piece, 12, 34, 1, 1, CodePage.Undefined);

            Assert.Equal(new[] { "Pcs-Id 12 BarCode-Id 34 LottoBTL " }, File.ReadAllLines(Path.Combine(this.dir, "Elaborazioni_ctrl.pid")));
        }

        [Fact]
        public void A_batch_counts_down_clearing_the_last_batch_first_and_appending_each_piece()
        {
            File.WriteAllText(Path.Combine(this.dir, "Elaborazioni_ctrl.ldl"), "old batch\n");
            File.WriteAllText(Path.Combine(this.dir, "Elaborazioni_ctrl.pid"), "old list\n");
            var export = this.LoadExport();

            export.Run(this.Piece("p1.btl", "2A17", "G1 X10"), 1, 10, 2, 2, CodePage.Undefined);
            export.Run(this.Piece("p2.btl", "2B05", "G1 X20"), 2, 20, 1, 2, CodePage.Undefined);

            string[] lines = File.ReadAllLines(Path.Combine(this.dir, "Elaborazioni_ctrl.ldl"));
            Assert.Equal(new[] { "(Informazioni relative UDC)", "(::2A17)", "G1 X10", "(Informazioni relative UDC)", "(::2B05)", "G1 X20" }, lines.Skip(1));
            Assert.Equal(32, lines[0].Length);
            Assert.Equal(new[] { "Pcs-Id 1 BarCode-Id 10 LottoBTL 2A17", "Pcs-Id 2 BarCode-Id 20 LottoBTL 2B05" },
                File.ReadAllLines(Path.Combine(this.dir, "Elaborazioni_ctrl.pid")));
        }
    }
}
