// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.TubeNestingManager
{
    /// <summary>The engine's names of a tube nesting's files (value chosen).</summary>
    public static class NestPartManager
    {
        /// <summary>The field holding a tube nesting's machine program (TUF root file).</summary>
        public const string TUF_ROOT = "_TUF_ROOT";
    }
}
