using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Tekla.Import;
using ValvoNia.Cad.Tekla.Import.Comparers;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    public class PropertiesComparerTests
    {
        [Fact]
        public void MatchByProperties_KeepsAPartWithoutProfile()
        {
            var cam3d = new Cam3D.Cam3D();
            var part = new Part("P1") { Number = "B12" };
            cam3d.ProjectStructure.Parts.Add(part);
            var matches = new Dictionary<string, List<string>>();

            new PropertiesComparer(1.0, new ErrorHandler()).MatchByProperties(cam3d.ProjectStructure.Parts, new TeklaCam3DImportOptions(), matches);

            Assert.Equal(new[] { "P1" }, matches["B12"]);
        }
    }
}
