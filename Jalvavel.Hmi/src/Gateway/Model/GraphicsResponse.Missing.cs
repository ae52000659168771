using System;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Hmi.Gateway.Model
{
    // The model of a piece's graphics that LinearNesting.GenerateCam3D reads: its callers name these members but do
    // not show what they compute (how the graphics become a Cam3D model).
    public partial class GraphicsResponse
    {
        public Cam3D ResultingCam3D => throw new NotSupportedException("GraphicsResponse.ResultingCam3D: its body did not come with the commit");

        public void GenerateCam3D(Func<int, ProfileDetails> getProfileInfoFromId)
        {
            throw new NotSupportedException("GraphicsResponse.GenerateCam3D: its body did not come with the commit");
        }
    }
}
