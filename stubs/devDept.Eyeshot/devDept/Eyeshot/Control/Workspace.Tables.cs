// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Workspace that holds the layer and line-type tables (the work units of
// ElnoRa.Graphics read them through a Workspace cast; Design inherits them).
namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        private LayerKeyedCollection layers;

        public LayerKeyedCollection Layers => layers ?? (layers = new LayerKeyedCollection { Owner = this });

        public LineTypeKeyedCollection LineTypes { get; } = new LineTypeKeyedCollection();
    }
}
