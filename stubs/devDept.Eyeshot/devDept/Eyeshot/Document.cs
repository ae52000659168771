// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot
{
    /// <summary>The content of a workspace: its entities.</summary>
    public class Document
    {
        internal readonly List<Entity> entities = new List<Entity>();

        /// <summary>The workspace whose content this is, once asked for through Workspace.Document.</summary>
        internal Control.Workspace workspace;

        /// <summary>Removes what nothing uses. The stand-in holds no blocks, layers or materials to remove.</summary>
        public void Purge()
        {
        }

        /// <summary>Copies the entities into the destination, replacing its own when replaceRootBlock is true.</summary>
        public void CopyTo(Document destination, bool replaceRootBlock, bool keepTessellation)
        {
            if (replaceRootBlock)
                destination.entities.Clear();
            destination.entities.AddRange(entities);
        }
    }
}
