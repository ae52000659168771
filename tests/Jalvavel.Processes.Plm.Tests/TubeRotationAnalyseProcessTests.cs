using Jalvavel.Processes.Plm.RotationAnalyse;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class TubeRotationAnalyseProcessTests
    {
        private static RotationAnalyseProcessArgs DrillingOnFrontWeb(params FaceDetail[] priority)
        {
            var args = new RotationAnalyseProcessArgs();
            args.PartInfo.AddTooling(ToolingType.Drilling, ToolingFace.FrontWeb);
            var detail = new ToolingPriorityDetail(ToolingType.Drilling);
            foreach (var face in priority)
                detail.Add(face);
            args.PriorityOrder.Add(detail);
            return args;
        }

        [Fact]
        public void Run_TurnsTheTubeSoThatTheDrillingLandsOnThePreferredFace()
        {
            // The holes are on the front web and the machine drills best on the top flange:
            // a quarter turn (Pos90) brings the front web up.
            using (var process = new TubeRotationAnalyseProcess())
            {
                var result = process.Run(DrillingOnFrontWeb(new FaceDetail(ToolingFace.TopFlange)));

                Assert.Equal(TubeRotation.Pos90, result);
            }
        }

        [Fact]
        public void Run_NeverKeepsTheToolingOnADisabledFace()
        {
            // The front web is preferred but disabled: any rotation that leaves the holes on it
            // loses against one that does not, even though it has the most Pro points.
            using (var process = new TubeRotationAnalyseProcess())
            {
                var result = process.Run(DrillingOnFrontWeb(new FaceDetail(ToolingFace.FrontWeb, disable: true)));

                Assert.NotEqual(TubeRotation.None, result);
            }
        }
    }
}
