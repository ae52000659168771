// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Workspace that says how a pick in an assembly (block references) is selected: the
// whole branch or the leaf entity (assemblySelectionType, in the piece that came). The stand-in's view picks nothing,
// so the mode is only kept.
namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>How a pick in an assembly is selected.</summary>
        public assemblySelectionType AssemblySelectionMode { get; set; }
    }
}
