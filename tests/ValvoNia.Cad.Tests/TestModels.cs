using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Tests
{
    /// <summary>
    /// Models that the tests of a part's toolings start from.
    /// </summary>
    internal static class TestModels
    {
        // A part "P1" of the given length on the profile, in a model of its own.
        internal static Part PartOn(Profile profile, double length, ProfileType profileType = ProfileType.Unknown)
        {
            var cam3d = new Cam3D.Cam3D();
            var item = new PartProfileItem { Length = length, ProfileType = profileType };
            var part = new Part("P1");
            cam3d.ProjectStructure.Parts.Add(part);
            cam3d.BaseData.Profiles.Add(profile);
            cam3d.ProfileItems.PartProfileItems.Add(item);
            item.ProfileId = profile.Id;
            part.ProfileItemId = item.Id;
            return part;
        }
    }
}
