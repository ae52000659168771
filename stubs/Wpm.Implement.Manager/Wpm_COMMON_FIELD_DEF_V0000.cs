// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    /// <summary>
    /// The common fields every entity of the engine's model has, as the 4.1.1 wrapper (040) sets them on a new material: the
    /// update flag (with its value for a created entity) and the comment.
    /// </summary>
    public static class Wpm_COMMON_FIELD_DEF_V0000
    {
        public const string sFIELD_UPDATE = "_UPDATE";

        public const int FIELD_UPDATE_DEFAULT_VALUE_CREATE = 1;

        public const string sFIELD_COMMENT = "_COMMENT";
    }
}
