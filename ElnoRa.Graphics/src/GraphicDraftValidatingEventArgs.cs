using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Event arguments raised when the drafted entities are validated: the face they were drawn on, the
    /// entities drawn new and the existing ones changed, all set back in the part's coordinates.
    /// </summary>
    public class GraphicDraftValidatingEventArgs : EventArgs
    {
        public GraphicDraftValidatingEventArgs(ElementFace face, List<Entity> newEntityList, List<Entity> updatedEntityList)
        {
            Face = face;
            NewEntityList = newEntityList;
            UpdatedEntityList = updatedEntityList;
        }

        /// <summary>The face of the part the entities were drawn on.</summary>
        public ElementFace Face { get; }

        /// <summary>The entities drawn new.</summary>
        public List<Entity> NewEntityList { get; }

        /// <summary>The existing entities that were changed.</summary>
        public List<Entity> UpdatedEntityList { get; }
    }
}
