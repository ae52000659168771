// Stand-in for Actcut.ActcutRemoteControl (the CAM engine's remote control of its editor windows), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ActcutRemoteControl
{
    /// <summary>A request for a new nesting: its reference, machine, cut condition, material, parts and sheet formats.</summary>
    public class RemoteCreateNestingData
    {
        public string Reference { get; set; }

        public IEntity CutMachineEntity { get; set; }

        public IEntity CutConditionEntity { get; set; }

        public IEntity MaterialEntity { get; set; }

        public List<IEntity> Parts { get; } = new List<IEntity>();

        public List<IEntity> Formats { get; } = new List<IEntity>();

        public void AddPart(IEntity part) => Parts.Add(part);

        public void AddFormat(IEntity format) => Formats.Add(format);

        /// <summary>A sheet format with the quantity to use and the gaps kept at its edges.</summary>
        public void AddFormat(IEntity format, int quantity, double gapLeft, double gapRight, double gapTop, double gapBottom) => Formats.Add(format);

        /// <summary>A sheet format with the quantity to use (the 4.1.3 form).</summary>
        public void AddFormat(IEntity format, int quantity) => Formats.Add(format);

        /// <summary>A sheet format with the quantity to use, its edge gaps and the gap kept to an offcut (the 4.1.3 form).</summary>
        public void AddFormat(IEntity format, int quantity, double gapLeft, double gapRight, double gapTop, double gapBottom, double gapOffcut) => Formats.Add(format);
    }
}
