
using System;
using System.Collections.Generic;
using Jalvavel.Processes.Api.Model.ViewModels;

namespace ElnoRa.SelectTextBox {
    /// <summary>
    /// Raised when the select box needs its list of entities.
    /// </summary>
    public delegate void EntitiesListRequiredEventHandler(object sender, EntitiesListRequiredEventArgs e);

    /// <summary>
    /// Carries back the entities the handler supplies to the select box.
    /// </summary>
    public class EntitiesListRequiredEventArgs : EventArgs {
        public IEnumerable<IViewModelObjectBase> Entities { get; set; }
    }
}
