using QuavoRio.Api;
using QuavoRio.Api.Model;
using Xunit;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.Tests
{
    /// <summary>A surface treatment that the versions' wrappers make new, before it goes to the model.</summary>
    public class SurfaceTreatmentWrapperTests : TeklaModel
    {
        [Theory]
        [InlineData(TeklaVersion.Tekla2023)]
        [InlineData(TeklaVersion.Tekla2024)]
        public void NewSurfaceTreatment_TakesItsThickness(TeklaVersion version)
        {
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            api.ConnectToCurrentModel();
            ISurfaceTreatment treatment = (ISurfaceTreatment)api.CreateNewInstance(typeof(ISurfaceTreatment));

            treatment.Thickness = 5;

            Assert.Equal(5, treatment.Thickness);
        }
    }
}
