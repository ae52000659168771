// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using Actcut.TubeModelManager;
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    /// <summary>The model's DSTV configurations: the stand-in has one, the default.</summary>
    public class DstvConfigurationManager
    {
        public static DstvConfigurationManager Create() { return new DstvConfigurationManager(); }

        public IDstvConfiguration GetDefaultDstvConfiguration(IContext context) => new DefaultDstvConfiguration();

        private class DefaultDstvConfiguration : IDstvConfiguration
        {
            public string Name => "Default";
        }
    }
}
