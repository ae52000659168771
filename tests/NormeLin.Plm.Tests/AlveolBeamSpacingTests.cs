using System.ComponentModel;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Enums;
using Xunit;

namespace NormeLin.Plm.Tests
{
    // Honeycomb-beam items on a bar are spaced by their cut positions (Gstozza.SetPositionAlveolBeam); an item
    // turned end for end faces its neighbour with its other end.
    public class AlveolBeamSpacingTests
    {
        private class Item : ILinearNestingItem
        {
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public int CutCount => 0;
            public double Length => 2000;
            public double Height => 300;
            public LinearNestingBreakTooling FrontBreak => default(LinearNestingBreakTooling);
            public LinearNestingBreakTooling BackBreak => default(LinearNestingBreakTooling);
            public PartRetState RetState { get; set; }
            public int Quantity => 1;
            public double LocationX { get; set; }
            public double MaxCutThickness => 0;
            public Flange Flange => default(Flange);
            public ValvoNia.Cad.Cam3D.Toolings.PartMacro MacroHaunch => null;
            public bool HaunchEnable => false;
            public int NbMacroIndetermine => 0;
            public int NbMacroPlasma => 0;
            public int NbMacroOxycoupage => 0;
            public double ItemNotch { get; set; }
            public double ItemNotchAuto { get; set; }
            public AlveolBeamDefinition AlveolBeamDefinition { get; set; }
            public StateAuto CommonCut => default(StateAuto);
            public bool IgnoreFrontBreak => false;
            public bool IgnoreBackBreak => false;
        }

        [Fact]
        public void An_item_turned_about_Y_faces_the_next_item_with_its_back_position()
        {
            var parameters = new LinearNestingParameters { Sl = 4, AlveolBeamDefinition = new AlveolBeamDefinition { AlveoBeamDelta = 1000 } };
            var item = new Item { RetState = PartRetState.RotY, AlveolBeamDefinition = new AlveolBeamDefinition { AlveolBeamFrontPosition = 100, AlveolBeamBackPosition = 300 } };
            var next = new Item { RetState = PartRetState.Normal, AlveolBeamDefinition = new AlveolBeamDefinition { AlveolBeamFrontPosition = 50, AlveolBeamBackPosition = 80 } };

            Gstozza.SetPositionAlveolBeam(null, null, item, next, parameters);

            // 1000 less the next item's back (80) and this item's back (300), its front being turned away.
            Assert.Equal(620, item.ItemNotch, 6);
        }
    }
}
