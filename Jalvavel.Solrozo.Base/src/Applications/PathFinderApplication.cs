/*
 * Abstract application base whose name is PathFinder; only derived classes can create it, through
 * the protected constructor.
 */
namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract class PathFinderApplication : ActcutBaseApplication, Interfaces.IPathFinderApplication
    {
        public override string Name
        {
            get { return @"PathFinder"; }
        }

        /// <summary>
        /// Virtual and empty, so a subclass may override it.
        /// </summary>
        public virtual void Dispose()
        {
        }

        protected PathFinderApplication()
        {
        }
    }
}
