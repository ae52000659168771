// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of the tube nestings and workshop tube profiles (the 4.1.3 wrapper (042) reads them; values chosen,
    /// the tube nesting's as in <see cref="SolrozoCAMConstants"/>).</summary>
    public static class ActcutDependenciesConstants
    {
        public static class NestingTube
        {
            public const string DatDescription = SolrozoCAMConstants.FAMILY_3DCELLNESTINGTUBE;

            public static class FieldName
            {
                public const string Name = SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_NAME;
                /// <summary>The 3D cut cell the tube nesting is made on.</summary>
                public const string Workshop = SolrozoCAMConstants.FIELD_3DCELLNESTINGTUBE_CUT3DCELL;
            }
        }

        public static class WorkshopTubeProfile
        {
            public const string DatDescription = "_WORKSHOP_TUBE_PROFILE";
        }
    }
}
