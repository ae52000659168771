// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>What a native file is written from: the entities, their units and a tag of the writer's.</summary>
    public class WriteFileParams
    {
        public WriteFileParams(Entity[] entities)
        {
            Entities = entities;
        }

        public Entity[] Entities { get; }

        public linearUnitsType Units { get; set; } = linearUnitsType.Millimeters;

        public string Tag { get; set; } = string.Empty;
    }
}
