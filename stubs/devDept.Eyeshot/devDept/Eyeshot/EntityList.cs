// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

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

        /// <summary>Adds the entity on the named layer.</summary>
        public void Add(Entity entity, string layerName)
        {
            entity.LayerName = layerName;
            Add(entity);
        }

        /// <summary>Adds the entities on the named layer.</summary>
        public void AddRange(IEnumerable<Entity> entities, string layerName)
        {
            foreach (Entity entity in entities)
                Add(entity, layerName);
        }

        /// <summary>The corner of the box around the entities with the lowest coordinates, after UpdateBoundingBox.</summary>
        public Point3D BoxMin { get; private set; }

        /// <summary>The corner of the box around the entities with the highest coordinates, after UpdateBoundingBox.</summary>
        public Point3D BoxMax { get; private set; }

        /// <summary>The size of the box around the entities.</summary>
        public Vector3D BoxSize => BoxMin == null || BoxMax == null ? new Vector3D() : new Vector3D(BoxMax.X - BoxMin.X, BoxMax.Y - BoxMin.Y, BoxMax.Z - BoxMin.Z);

        /// <summary>Turns every entity about the axis through the centre.</summary>
        public void Rotate(double angleInRadians, Vector3D axis, Point3D center)
        {
            foreach (Entity entity in this)
                entity.Rotate(angleInRadians, axis, center);
        }

        /// <summary>Regenerates every entity.</summary>
        public void Regen()
        {
            foreach (Entity entity in this)
                entity.Regen(0.01);
        }

        /// <summary>Computes the box around the entities that have one.</summary>
        public void UpdateBoundingBox()
        {
            Point3D min = null, max = null;
            foreach (Entity entity in this)
            {
                if (entity.BoxMin == null || entity.BoxMax == null)
                    continue;
                if (min == null)
                {
                    min = new Point3D(entity.BoxMin.X, entity.BoxMin.Y, entity.BoxMin.Z);
                    max = new Point3D(entity.BoxMax.X, entity.BoxMax.Y, entity.BoxMax.Z);
                    continue;
                }
                min = new Point3D(System.Math.Min(min.X, entity.BoxMin.X), System.Math.Min(min.Y, entity.BoxMin.Y), System.Math.Min(min.Z, entity.BoxMin.Z));
                max = new Point3D(System.Math.Max(max.X, entity.BoxMax.X), System.Math.Max(max.Y, entity.BoxMax.Y), System.Math.Max(max.Z, entity.BoxMax.Z));
            }
            BoxMin = min;
            BoxMax = max;
        }

        /// <summary>Unselects every entity.</summary>
        public void ClearSelection()
        {
            foreach (Entity entity in this)
                entity.Selected = false;
        }

        /// <summary>Removes the selected entities.</summary>
        public void DeleteSelected()
        {
            RemoveAll(entity => entity.Selected);
        }
    }
}
