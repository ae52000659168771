// Stand-in for Actcut.SolidIdentifierManager (the CAM engine's solid identifier), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.SolidIdentifierManager
{
    public class ActcutTubeImportManager
    {
        public static ActcutTubeImportManager Create() { return new ActcutTubeImportManager(); }

        public ISolidIdentifierEngine NewSolidIdentifierEngine(IContext context) { return new SolidIdentifierEngine(); }
    }
}
