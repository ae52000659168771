// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The piece of the partial class Design that holds the drawing tables and runs the work units.
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot.Control
{
    public partial class Design
    {
        public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();

        /// <summary>Runs the work unit in the calling thread.</summary>
        public void DoWork(WorkUnit workUnit)
        {
            workUnit.DoWork();
        }

        /// <summary>
        /// Moves the scene near the origin so the renderer draws it without float jitter. The stand-in
        /// renders nothing, so there is no jitter to remove and the scene stays where it is.
        /// </summary>
        public void RemoveJittering(BlockReference blockReference)
        {
        }

        /// <summary>Removes the blocks, layers and line types that no entity uses (the layer "0" stays).</summary>
        public void Purge()
        {
            var entities = Entities.Cast<Entity>().Concat(Blocks.SelectMany(b => b.Entities)).Where(e => e != null).ToList();
            var usedBlocks = new HashSet<string>(entities.OfType<BlockReference>().Select(r => r.BlockName));
            foreach (var block in Blocks.Where(b => !usedBlocks.Contains(b.Name)).ToList())
                Blocks.Remove(block);
            var usedLayers = new HashSet<string>(entities.Select(e => e.LayerName)) { "0" };
            foreach (var layer in Layers.Where(l => !usedLayers.Contains(l.Name)).ToList())
                Layers.Remove(layer);
            var usedLineTypes = new HashSet<string>(entities.Select(e => e.LineTypeName).Concat(Layers.Select(l => l.LineTypeName)).Where(n => n != null));
            foreach (var lineType in LineTypes.Where(t => !usedLineTypes.Contains(t.Name)).ToList())
                LineTypes.Remove(lineType);
        }
    }
}
