// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public interface IModel
    {
        int Id32 { get; }
        string DatabaseName { get; }
        IKernel Kernel { get; }
        IModelVersion ModelVersion { get; }
        DateTime? LastBackup { get; }
    }
}
