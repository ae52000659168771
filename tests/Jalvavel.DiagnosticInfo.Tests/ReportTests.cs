using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using Jalvavel.DiagnosticInfo;
using Jalvavel.DiagnosticInfo.Tools;
using Jalvavel.DiagnosticInfo.Windows.Firewall;
using Xunit;

namespace DiagnosticInfoTests
{
    public class ReportTests
    {
        private static readonly string NL = Environment.NewLine;

        [Fact]
        public void TextReportRepeatsTheKeyOnEveryLine_AndMarksMissingFields()
        {
            var objects = new Dictionary<string, Dictionary<string, string>>
            {
                { "PC", new Dictionary<string, string> { { "Name", "A" + NL + NL + "B" }, { "Empty", "" } } },
            };
            var all = new TextBoxX();
            FormHelper.LoadObjectProperties(all, objects);
            var some = new TextBoxX { Text = "x" + NL };
            FormHelper.LoadObjectProperties(some, objects, new List<string> { "Missing", "Name" });
            var none = new TextBoxX();
            FormHelper.LoadObjectProperties(none, new Dictionary<string, Dictionary<string, string>>());

            Assert.Equal("<<: PC" + NL + "Name: A" + NL + "Name: B" + NL, all.Text);
            Assert.Equal("x" + NL + "<<: PC" + NL + "Missing: [No Data]" + NL + "Name: A" + NL + "Name: B" + NL, some.Text);
            Assert.Equal("<<: [NO DATA]" + NL + NL, none.Text);
        }

        [Fact]
        public void ListReportShowsKeyOnFirstLineOnly_WithStripesLicenceAndPlaceholders()
        {
            var objects = new Dictionary<string, Dictionary<string, ListViewLine>>
            {
                { "Licence", new Dictionary<string, ListViewLine> { { "Module", new ListViewLine("1.0" + NL + "2.0", Color.Green, "5") } } },
                { "Vide", new Dictionary<string, ListViewLine>() },
            };
            var list = new ListViewEx();
            FormHelper.LoadObjectProperties(list, objects);

            Assert.Equal(3, list.Items.Count);
            Assert.Equal(new[] { "Module", "1.0", "5" }, new[] { list.Items[0].Text, list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
            Assert.Equal(new[] { "", "2.0", "5" }, new[] { list.Items[1].Text, list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
            Assert.Equal(Color.WhiteSmoke, list.Items[0].BackColor);
            Assert.Equal(Color.White, list.Items[1].BackColor);
            Assert.Equal(Color.Green, list.Items[1].ForeColor);
            Assert.Equal("N/A", list.Items[2].Text);
            Assert.Equal("No Information", list.Items[2].SubItems[1].Text);
            Assert.Equal("Vide", list.Items[2].Group.Name);
        }

        [Fact]
        public void FrameworksListEveryKeyOnce_EvenWithoutReleaseValue()
        {
            var frameworks = NetFramework.GetFrameworks();

            Assert.Equal(5, frameworks.Count);
            Assert.Contains(@"SOFTWARE\Microsoft\Updates\Microsoft .NET Framework 4.7.2\4.7.2.amd64FOD~10", frameworks.Keys);
            Assert.Contains(@"SOFTWARE\Microsoft\Updates\Microsoft .NET Framework 4.7.2\4.7.2.amd64LP~11", frameworks.Keys);
            foreach (var fields in frameworks.Values)
                Assert.True(fields.Count == 0 || fields.ContainsKey("Release"));
        }

        [Fact]
        public void RuleProtocolsCompareByNumber_AndUnknownNumbersAreOther()
        {
            Assert.True(new Protocol(6) == new Protocol(KnownProtocol.TCP));
            Assert.True(Protocol.UDP != Protocol.TCP);
            Assert.Equal("UDP", new Protocol(17).Name);
            Assert.Equal("Other", new Protocol(99).Name);
        }
    }
}
