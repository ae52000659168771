// Stand-in for the devDept Eyeshot library (devDept.Graphics), which no registry serves.
namespace devDept.Graphics
{
    /// <summary>The compiled graphics of an entity, block or layer (its Parent).</summary>
    public abstract class EntityGraphicsData : System.IDisposable
    {
        protected EntityGraphicsData()
        {
        }

        protected EntityGraphicsData(object parent)
        {
            Parent = parent;
        }

        public object Parent { get; set; }

        public abstract void Dispose();

        public abstract void DrawBuffer(RenderContextBase context, int part);

        public abstract void DrawBuffer(RenderContextBase context, bool nextPart);

        public abstract bool IsValid();

        public virtual bool IsVbo()
        {
            return false;
        }
    }
}
