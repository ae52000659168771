/*
 * Raises AddingNew with the entry just before each Add stores it, so an owner can attach handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValvoNia.Cad.Graphics.Options
{
    [Serializable]
    public class ViewportOptionList : List<ViewportOptions>
    {
        public new event AddingNewEventHandler AddingNew;

        /// <summary>
        /// Hides List.Add, so calls through a List or IList reference, AddRange, Insert and indexer
        /// writes raise no event.
        /// </summary>
        public new void Add(ViewportOptions item)
        {
            this.AddingNew?.Invoke(this, new AddingNewEventArgs(item));
            base.Add(item);
        }
    }
}
