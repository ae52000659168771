// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request to edit nestings: the nestings with the parts and sheet formats they may take.</summary>
    public class RemoteEditNestingData : IRemoteEditNestingData
    {
        public List<IEntity> Parts { get; } = new List<IEntity>();

        public List<IEntity> Formats { get; } = new List<IEntity>();

        public List<IEntity> Nestings { get; } = new List<IEntity>();

        public void AddPart(IEntity part) => Parts.Add(part);

        public void AddFormat(IEntity format) => Formats.Add(format);

        public void AddNesting(IEntity nesting) => Nestings.Add(nesting);
    }
}
