// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.ComponentEditor
{
    /// <summary>The component editor's field names (chosen: their names).</summary>
    public static class ComponentEditorConst
    {
        /// <summary>The flag of a record that the engine made itself (not taken over from an existing one).</summary>
        public const string ENTITY_INTERNALID = "_INTERNAL_ID";
    }
}
