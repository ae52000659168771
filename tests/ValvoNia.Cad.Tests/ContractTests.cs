using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Lookups that a contract makes through its projects in Cam3D's project structure.
    /// </summary>
    public class ContractTests
    {
        [Fact]
        public void GetDrawings_FindsTheDrawingsOfTheContractsProjects()
        {
            // The contract's project is the second one, so its id differs from the contract's.
            var cam3d = new ValvoNia.Cad.Cam3D.Cam3D();
            var contract = new Contract("C1");
            var other = new Project("P0");
            var project = new Project("P1");
            var drawing = new Drawing("D1");
            cam3d.ProjectStructure.Contracts.Add(contract);
            cam3d.ProjectStructure.Projects.Add(other);
            cam3d.ProjectStructure.Projects.Add(project);
            cam3d.ProjectStructure.Drawings.Add(drawing);
            project.ContractId = contract.Id;
            drawing.ProjectId = project.Id;

            Assert.Same(drawing, Assert.Single(contract.GetDrawings()));
            Assert.Same(drawing, contract.GetDrawing("D1"));
        }
    }
}
