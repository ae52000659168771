// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot
{
    /// <summary>A named group of entities.</summary>
    public class Block
    {
        public Block()
        {
        }

        public Block(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>The block's description text.</summary>
        public string Description { get; set; }

        public List<Entity> Entities { get; } = new List<Entity>();

        /// <summary>The units the block's entities are drawn in.</summary>
        public devDept.Geometry.linearUnitsType Units { get; set; }

        /// <summary>Frees the graphics data of the block's entities.</summary>
        public void Dispose()
        {
            foreach (var entity in Entities)
                entity?.Dispose();
        }
    }
}
