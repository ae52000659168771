// FormPartSynchManager (the class made partial): the constructor with a target kind and id that its callers use (the
// affair screen's part synchronisation button: PartSynchMode.Project and the current project's id; the bar nesting
// screen, out: another version's PartSynchMode.WorkshopManager with its fabjob's id); written from them. The screen's target box is a project search box
// (dbstbTarget, in pnlProjects) that Load fills with _partId, so a project id goes there; no piece shows
// another kind of target, so those throw.
using System;
using Jalvavel.Processes.Plm.SynchPart;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed partial class FormPartSynchManager
    {
        public FormPartSynchManager()
        {
        }

        public FormPartSynchManager(PartSynchMode mode, int id)
        {
            if (mode != PartSynchMode.Project)
            {
                throw new NotImplementedException("FormPartSynchManager: no piece shows a synchronisation target of kind " + mode);
            }
            _partId = id;
        }
    }
}
