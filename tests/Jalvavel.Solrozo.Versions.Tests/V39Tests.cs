using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.V39;
using Xunit;

namespace Jalvavel.Solrozo.Versions.Tests
{
    public class V39Tests
    {
        [Fact]
        public void PreHoleTypeOneReadsTheDiameterAndOthersKeepNone()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou] = new ARsc34.Parameter { Value = 1 };
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou] = new ARsc34.Parameter { Value = 6.5 };
            var editor = new RscEditor();

            Assert.Equal(1, editor.GetTypePreTrou(tool, out double diameter));
            Assert.Equal(6.5, diameter);

            // The other modes are returned as they are, with no diameter.
            tool.Parameters[SolrozoConstants.MacroHMill.PPCParam.TypePreTrou].Value = 3;
            Assert.Equal(3, editor.GetTypePreTrou(tool, out double none));
            Assert.Equal(0, none);
        }
    }
}
