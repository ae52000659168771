using System.Collections.Generic;
using QuavoRio.Api;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using Xunit;
using TeklaVersion = ValvoNia.Cad.Tekla.TeklaVersion;

namespace QuavoRio.Tests
{
    /// <summary>The hole attributes of a bolt group, read through the version's wrapper and written back.</summary>
    public class BoltHolesAttributesTests : TeklaModel
    {
        [Theory]
        [InlineData(TeklaVersion.Tekla2025)]
        [InlineData(TeklaVersion.Tekla2026)]
        public void HoleAttributesReadFromTheGroup_AreWrittenBackToIt(TeklaVersion version)
        {
            BoltHoleAttributes slotted = new BoltHoleAttributes { HoleType = BoltGroup.BoltHoleTypeEnum.HOLE_TYPE_SLOTTED, LongHoleX = 12 };
            BoltArray bolts = new BoltArray();
            bolts.BoltHolesAttributes.Add(slotted);
            IApi api = TeklaHelper.GetApiManager(null, version, true);
            api.ConnectToCurrentModel();
            IBoltGroup group = (IBoltGroup)api.CreateInstanceFrom(bolts);

            IList<IBoltHoleAttributes> attributes = group.BoltHolesAttributes;
            group.BoltHolesAttributes = attributes;

            Assert.Same(slotted, Assert.Single(bolts.BoltHolesAttributes));
        }
    }
}
