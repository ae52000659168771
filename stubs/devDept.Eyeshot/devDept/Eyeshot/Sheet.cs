// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A drawing sheet of a given size and units.</summary>
    public class Sheet
    {
        public double Width { get; set; }

        public double Height { get; set; }

        public devDept.Geometry.linearUnitsType Units { get; set; }

        public EntityList Entities { get; } = new EntityList();
    }
}
