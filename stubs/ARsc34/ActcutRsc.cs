// Stand-in for ARsc34.ActcutRsc of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
namespace ARsc34
{
    public class ActcutRsc
    {
        public TechnoList TechnoList { get; set; } = new TechnoList();

        public bool Loaded { get; private set; }

        public void Load() => Loaded = true;

        public void TearDown() => Loaded = false;

        public void ReloadATechno(Techno techno) => techno?.Load();
    }
}
