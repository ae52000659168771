using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.V36;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class V36Tests
    {
        [Fact]
        public void OnlyPreHoleTypeTwoGivesADiameter()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou] = new ARsc34.Parameter { Value = 2 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou] = new ARsc34.Parameter { Value = 10.0 };
            var editor = new RscEditor();

            Assert.Equal(2, editor.GetTypePreTrou(tool, out double diameter));
            Assert.Equal(10.0, diameter);

            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou].Value = 1;
            Assert.Equal(0, editor.GetTypePreTrou(tool, out double none));
            Assert.Equal(0, none);
        }
    }
}
