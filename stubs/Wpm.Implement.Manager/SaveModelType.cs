// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    public enum SaveModelType { Complete = 0, Minimal = 1, ALL = 2, /* the 4.0.3 wrapper's (080) name of the minimal save */ ModelMinimal = Minimal }
}
