using System.IO;
using System.Linq;
using System.Xml.Serialization;
using QuavoRio.Import4D;
using QuavoRio.Import4D.Xml;
using Assembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>The 4D feedback file (a "Tekla" progress file) read as Import4D reads it and turned into a Cam3D production model.</summary>
    public class Import4DTests
    {
        // A beam assembly A1 (beam P1 and plate P2) in phase 1 of project PRJ: A1 is welded, P1 is cut.
        private const string ProgressFile =
            "<Tekla>" +
            "<ProductionType><Type TypeName=\"1\" Description=\"Cut\" /><Type TypeName=\"2\" Description=\"Welded\" /></ProductionType>" +
            "<Project ProjectName=\"PRJ\"><Phase PhaseName=\"1\">" +
            "<Assembly AssemblyName=\"A1\" Quantity=\"2\"><Type TypeName=\"2\" Quantity=\"1\" />" +
            "<Parts><Part PartName=\"P1\" Quantity=\"1\"><Type TypeName=\"1\" Quantity=\"2\" /></Part><Part PartName=\"P2\" Quantity=\"1\" /></Parts>" +
            "</Assembly></Phase>{0}</Project></Tekla>";

        private static Cam3D Read(string phases = "")
        {
            XmlFile file = (XmlFile)new XmlSerializer(typeof(XmlFile)).Deserialize(new StringReader(string.Format(ProgressFile, phases)));
            return file.ConvertToCam3D();
        }

        [Fact]
        public void ProgressFile_GivesTheProjectItsPhasesPartsAndFeedbacks()
        {
            Cam3D cam3D = Read();

            Assert.Equal("PRJ", cam3D.ProjectStructure.Projects[0].Name);
            Assert.Equal(new[] { "Cut", "Welded" }, cam3D.CompanyData.FeedbackTypes.Items.Select(t => t.Name));
            Drawing phase = Assert.Single(cam3D.ProjectStructure.Drawings.Items);
            Assert.Equal("1", phase.Name);

            Assembly assembly = Assert.Single(cam3D.ProjectStructure.Assemblies.Items);
            Assert.Equal("A1", assembly.Name);
            Assert.Equal(2, assembly.Drawings[0].Quantity);
            Assert.Equal(phase.Id, assembly.Drawings[0].DrawingId);
            Assert.Equal(new[] { "P1", "P2" }, cam3D.ProjectStructure.Parts.Items.Select(p => p.Name));
            // A part is linked to its assembly with the assembly's quantity.
            Assert.All(cam3D.ProjectStructure.Parts.Items, p => Assert.Equal(2, p.Assemblies[0].Quantity));

            // The assembly's record has no part (-1); the part's record names the part and its type by order.
            var welded = cam3D.Production.ProductionFeedbacks.Items.Single(f => f.PartId == -1);
            Assert.Equal(cam3D.CompanyData.FeedbackTypes.FindByOrder(2).Id, welded.FeedbackTypeId);
            Assert.Equal(1, welded.Quantity);
            var cut = cam3D.Production.ProductionFeedbacks.Items.Single(f => f.PartId != -1);
            Assert.Equal(cam3D.ProjectStructure.Parts.FindByName("P1").Id, cut.PartId);
            Assert.Equal(cam3D.CompanyData.FeedbackTypes.FindByOrder(1).Id, cut.FeedbackTypeId);
            Assert.Equal(2, cut.Quantity);
        }

        [Fact]
        public void AssemblyInTwoPhases_IsOneAssemblyWithALinkPerPhase()
        {
            Cam3D cam3D = Read("<Phase PhaseName=\"2\"><Assembly AssemblyName=\"A1\" Quantity=\"3\" /></Phase>");

            Assembly assembly = Assert.Single(cam3D.ProjectStructure.Assemblies.Items);
            Assert.Equal(new[] { 2, 3 }, assembly.Drawings.Items.Select(d => d.Quantity));
            Assert.Equal(cam3D.ProjectStructure.Drawings.Items.Select(d => d.Id), assembly.Drawings.Items.Select(d => d.DrawingId));
        }

        [Fact]
        public void ProgressRecordOfAnUnknownStep_IsSkipped()
        {
            XmlFile file = (XmlFile)new XmlSerializer(typeof(XmlFile)).Deserialize(new StringReader(string.Format(ProgressFile, string.Empty)
                .Replace("<Type TypeName=\"2\" Quantity=\"1\" />", "<Type TypeName=\"9\" Quantity=\"1\" />")
                .Replace("<Type TypeName=\"1\" Quantity=\"2\" />", "<Type TypeName=\"9\" Quantity=\"2\" />")));

            Cam3D cam3D = file.ConvertToCam3D();

            Assert.Single(cam3D.ProjectStructure.Assemblies.Items);
            Assert.Empty(cam3D.Production.ProductionFeedbacks.Items);
        }

        [Fact]
        public void UnproducedEntity_SortsBeforeAProducedOne()
        {
            var produced = new ProductionAssembly(1, "WEEK_1", 2000) { RealEndDate = new System.DateTime(2024, 5, 2) };
            var unproduced = new ProductionAssembly(5, "WEEK_1", 2000);

            Assert.True(unproduced.CompareTo(produced) < 0);
            Assert.True(produced.CompareTo(unproduced) > 0);
            Assert.Equal(0, unproduced.CompareTo(unproduced));
        }

        [Fact]
        public void OptionsDialog_ShowsAndSetsTheUpdateAndArchiveOptions()
        {
            var options = new Import4DUserOptions();
            using (var form = new FormImport4DOptions())
            {
                form.bsUserOptions.DataSource = options;
                form.Show();

                Assert.True(form.cbxUpdateActualStartDate.Checked);
                Assert.True(form.cbxArchiveFile.Checked);

                form.cbxUpdateActualStartDate.Checked = false;
                form.cbxArchiveFile.Checked = false;
                Assert.False(options.UpdateActualStartDate);
                Assert.False(options.ArchiveFile);
            }
        }
    }
}
