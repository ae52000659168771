using Jalvavel.Processes.Api.Model;
using System;
namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// Event data for a workstation change; it takes the selected workstation once at construction
    /// and exposes it read-only afterwards.
    /// </summary>
    public class ChangeWorkstationEventArgs : EventArgs
    {
        private Workstation _workstation;

        /// <summary>
        /// Workstation that has been selected
        /// </summary>
        public Workstation Workstation => _workstation;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workstation">Selected workstation</param>
        public ChangeWorkstationEventArgs(Workstation workstation)
        {
            // Stored as given, so a null workstation is accepted here.
            _workstation = workstation;
        }
    }
}
