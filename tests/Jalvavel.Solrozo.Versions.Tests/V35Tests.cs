using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.V35;
using Xunit;
using PPCParam = Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam;

namespace Jalvavel.Solrozo.Versions.Tests
{
    // The 3.5 exporter's jobs make the CAM program's document with Type.GetTypeFromCLSID, on which Mono aborts the
    // process (an assertion in mono_runtime_try_invoke_array), so no test drives them here.
    public class V35Tests
    {
        [Fact]
        public void PreHoleTypeOfAToolPicksThePerforationOrThePenetrationDiameter()
        {
            var tool = new ARsc34.Tool();
            tool.Parameters[PPCParam.TypePreTrou] = new ARsc34.Parameter { Value = 1 };
            tool.Parameters[PPCParam.DiametrePreTrou] = new ARsc34.Parameter { Value = 6.0 };
            tool.Parameters[PPCParam.PENParam] = new ARsc34.Parameter { Value = 3.0 };
            var editor = new RscEditor();

            Assert.Equal(1, editor.GetTypePreTrou(tool, out double perforation));
            Assert.Equal(6.0, perforation);

            tool.Parameters[PPCParam.TypePreTrou].Value = -1;
            Assert.Equal(-1, editor.GetTypePreTrou(tool, out double penetration));
            Assert.Equal(3.0, penetration);

            // Any other type names no diameter.
            tool.Parameters[PPCParam.TypePreTrou].Value = 2;
            Assert.Equal(2, editor.GetTypePreTrou(tool, out double other));
            Assert.Equal(0, other);
        }
    }
}
