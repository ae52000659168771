// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot
{
    /// <summary>The entities of a scene, in drawing order.</summary>
    public class EntityList : List<Entity>
    {
        /// <summary>Adds the entity drawn in the given colour.</summary>
        public void Add(Entity entity, Color color)
        {
            entity.Color = color;
            entity.ColorMethod = colorMethodType.byEntity;
            Add(entity);
        }
    }
}
