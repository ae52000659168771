using Jalvavel.Processes.Plm.PartAction.Actions.ProfileCheckingPartAction;
using Jalvavel.Processes.Plm.RotationAnalyse;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Xunit;
using ToolingType = Jalvavel.Processes.Plm.RotationAnalyse.ToolingType;

namespace Jalvavel.Processes.Plm.Tests
{
    public class TubesCheckingPartActionTests
    {
        private static PartHole Hole(PartPlane plane, double x, double y)
        {
            var hole = new PartHole { Diameter = 18 };
            hole.RefPoints = new PartHoleRefPoints(hole, plane, PartHoleReference.Top, new Point3D(x, y, 0));
            return hole;
        }

        [Fact]
        public void AddDrillings_CountsAThroughHoleOnTheWebAndALoneHoleOnItsFace()
        {
            // A tube with a through hole (same place on the front and back webs) and a single hole
            // on the top flange.
            var cam3D = new Cam3D();
            var part = new Part("T1");
            cam3D.ProjectStructure.Parts.Add(part);
            part.AddToolings(new PartTooling[] { Hole(PartPlane.FrontWeb, 500, -40), Hole(PartPlane.BackWeb, 500, -40), Hole(PartPlane.TopFlange, 800, 0) });
            var partInfo = new PartInfo();

            TubesCheckingPartAction.AddDrillings(part, partInfo, true);

            ToolingFaces drillings = partInfo[ToolingType.Drilling];
            Assert.Equal(2, drillings[ToolingFace.Web]);
            Assert.Equal(1, drillings[ToolingFace.TopFlange]);
            Assert.False(drillings.ContainsKey(ToolingFace.FrontWeb));
            Assert.False(drillings.ContainsKey(ToolingFace.BackWeb));
        }

        [Fact]
        public void AddCuts_CountsAWebCutForABreakWithAWebAndAFlangeAngle()
        {
            var cam3D = new Cam3D();
            var part = new Part("T2");
            cam3D.ProjectStructure.Parts.Add(part);
            part.AddToolings(new PartTooling[] { new PartBreak(PartBreakType.Both, PartBreakSide.Front, 30, 15) { Status = ToolingStatus.Active } });
            var partInfo = new PartInfo();

            ProfileCheckingPartActionHelper.AddCuts(part, partInfo);

            Assert.Equal(1, partInfo[ToolingType.Cut][ToolingFace.Web]);
        }
    }
}
