/*
 * Exposes the part's setup-workstation lookup as an extension method, passing the part and
 * angle-cutting flag unchanged to SetupHelper.
 */
namespace ValvoNia.Cn.Extensions
{
    public static class PartExtensions
    {
        public static Base.Enums.SetupWorkstation[] GetSetup(this Cad.Cam3D.ProjectStructure.Part part, bool angleCutting)
        {
            return Setup.SetupHelper.GetSetup(part, angleCutting);
        }

    }
}
