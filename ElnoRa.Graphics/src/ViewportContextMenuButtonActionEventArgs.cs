using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Event arguments raised when a context menu item is clicked.
    /// Carries information on the selected context button and linked category and enum type data, with the latter of which stating the selected command name.
    /// </summary>
    public class ViewportContextMenuButtonActionEventArgs : EventArgs
    {
        /// <summary>
        /// The parameterless constructor leaves all three fields null, so handlers must check
        /// before use.
        /// </summary>
        private Type actionType;
        private Enum action;
        private List<Entity> entities;

        /// <summary>
        /// Gets the <see cref="System.Type"/> of the context button's linked category.
        /// </summary>
        public Type ActionType
        {
            get { return actionType; }
        }
        /// <summary>
        /// Gets the <see cref="System.Enum"/> of the context button's linked category containing the type data, i.e. the value of the linked command.
        /// </summary>
        public Enum ActionEnum
        {
            get { return action; }
        }
        /// <summary>
        /// The shapes the command applies to; the list is stored as passed, so later changes by the
        /// raiser are seen here.
        /// </summary>
        public List<Entity> Entities
        {
            get { return entities; }
        }

        /// <summary>
        /// Constructs a new <see cref="ViewportContextMenuButtonActionEventArgs"/>.
        /// </summary>
        public ViewportContextMenuButtonActionEventArgs()
        {
        }
        /// <summary>
        /// ActionType names the category enum and actionEnum should be one of its values; the
        /// constructor does not check that they match.
        /// </summary>
        public ViewportContextMenuButtonActionEventArgs(Type actionType, Enum actionEnum, List<Entity> entities)
        {
            this.actionType = actionType;
            this.action = actionEnum;
            this.entities = entities;
        }
    }
}
