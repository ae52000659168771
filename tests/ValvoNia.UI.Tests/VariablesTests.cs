using System;
using System.Drawing;
using DevComponents.DotNetBar;
using ValvoNia.Base.Constants;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using Xunit;

namespace ValvoNia.UI.Tests
{
    // The application style is static: these tests do not run side by side.
    [Collection("Style")]
    public class VariablesTests
    {
        [Fact]
        public void OnlyARealStyleChangeRethemesAndTellsTheScreens()
        {
            Variables.SoftStyle = ColorSchemePlm.Blue;
            int changes = 0;
            EventHandler count = (s, e) => changes++;
            Variables.SoftStyleChanged += count;
            try
            {
                Variables.SoftStyle = ColorSchemePlm.Sp2025;
                Variables.SoftStyle = ColorSchemePlm.Sp2025;

                Assert.Equal(1, changes);
                Assert.Equal(ColorStyle.Sp2025.DarkBlue, Variables.SpColor);
                Assert.Equal(ColorStyle.Sp2025.TelsazoGreen, Variables.SpColorLight);
                Assert.Equal(ColorStyle.Sp2025.DarkBlue, StyleManager.MetroColorGeneratorParameters.BaseColor);
            }
            finally
            {
                Variables.SoftStyleChanged -= count;
            }
        }

        [Fact]
        public void TheSp2025ThemeGivesTheProgressChunkTwoStopsAndFlatLemonSelections()
        {
            Variables.SoftStyle = ColorSchemePlm.Blue;
            Variables.SoftStyle = ColorSchemePlm.Sp2025;
            Variables.SoftStyle = ColorSchemePlm.Blue;
            Variables.SoftStyle = ColorSchemePlm.Sp2025;

            var table = Variables.ColorTable;
            Assert.Equal(2, table.ProgressBarItem.Chunk.Colors.Count);
            Assert.Equal(ColorStyle.Sp2025.TelsazoGreen, table.ProgressBarItem.Chunk.Colors[0].Color);
            Assert.Equal(ColorStyle.Sp2025.Lemon, table.ProgressBarItem.Chunk.Colors[1].Color);
            Assert.Single(table.SideBar.SideBarPanelItemPressed.Colors);
            Assert.Equal(ColorStyle.Sp2025.LemonLight, table.ButtonItemColors[0].Checked.Background.Start);
            using (var brush = (SolidBrush)table.AdvTree.Selection.FullRowSelect.Fill.CreateBrush(new Rectangle(0, 0, 10, 10)))
                Assert.Equal(ColorStyle.Sp2025.LemonLight, brush.Color);
        }

        [Fact]
        public void TheBlueThemeFallsBackOnTheSp2015Colours()
        {
            Variables.SoftStyle = ColorSchemePlm.Blue;

            Assert.Equal(ColorStyle.Sp2015.SpColor, Variables.SpColor);
            Assert.Equal(ColorStyle.Sp2015.SpColorLight, Variables.ColorTable.ButtonItemColors[0].Checked.Background.Start);
        }

        [Fact]
        public void TheMandatoryFieldBackgroundIsAlwaysOpaque()
        {
            Variables.SoftStyle = ColorSchemePlm.Sp2025;
            Variables.ColorTable.RibbonTabGroupColors[3].Background.Start = Color.FromArgb(80, 10, 20, 30);

            Assert.Equal(Color.FromArgb(255, 10, 20, 30), Variables.ColorChampObligatoire);
        }

        [Fact]
        public void AnUnknownStyleIsRefused()
        {
            Variables.SoftStyle = ColorSchemePlm.Blue;
            try
            {
                Assert.Throws<InvalidOperationException>(() => Variables.SoftStyle = (ColorSchemePlm)7);
            }
            finally
            {
                Variables.SoftStyle = ColorSchemePlm.Blue;
            }
        }
    }
}
