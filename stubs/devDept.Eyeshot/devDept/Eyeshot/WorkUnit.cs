// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
namespace devDept.Eyeshot
{
    /// <summary>A job that the workspace runs.</summary>
    public abstract class WorkUnit
    {
        /// <summary>Does the job. The stand-in's jobs belong to the renderer and do nothing.</summary>
        public virtual void DoWork()
        {
        }
    }
}
