// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of the machines' fields (the 4.1.3 wrapper (042) reads them; values chosen).</summary>
    public static class ActcutMachineConstants
    {
        public static class Cut3DCell
        {
            public static class FieldName
            {
                /// <summary>Set on a 3D cut cell whose programs must be made again.</summary>
                public const string IsReprogramNeeded = "_IS_REPROGRAM_NEEDED";
            }
        }
    }
}
